/*
 * Backs a Blazor page that reports the power use of one datacenter. On init it reads the API URL
 * and the report type from configuration and builds the swaggerClient. Each parameter set loads
 * the site record and its devices and collects their IP addresses into selectedDevices, which
 * every later consumption query uses as its device filter. After the first render it fetches the
 * counts and three daily totals, and OnSelected turns a chosen range into a chart series. Each
 * data helper sends the same arguments to a Redfish endpoint when the report type is "Redfish" and
 * to an SNMP endpoint otherwise.
 */
using ApexCharts;
using Microsoft.AspNetCore.Components;
using nsreportserver.Components.Shared;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;

namespace nsreportserver.Components.Pages
{
    public partial class DcimDatacenterReport
    { 
        /// <summary>
        /// Read only in OnInitializedAsync, for the API URL and the report type.
        /// </summary>
        [Inject]
        private IConfiguration _config { get; set; }
        /// <summary>
        /// Set by the router or parent; null means no site is shown and nothing is loaded.
        /// </summary>
        [Parameter]
        public string? DatacenterId { get; set; }
        /// <summary>
        /// Starts empty and is replaced by the server's collection for each non-null id.
        /// </summary>
        public ICollection<Device> DatacenterDevices = new List<Device>();

        /// <summary>
        /// Holds the address text of DatacenterDevices and is cleared and refilled on each
        /// parameter set, so it never keeps devices of an earlier site.
        /// </summary>
        public List<string> selectedDevices = new List<string>();
        /// <summary>
        /// Created in OnInitializedAsync, which runs before OnParametersSet, so it is set by the
        /// time the site is loaded.
        /// </summary>
        public swaggerClient _client;

        /// <summary>
        /// Both counts stay 0 until the first render has finished loading them.
        /// </summary>
        public int RackCount;
        public int PDUCount;
        public DcimDatacenter dcimDatacenter;
        /// <summary>
        /// Empty until OnSelected matches a known range.
        /// </summary>
        public string DatacenterChartTitle = "";
        /// <summary>
        /// Compared with "Redfish" exactly and case-sensitively; any other value, including null
        /// from a missing key, selects the SNMP endpoints.
        /// </summary>
        private string DCIMReportType;
        /// <summary>
        /// The first three totals are filled once, after the first render.
        /// </summary>
        public double TotalPowerConsumptionToday = 0;
        public double TotalPowerConsumptionYesterday = 0;
        public double TotalPowerConsumptionLastMonth = 0;
        public double TotalPowerConsumptionMonthToDate = 0;
        /// <summary>
        /// Also the range reused when OnSelected gets a string it does not recognise.
        /// </summary>
        public PredefinedReportTime SelectedPredefinedTime = PredefinedReportTime.Last24Hours;

        /// <summary>
        /// Null until the chart has rendered, which is why OnSelected checks it before updating.
        /// </summary>
        public ApexChart<MonitorDataSet> DatacenterChart;
        /// <summary>
        /// Null until the first OnSelected finishes a load.
        /// </summary>
        public ICollection<MonitorDataSet> DatacenterMonitorData;
        /// <summary>
        /// True while OnSelected is loading; it blocks a second load from starting.
        /// </summary>
        public bool LoadingReport = false;
        protected override Task OnInitializedAsync()
        {
            // A missing key gives null here, and that null is handed to swaggerClient as the base
            // URL.
            string? _nsreportapiurl = _config.GetSection("nsreportapiurl").Get<string?>();
            DCIMReportType = _config.GetSection("dcimreporttype").Get<string?>();
            HttpClient _httpClient = new HttpClient();
            _client = new swaggerClient(_nsreportapiurl, _httpClient);
            // The base implementation returns a completed task, so initialization finishes
            // synchronously.
            return base.OnInitializedAsync();
        }
        /// <summary>
        /// The site and its devices are loaded here, before rendering. Without an id, or for an id
        /// with no record, dcimDatacenter is null and the markup shows no site.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (DatacenterId == null)
            {
                dcimDatacenter = null;
                return;
            }
            // Result waits for the request to finish, so the site is known before the first
            // render; a failed request surfaces here as an exception.
            Task<DcimDatacenter> cDcimDatacenter = _client.GetDcimDatacenterByDatacenterIDAsync(DatacenterId);
            dcimDatacenter = cDcimDatacenter.Result;
            Task<ICollection<Device>> task = _client.DCIMGetDevicesAssignedToDcimDatacenterByDatacenterIdAsync(DatacenterId);
            DatacenterDevices = task.Result;
            // Cleared first so that a new DatacenterId does not keep the previous site's
            // addresses.
            selectedDevices.Clear();
            foreach (var device in DatacenterDevices)
            {
                // One entry per device, in the server's order; duplicate addresses are kept.
                selectedDevices.Add(device.Ipaddress.ToString());
            }
            base.OnParametersSet();
        }

