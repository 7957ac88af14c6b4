using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;

namespace nsreportserver.Components.Pages
{
    [Route("/dcimpduoverview/{DatacenterId?}")]
    public partial class DcimPDUOverview
    {
        public swaggerClient _client;
        [Inject] private IConfiguration _config { get; set; }

        private string DCIMReportType;
        private DcimDatacenter dcimDatacenter;
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        private ICollection<DcimRack> DcimRackList = new  List<DcimRack>();

        [Parameter]
        public string DatacenterId { get; set; }
        /// <summary>
        /// Reloads on each DatacenterId change and queries racks with the route value directly. The
        /// markup shows dcimDatacenter.Name when the lookup returns a record; without an id nothing
        /// is looked up.
        /// </summary>
        protected override void OnParametersSet()
        {
            var urlreportserver = _config.GetSection("nsreportapiurl").Get<string>();
            DCIMReportType = _config.GetSection("dcimreporttype").Get<string>();

            var httpClient = new HttpClient();
            string baseUrl = urlreportserver;
            _client = new swaggerClient(baseUrl, httpClient);
            DcimRackList = DatacenterId == null ? new List<DcimRack>() : _client.GetDcimRackAsListByDatacenterIdAsync(DatacenterId).Result;

            dcimDatacenter = DatacenterId == null ? null : _client.GetDcimDatacenterByDatacenterIDAsync(DatacenterId).Result;
            base.OnParametersSet();
        }
    }
}
