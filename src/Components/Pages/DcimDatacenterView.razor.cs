using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;

namespace nsreportserver.Components.Pages
{
    /// <summary>
    /// One datacenter's card on the DCIM overview: its name, description, rack and PDU counts,
    /// and the links to its report, PDU overview and edit pages.
    /// </summary>
    public partial class DcimDatacenterView
    {
        public swaggerClient _client;
        [Inject] private IConfiguration _config { get; set; }

        public DcimDatacenter dcimDatacenter;
        public int RackCount;
        public int PDUCount;

        [Parameter]
        public string DatacenterId { get; set; }

        protected override void OnParametersSet()
        {
            var urlreportserver = _config.GetSection("nsreportapiurl").Get<string>();
            var httpClient = new HttpClient();
            _client = new swaggerClient(urlreportserver, httpClient);
            dcimDatacenter = _client.GetDcimDatacenterByDatacenterIDAsync(DatacenterId).Result;
            RackCount = _client.GetDcimRackCountByDatacenterIdAsync(DatacenterId).Result;
            PDUCount = _client.GetDcimDeviceCountByDatacenterIdAsync(DatacenterId).Result;
            base.OnParametersSet();
        }
    }
}