        /// <summary>
        /// Counts and totals load only after the first render, and only for a site that was found.
        /// Later renders return at once, so a new DatacenterId does not refresh them.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (!firstRender || dcimDatacenter == null)
            {
                return;
            }
            // The counts are waited on synchronously, before the awaited totals below.
            Task<int> ctRackCount = _client.GetDcimRackCountByDatacenterIdAsync(DatacenterId);
            RackCount = ctRackCount.Result;

            Task<int> ctPDUCount = _client.GetDcimDeviceCountByDatacenterIdAsync(DatacenterId);
            PDUCount = ctPDUCount.Result;

            // The totals are awaited one after another, each filtered by the selectedDevices built
            // in OnParametersSet.
            TotalPowerConsumptionToday = await GetTotalConsumptionToday();
            TotalPowerConsumptionYesterday = await GetTotalConsumptionYesterday();
            TotalPowerConsumptionLastMonth = await GetTotalConsumptionLastMonth();
            // Needed because finishing OnAfterRenderAsync does not re-render; without it the
            // counts and totals would not show until some other render.
            StateHasChanged();
        }

        /// <summary>
        /// Sends DateTime.Now with the Today range, so the backend works out the day from the
        /// current local time.
        /// </summary>
        private async Task<double> GetTotalConsumptionToday()
        {
            if (DCIMReportType == "Redfish")
            {
                Task<double> ctTotalRWpower = _client.DCIMGetRedfishTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Today, selectedDevices);
                double _TotalRWpower = await ctTotalRWpower;
                return _TotalRWpower;
            }
            else
            {
                Task<double> ctTotalRWpower = _client.DCIMGetSNMPTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Today, selectedDevices);
                double _TotalRWpower = await ctTotalRWpower;
                return _TotalRWpower;
            }
        }
        /// <summary>
        /// Same call as the Today total, with the Yesterday range.
        /// </summary>
        private async Task<double> GetTotalConsumptionYesterday()
        {
            if (DCIMReportType == "Redfish")
            {
                Task<double> ctTotalRWpower = _client.DCIMGetRedfishTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Yesterday, selectedDevices);
                double _TotalRWpower = await ctTotalRWpower;
                return _TotalRWpower;
            }
            else
            {
                Task<double> ctTotalRWpower = _client.DCIMGetSNMPTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Yesterday, selectedDevices);
                double _TotalRWpower = await ctTotalRWpower;
                return _TotalRWpower;
            }

        }
        /// <summary>
        /// Same call again, with the LastMonth range.
        /// </summary>
        private async Task<double> GetTotalConsumptionLastMonth()
        {
            if (DCIMReportType == "Redfish")
            {
                Task<double> ctTotalRWpower = _client.DCIMGetRedfishTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.LastMonth, selectedDevices);
                double _TotalRWpower = await ctTotalRWpower;
                return _TotalRWpower;
            }
            else
            {
                Task<double> ctTotalRWpower = _client.DCIMGetSNMPTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.LastMonth, selectedDevices);
                double _TotalRWpower = await ctTotalRWpower;
                return _TotalRWpower;
            }
        }
        /// <summary>
        /// Hourly series, used by OnSelected for Yesterday, Last24Hours and Last2Days.
        /// </summary>
        private async Task<ICollection<MonitorDataSet>> GetMonitorDatasByHourAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, List<string> devices)
        {
            if (DCIMReportType == "Redfish")
            {
                Task<ICollection<MonitorDataSet>> ctresult = _client.DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByHourAsync(dateTime, predefinedReportTime, devices);
                ICollection<MonitorDataSet> _results = await ctresult;
                return _results;
            }
            else
            {
                Task<ICollection<MonitorDataSet>> ctresult = _client.DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByHourAsync(dateTime, predefinedReportTime, devices);
                ICollection<MonitorDataSet> _results = await ctresult;
                return _results;
            }
        }
        /// <summary>
        /// Daily series; of the ranges OnSelected can set, Last7Days and Last14Days end up here.
        /// </summary>
        private async Task<ICollection<MonitorDataSet>> GetMonitorDatasByDayAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, List<string> devices)
        {
            if (DCIMReportType == "Redfish")
            {
                Task<ICollection<MonitorDataSet>> ctresult = _client.DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByDayAsync(dateTime, predefinedReportTime, devices);
                ICollection<MonitorDataSet> _results = await ctresult;
                return _results;
            }
            else
            {
                Task<ICollection<MonitorDataSet>> ctresult = _client.DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByDayAsync(dateTime, predefinedReportTime, devices);
                ICollection<MonitorDataSet> _results = await ctresult;
                return _results;
            }
        }
        /// <summary>
        /// Monthly series, used for LastMonth, Past3Month and Past6Month.
        /// </summary>
        private async Task<ICollection<MonitorDataSet>> GetMonitorDatasByMonthAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, List<string> devices)
        {
            if (DCIMReportType == "Redfish")
            {
                Task<ICollection<MonitorDataSet>> ctresult = _client.DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByMonthAsync(dateTime, predefinedReportTime, devices);
                ICollection<MonitorDataSet> _results = await ctresult;
                return _results;
            }
            else
            {
                Task<ICollection<MonitorDataSet>> ctresult = _client.DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByMonthAsync(dateTime, predefinedReportTime, devices);
                ICollection<MonitorDataSet> _results = await ctresult;
                return _results;
            }
        }
        /// <summary>
        /// Each selection string must match an entry in timeStrings in the markup exactly. An
        /// unmatched string falls to the default case, and the previous range and title are then
        /// reloaded. A failed request ends the load and goes on to the renderer's error handling.
        /// </summary>
        private async Task OnSelected(string selection)
        {
            // A selection made while a load is running is dropped, not queued.
            if (LoadingReport==true)
            {
                return;
            }
            Console.WriteLine(selection);
            // The flag is set and the page re-rendered so the markup can show the loading state
            // before the awaited requests start.
            LoadingReport=true;
            StateHasChanged();
            // For example, "Last 7 Days" sets Last7Days and the title "Power Consumption Last 7
            // Days", then fails both range tests below and loads the daily series.
            switch (selection)
            {
                case "Last 24 Hours": 
                    SelectedPredefinedTime = PredefinedReportTime.Last24Hours;
                    DatacenterChartTitle = $"Power Consumption 24 Hours";
                    break;
                case "Last 48 Hours":
                    SelectedPredefinedTime = PredefinedReportTime.Last2Days;
                    DatacenterChartTitle = $"Power Consumption 48 Hours";
                    break;
                case "Yesterday":
                    SelectedPredefinedTime = PredefinedReportTime.Yesterday;
                    DatacenterChartTitle = $"Power Consumption Yesterday";
                    break;
                case "Last 7 Days":
                    SelectedPredefinedTime = PredefinedReportTime.Last7Days;
                    DatacenterChartTitle = $"Power Consumption Last 7 Days";
                    break;
                case "Last 14 Days":
                    SelectedPredefinedTime = PredefinedReportTime.Last14Days;
                    DatacenterChartTitle = $"Power Consumption Last 14 Days";
                    break;
                case "Last Month":
                    SelectedPredefinedTime = PredefinedReportTime.LastMonth;
                    DatacenterChartTitle = $"Power Consumption Last Month";
                    break;
                case "Past 3 Months":
                    SelectedPredefinedTime = PredefinedReportTime.Past3Month;
                    DatacenterChartTitle = $"Power Consumption Past 3 Months";
                    break;
                case "Past 6 Months":
                    SelectedPredefinedTime = PredefinedReportTime.Past6Month;
                    DatacenterChartTitle = $"Power Consumption Past 6 Months";
                    break;
                default: break;
            }
            try
            {
                // Picks the granularity from the range: month buckets for one to six months, hour
                // buckets for one or two days, day buckets otherwise.
                if (SelectedPredefinedTime==PredefinedReportTime.Past3Month || SelectedPredefinedTime == PredefinedReportTime.Past6Month || SelectedPredefinedTime == PredefinedReportTime.LastMonth){
                    DatacenterMonitorData = await GetMonitorDatasByMonthAsync(DateTime.Now, SelectedPredefinedTime, selectedDevices);
                } else if (SelectedPredefinedTime == PredefinedReportTime.Yesterday || SelectedPredefinedTime == PredefinedReportTime.Last24Hours || SelectedPredefinedTime == PredefinedReportTime.Last2Days)
                {
                    DatacenterMonitorData = await GetMonitorDatasByHourAsync(DateTime.Now, SelectedPredefinedTime, selectedDevices);
                }
                else
                {
                    DatacenterMonitorData = await GetMonitorDatasByDayAsync(DateTime.Now, SelectedPredefinedTime, selectedDevices);
                }
                // When the chart is not rendered yet, the new data is only stored and shows on its
                // next render.
                if (DatacenterChart != null)
                {
                    // Both refreshes run only after DatacenterMonitorData has been replaced, so
                    // the chart draws the new range.
                    await DatacenterChart.UpdateSeriesAsync(true);
                    await DatacenterChart.UpdateOptionsAsync(true, true, true, null);
                }
            }
            finally
            {
                // Reset in finally so a failed request does not leave LoadingReport true and block
                // every later selection.
                LoadingReport = false;
                StateHasChanged();
            }
        }

    }
}
