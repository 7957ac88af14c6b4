/*
 * Loads all datacenters from the report API for the overview page and adds a fixed test datacenter
 * on demand. OnInitializedAsync builds the client from the "nsreportapiurl" setting and fetches
 * the list synchronously before returning the base task, so the list is ready at first render.
 * AddDatacenter relies on that client.
 */
using ApexCharts;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using System.Security.Policy;

namespace nsreportserver.Components.Pages
{
    [Route("/dcimoverview")]
    public partial class DcimOverview
    {
        public swaggerClient _client;
        [Inject] private IConfiguration _config { get; set; }
        public ICollection<DcimDatacenter> Datacenterlist;
        public double TotalPowerConsumptionToday;
        public double TotalPowerConsumptionYesterday;
        public ApexChart<MonitorDataSet> TotalPowerConsumption7DayDatachart;
        public ICollection<MonitorDataSet> TotalPowerConsumptionLast7Days = new List<MonitorDataSet>();
        public string DCIMReportType;

        protected override Task OnInitializedAsync()
        {
            var urlreportserver = _config.GetSection("nsreportapiurl").Get<string>();
            var httpClient = new HttpClient();
            string baseUrl = urlreportserver;
            _client = new swaggerClient(baseUrl, httpClient);
            DCIMReportType = _config.GetSection("dcimreporttype").Get<string>();
            Datacenterlist = _client.GetDcimDatacenterAsListAsync().Result;
            
            return base.OnInitializedAsync();
        }
        private void AddDatacenter()
        {
            var dcimDatacenter = new DcimDatacenter();
            dcimDatacenter.Name ="Datacenter Test";
            dcimDatacenter.Description = "";
            dcimDatacenter.Datacenterid = "";
            // Sent with an empty Datacenterid; the whole list is fetched again afterwards, so it
            // shows the records as the API returns them.
            _client.DCIMAddDatacenterAsync(dcimDatacenter).Wait();
            Datacenterlist = _client.GetDcimDatacenterAsListAsync().Result;
        }
    }
}
