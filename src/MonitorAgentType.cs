#pragma warning disable // Disable all warnings

namespace nsreportserver
{
    /// <summary>
    /// monitor agent type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.2.0.0 (NJsonSchema v11.1.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum MonitorAgentType
    {
        SNMP = 0,

        WMI = 1,

        Redfish = 2,

        ICMP = 3,
    }

}

#pragma warning restore  // Restore warnings
