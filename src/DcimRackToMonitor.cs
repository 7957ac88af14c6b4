using Newtonsoft.Json;

#pragma warning disable // Disable all warnings

namespace nsreportserver
{
    /// <summary>
    /// Monitor assigned to a DCIM rack
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.2.0.0 (NJsonSchema v11.1.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class DcimRackToMonitor 
    {
        [Newtonsoft.Json.JsonProperty("monitorid", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Monitorid { get; set; } = default!;

    }

}

#pragma warning restore  // Restore warnings
