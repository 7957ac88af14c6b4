/*
 * Backs a page that shows one datacenter from the report API with its racks and PDU devices, and
 * lets the user pick a rack, then a PDU, to list that device's monitors and attach one to a rack.
 * OnParametersSet builds a new API client from configuration each time parameters are set, and
 * every handler reuses that _client. Selection forms a chain: SelectRack clears the monitor list
 * and the PDU choice, and SelectPDUDevice has an effect only after a rack is chosen. Each API call
 * waits synchronously for its result.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Server;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Policy;

namespace nsreportserver.Components.Pages
{
    [Route("/dcimeditdatacenter/{DatacenterId?}")]
    public partial class DcimEditDatacenter
    {
        /// <summary>
        /// Replaced on every parameter set, so the handlers use whichever client was built last.
        /// </summary>
        public swaggerClient _client;
        [Inject] private IConfiguration _config { get; set; }
        [Inject] private NavigationManager _navigationManager { get; set; }

        public int RackCount=0;
        public int PDUCount = 0;
        public DcimDatacenter dcimDatacenter;

        /// <summary>
        /// Read from the "dcimreporttype" configuration key each time parameters are set.
        /// </summary>
        private string DCIMReportType;

        [Parameter]
        public string DatacenterId { get; set; }

        /// <summary>
        /// Racks and PDUDevices are loaded with the record's own Datacenterid, while RackCount is
        /// queried with the route value.
        /// </summary>
        private ICollection<DcimRack> Racks;
        private ICollection<Device> PDUDevices;
        /// <summary>
        /// Stays null until the first PDU is selected, and is emptied whenever a rack is chosen.
        /// </summary>
        private ICollection<MonitorConfiguration> PDUMonitors;

        /// <summary>
        /// Runs again on each DatacenterId change. The markup reads dcimDatacenter.Name and the
        /// Racks and PDUDevices counts, so all of them must be loaded here before render. Without
        /// an id, or for an id with no record, dcimDatacenter stays null and the markup shows no
        /// datacenter.
        /// </summary>
        protected override void OnParametersSet()
        {
            var urlreportserver = _config.GetSection("nsreportapiurl").Get<string>();
            DCIMReportType = _config.GetSection("dcimreporttype").Get<string>();

            var httpClient = new HttpClient();
            string baseUrl = urlreportserver;
            _client = new swaggerClient(baseUrl, httpClient);
            // A null route id skips the lookup, so the early return below leaves the counts and
            // collections from any earlier load.
            dcimDatacenter = DatacenterId == null ? null : _client.GetDcimDatacenterByDatacenterIDAsync(DatacenterId).Result;
            if (dcimDatacenter == null)
            {
                return;
            }
            RackCount = _client.GetDcimRackCountByDatacenterIdAsync(DatacenterId).Result;
            Racks = _client.GetDcimRackAsListByDatacenterIdAsync(dcimDatacenter.Datacenterid).Result;
            PDUDevices = _client.DCIMGetDevicesAssignedToDcimDatacenterByDatacenterIdAsync(dcimDatacenter.Datacenterid).Result;
            base.OnParametersSet();
        }
        private DcimRack SelectedRack;
        private Device SelectedPDUDevice;
        private void SelectRack(string RackId)
        {
            // Needed because no PDU has been selected on first use; Clear empties the collection
            // returned by the API in place.
            if (PDUMonitors != null)
            {
                PDUMonitors.Clear();
            }
            // Dropped so a PDU from the previous rack is not kept as selected.
            SelectedPDUDevice = null;
            SelectedRack =_client.GetDcimRackByRackIdAsync(RackId).Result;
            StateHasChanged();
        }
        private void SelectPDUDevice(Device device)
        {
            if(SelectedRack != null)
            {
                SelectedPDUDevice = device;
                // Monitors are looked up by the device's IP address, not by its id.
                PDUMonitors = _client.GetAllMonitorsByDeviceAsListAsync(device.Ipaddress).Result;
                StateHasChanged();
            }
        }
        private void AddMonitorToRack(string RackId,long MonitorID)
        {
            // A null or empty RackId does nothing.
            if(!string.IsNullOrEmpty(RackId))
            {
                // Convert.ToInt32 throws OverflowException for ids outside int range, for example
                // 3000000000; Wait rethrows request failures wrapped in an AggregateException.
                var result =_client.DCIMAddMonitorIdToDcimRackByRackIdAsync(RackId, Convert.ToInt32(MonitorID));
                result.Wait();
                var iscompleted=result.IsCompleted;
                StateHasChanged();
            }
        }

        private void AddRack()
        {

        }
        private void DeleteDatacenter()
        {
            // Navigation runs only after the delete has finished, and does not run if it throws;
            // dcimDatacenter must be loaded.
            _client.DCIMDeleteDatacenterAsync(dcimDatacenter.Datacenterid).Wait();
            _navigationManager.NavigateTo("/dcimoverview");
        }
        private void DeleteRack()
        {

        }
    }
}
