using Newtonsoft.Json;

#pragma warning disable // Disable all warnings

namespace nsreportserver
{
    /// <summary>
    /// Monitor Server SpaceLog Measurement Data
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.2.0.0 (NJsonSchema v11.1.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class MonitorData 
    {
        /// <summary>
        /// 日志ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long Id { get; set; } = default!;

        /// <summary>
        /// 数据平均值
        /// </summary>
        [Newtonsoft.Json.JsonProperty("avgval", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Avgval { get; set; } = default!;

        /// <summary>
        /// 数据最小值
        /// </summary>
        [Newtonsoft.Json.JsonProperty("minval", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Minval { get; set; } = default!;

        /// <summary>
        /// 数据最大值
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maxval", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double Maxval { get; set; } = default!;

        /// <summary>
        /// 文本型取值
        /// </summary>
        [Newtonsoft.Json.JsonProperty("strVal", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string StrVal { get; set; }

        /// <summary>
        /// 数据丢失百分比，单位无，值域：0-100
        /// </summary>
        [Newtonsoft.Json.JsonProperty("loss", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Loss { get; set; } = default!;

        /// <summary>
        /// 响应时间，单位ms
        /// </summary>
        [Newtonsoft.Json.JsonProperty("response", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Response { get; set; } = default!;

        /// <summary>
        /// 上次检查时间，毫秒级UTC时间戳（13位Long整型，表达为JavaScript）
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lastCheck", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long LastCheck { get; set; } = default!;

    }

}

#pragma warning restore  // Restore
