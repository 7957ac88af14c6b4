using Newtonsoft.Json;

#pragma warning disable // Disable all warnings

namespace nsreportserver
{
    /// <summary>
    /// WMI process monitor data
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.2.0.0 (NJsonSchema v11.1.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class WMI_ProcessData 
    {
        /// <summary>
        /// monitor ID in database
        /// </summary>
        [Newtonsoft.Json.JsonProperty("processMonitorID", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long ProcessMonitorID { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("timelast", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long Timelast { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("runFirstTime", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool RunFirstTime { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("processRunning", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ProcessRunning { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("processName", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProcessName { get; set; }

        [Newtonsoft.Json.JsonProperty("processID", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProcessID { get; set; }

        [Newtonsoft.Json.JsonProperty("procesEvent", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ProcesEvent { get; set; }

        [Newtonsoft.Json.JsonProperty("timestamp_Sys100NS", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Timestamp_Sys100NS { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("cpuTime", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double CpuTime { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("totalMemory", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long TotalMemory { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("cpuPercent", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CpuPercent { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("oldCPUTime", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double OldCPUTime { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("memUsage", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long MemUsage { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("memUsagePercent", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int MemUsagePercent { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("virtualMemUsage", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long VirtualMemUsage { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("virtualMemUsagePercent", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long VirtualMemUsagePercent { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("pageFileUsage", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long PageFileUsage { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("pageFileUsagePercent", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long PageFileUsagePercent { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("responseTime", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long ResponseTime { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("loss", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Loss { get; set; } = default!;

    }

}

#pragma warning restore  // Restore warnings
