#pragma warning disable // Disable all warnings

namespace nsreportserver
{
    /// <summary>
    /// Report range, counted back from a reference time
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.2.0.0 (NJsonSchema v11.1.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum PredefinedReportTime
    {
        Today = 0,

        Yesterday = 1,

        Last12Hours = 2,

        Last24Hours = 3,

        Last2Days = 4,

        Last7Days = 5,

        Last14Days = 6,

        Last30Days = 7,

        LastMonth = 8,

        Past3Month = 9,

        Past6Month = 10,
    }

}

#pragma warning restore  // Restore warnings
