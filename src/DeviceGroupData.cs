using Newtonsoft.Json;

#pragma warning disable // Disable all warnings

namespace nsreportserver
{
    /// <summary>
    /// Device group
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.2.0.0 (NJsonSchema v11.1.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class DeviceGroupData 
    {
        [Newtonsoft.Json.JsonProperty("deviceGroupDescription", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DeviceGroupDescription { get; set; }

    }

}

#pragma warning restore  // Restore warnings
