using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

#pragma warning disable // Disable all warnings

namespace nsreportserver
{
    /// <summary>
    /// Monitor definition
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.2.0.0 (NJsonSchema v11.1.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class MonitorConfiguration 
    {
        /// <summary>
        /// monitor type
        /// </summary>
        [Newtonsoft.Json.JsonProperty("monType", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public MonitorType MonType { get; set; } = (MonitorType)default;

        /// <summary>
        /// monitor agent type
        /// </summary>
        [Newtonsoft.Json.JsonProperty("monAgentType", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public MonitorAgentType MonAgentType { get; set; } = (MonitorAgentType)default;

        /// <summary>
        /// oid for SNMP monitor query
        /// </summary>
        [Newtonsoft.Json.JsonProperty("objectOID", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ObjectOID { get; set; }

        /// <summary>
        /// WMI application type
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wmiappType", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public WMIApplicationType WmiappType { get; set; } = (WMIApplicationType)default;

        /// <summary>
        /// 三段坐标式数据定义
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dataBucket", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DataBucket> DataBucket { get; set; }

        /// <summary>
        /// Unique ID in curtain domain, e.g. Icinga 2 domain needed.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("monitorID", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long MonitorID { get; set; } = default!;

        /// <summary>
        /// Unique ID in universal domain, e.g., UUID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("monitorUniqueID", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MonitorUniqueID { get; set; }

        /// <summary>
        /// oid for SNMP monitor query
        /// </summary>
        [Newtonsoft.Json.JsonProperty("oid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Oid { get; set; }

        /// <summary>
        /// wql for WMI monitor query
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wql", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Wql { get; set; }

        /// <summary>
        /// wmi class name for WMI monitor query
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wmiClass", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WmiClass { get; set; }

        /// <summary>
        /// wmi instance for WMI monitor query
        /// </summary>
        [Newtonsoft.Json.JsonProperty("wmiInstance", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WmiInstance { get; set; }

        /// <summary>
        /// related device id
        /// </summary>
        [Newtonsoft.Json.JsonProperty("device", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long Device { get; set; } = default!;

        /// <summary>
        /// target monitor object name
        /// </summary>
        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Interval length(seconds) between query counters
        /// </summary>
        [Newtonsoft.Json.JsonProperty("interval", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Interval { get; set; } = default!;

        /// <summary>
        /// is enabled
        /// </summary>
        [Newtonsoft.Json.JsonProperty("active", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool Active { get; set; } = default!;

        /// <summary>
        /// legend of target monitor
        /// </summary>
        [Newtonsoft.Json.JsonProperty("legend", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Legend { get; set; }

        [Newtonsoft.Json.JsonProperty("dataType", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int DataType { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("snmpMonitorCategory", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int SnmpMonitorCategory { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("enableThreshold", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool EnableThreshold { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("thresholdValue", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double ThresholdValue { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("thresholdStrValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ThresholdStrValue { get; set; }

        [Newtonsoft.Json.JsonProperty("thresholdCheckType", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ThresholdCheckType ThresholdCheckType { get; set; } = (ThresholdCheckType)default;

        [Newtonsoft.Json.JsonProperty("alertSeverityLevel", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int AlertSeverityLevel { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("thresholdAlarmCounts", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int ThresholdAlarmCounts { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("enableClearThreshold", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool EnableClearThreshold { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("enableNotification", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool EnableNotification { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("notificationListID", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NotificationListID { get; set; }

        [Newtonsoft.Json.JsonProperty("clearThresholdValue", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double ClearThresholdValue { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("clearThresholdStrValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ClearThresholdStrValue { get; set; }

        [Newtonsoft.Json.JsonProperty("clearAlertSeverityLevel", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int ClearAlertSeverityLevel { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("runFirstTime", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool RunFirstTime { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("monitorUTCTime", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long MonitorUTCTime { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("oldTimestampValue", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double OldTimestampValue { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("oldCounterValue", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double OldCounterValue { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("oldCounterStrValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OldCounterStrValue { get; set; }

        [Newtonsoft.Json.JsonProperty("thresholdExceeded", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ThresholdExceeded { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("lastValue", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double LastValue { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("lastTextValue", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LastTextValue { get; set; }

        [Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Status { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("statusText", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string StatusText { get; set; }

        [Newtonsoft.Json.JsonProperty("responseTime", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int ResponseTime { get; set; } = default!;

        /// <summary>
        /// Result monitoring data for process monitor
        /// </summary>
        [Newtonsoft.Json.JsonProperty("processMonitorData", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WMI_ProcessData ProcessMonitorData { get; set; } = default!;

        /// <summary>
        /// Command line monitor data
        /// </summary>
        [Newtonsoft.Json.JsonProperty("commandLineMonitorData", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Custom_CommandLineMonitorData CommandLineMonitorData { get; set; } = default!;

        /// <summary>
        /// Scale of this value when display on UIs
        /// </summary>
        [Newtonsoft.Json.JsonProperty("valueScale", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double ValueScale { get; set; } = default!;

        /// <summary>
        /// Scale type of this value when display on UIs
        /// </summary>
        [Newtonsoft.Json.JsonProperty("valueScaleType", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ScaleType ValueScaleType { get; set; } = default!;

        [Newtonsoft.Json.JsonProperty("monitorTag", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MonitorTag { get; set; }

        [Newtonsoft.Json.JsonProperty("servicesMonitorData", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<WindowsServiceInfo> ServicesMonitorData { get; set; }

    }

}

#pragma warning restore  // Restore warnings
