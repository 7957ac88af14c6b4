/*
 * Shows a routed Blazor page for one PDU power monitor, keyed by the monitor id in the URL.
 * OnInitializedAsync reads the API base URL and report type from configuration and builds the API
 * client. OnParametersSet then blocks on the monitor configuration, the device found by its
 * address and the latest reading, so the first render has them. That first render shows spinners
 * in place of the charts. OnAfterRenderAsync then loads three consumption series and four totals
 * from either the Redfish or the SNMP endpoints, re-renders to create the charts, and pushes data
 * into them through captured component references.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ApexCharts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;

namespace nsreportserver.Components.Pages
{
    /// <summary>
    /// The int constraint makes only numeric monitor ids match this route. DatacenterId is reused
    /// as the target of the Datacenter breadcrumb link.
    /// </summary>
    [Route("/dcimpduview/{MonitorId:int}/{DatacenterId}/{RackId}")]
    [DcimPDUView.ServerRenderModeAttribute]
    public class DcimPDUView : ComponentBase
    {
        /// <summary>
        /// Shared inline style for every panel row, including the three chart panels built by
        /// BuildChartPanel.
        /// </summary>
        private const string PanelStyle = "padding:10px;,10px; margin:5px; border-radius:5px; background-color: #fff;";

        /// <summary>
        /// Shown inside each chart card instead of the chart component while LoadingChart is true.
        /// </summary>
        private const string SpinnerMarkup = "<div class=\"d-flex justify-content-center\"><div class=\"spinner-border\" role=\"status\"><span class=\"sr-only\">Loading...</span></div></div>";

        [Inject]
        private IConfiguration _config { get; set; }

        [Parameter]
        public int MonitorId { get; set; }

        [Parameter]
        public string RackId { get; set; }

        [Parameter]
        public string DatacenterId { get; set; }

        /// <summary>
        /// Set by OnParametersSet before each render. BuildRenderTree dereferences it outside any
        /// null check.
        /// </summary>
        public MonitorConfiguration monitorConfiguration;
        public Device device;
        /// <summary>
        /// Created in OnInitializedAsync. Every lookup and consumption query in this class goes
        /// through it.
        /// </summary>
        public swaggerClient _client;

        /// <summary>
        /// Filled by the reference capture in BuildChartPanel. They stay null until a render has
        /// run with LoadingChart false.
        /// </summary>
        public ApexCharts.ApexChart<MonitorDataSet> MonitorDatachart24Hours;
        public ApexCharts.ApexChart<MonitorDataSet> MonitorDatachart7Days;
        public ApexCharts.ApexChart<MonitorDataSet> MonitorDatachart30Days;

        /// <summary>
        /// Filled on the first OnAfterRenderAsync and passed as the Items of each chart's single
        /// series.
        /// </summary>
        public ICollection<MonitorDataSet> monitorDataPDU24Hours;
        public ICollection<MonitorDataSet> monitorDataPDU7Days;
        public ICollection<MonitorDataSet> monitorDataPDU30Days;

        /// <summary>
        /// Stay at 0 until the first OnAfterRenderAsync loads them, so the first render shows 0
        /// KWatt in each consumption row.
        /// </summary>
        public double TotalPDUConsumption24Hours;
        public double TotalPDUConsumptionYesterday;
        public double TotalPDUConsumption7Days;
        public double TotalPDUConsumptionLastMonth;


        /// <summary>
        /// Changed only by OnSelected. The fetch methods below pass their own fixed
        /// PredefinedReportTime values rather than this field.
        /// </summary>
        public PredefinedReportTime SelectedPredefinedTime = PredefinedReportTime.Last24Hours;



        /// <summary>
        /// True from the start, so the first render shows the spinners until the charts' data is
        /// loaded.
        /// </summary>
        private bool LoadingChart = true;

        /// <summary>
        /// Latest reading for the monitor. OnParametersSet assigns it only when
        /// monitorConfiguration is non-null.
        /// </summary>
        public MonitorData monitorData;

        private string FormatDateTime(decimal value) => value.ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>
        /// Only the exact, case-sensitive string "Redfish" selects the Redfish endpoints. Any other
        /// value, including a missing key (null), selects SNMP.
        /// </summary>
        private string DCIMReportType;

        /// <summary>
        /// Holds exactly one entry, the device's IP address, and is rebuilt on every
        /// OnParametersSet. Every consumption query receives this list.
        /// </summary>
        public List<string> selectedDevices = new List<string>();

        /// <summary>
        /// Stacked, redraw-on-resize chart options. The 24-hour and 7-day sets are built in
        /// OnInitializedAsync.
        /// </summary>
        private ApexCharts.ApexChartOptions<MonitorDataSet> optionsMonitorDatasetChart24;

        private ApexCharts.ApexChartOptions<MonitorDataSet> optionsMonitorDatasetChart7Days;

        private ApexCharts.ApexChartOptions<MonitorDataSet> optionsMonitorDatasetChart30Days;

        /// <summary>
        /// Hand-written render tree with fixed literal sequence numbers, so Blazor's diff can match
        /// frames between renders. Numbers must stay unique and in source order: the conditional
        /// breadcrumb owns 14–24, and each helper call gets one outer number and numbers its own
        /// frames inside a region.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<div class=\"row shadow\" style=\"" + PanelStyle + "\"><div class=\"col\"><h1>Datacenter Infrastructure Management : PDU View</h1></div></div>");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "row shadow");
            builder.AddAttribute(3, "style", PanelStyle);
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col d-flex justify-content-start align-items-center");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "style", "height:20px; text-align:center; line-height:20px;");
            builder.OpenElement(8, "nav");
            builder.AddAttribute(9, "aria-label", "breadcrumb");
            builder.OpenElement(10, "ol");
            builder.AddAttribute(11, "class", "breadcrumb align-items-center");
            builder.AddMarkupContent(12, "<li class=\"breadcrumb-item align-items-center\"><a href=\"#\">Home</a></li>");
            builder.AddMarkupContent(13, "<li class=\"breadcrumb-item align-items-center\"><a href=\"/dcimoverview\">DCIM</a></li>");
            // The Datacenter link and the hostname/description item appear only once both lookups
            // have returned objects.
            if (device != null && monitorConfiguration != null)
            {
                builder.OpenElement(14, "li");
                builder.AddAttribute(15, "class", "breadcrumb-item align-items-center");
                builder.OpenElement(16, "a");
                builder.AddAttribute(17, "href", "/dcimrackoverview/" + DatacenterId);
                builder.AddContent(18, "Datacenter");
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(19, "li");
                builder.AddAttribute(20, "class", "breadcrumb-item active");
                builder.AddAttribute(21, "aria-current", "page");
                builder.AddContent(22, device.Hostname);
                builder.AddContent(23, " ");
                builder.AddContent(24, monitorConfiguration.Description);
                builder.CloseElement();
            }
            // Closes the ol, nav and inner div opened above, in reverse order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(25, "<div class=\"col\"></div>");
            builder.CloseElement();
            builder.CloseElement();

            // Status and monitor plus real time reading
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "row shadow");
            builder.AddAttribute(28, "style", PanelStyle);
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "col-md-4");
            builder.AddAttribute(31, "style", "height:400px;");
            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "table-responsive-sm");
            builder.OpenElement(34, "table");
            builder.AddAttribute(35, "class", "table overflow-auto");
            builder.OpenElement(36, "tr");
            builder.AddMarkupContent(37, "<td>Status</td>");
            builder.OpenElement(38, "td");
            builder.OpenElement(39, "span");
            // The badge is green only for the exact text "OK". Anything else, including null,
            // renders red.
            builder.AddAttribute(40, "class", monitorConfiguration.StatusText == "OK" ? "badge text-bg-success" : "badge text-bg-danger");
            builder.AddContent(41, monitorConfiguration.StatusText);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // Each row gets its own outer sequence, 42–48, because the inner frames of AddValueRow
            // reuse the numbers 0–4.
            AddValueRow(builder, 42, "Monitor Name", monitorConfiguration.Description);
            AddValueRow(builder, 43, "Last Check", AppFunctions.UnixTimeStampToDateTime(monitorData.LastCheck));
            AddValueRow(builder, 44, "Current Value", monitorData.Avgval.ToString());
            AddValueRow(builder, 45, "Response Time", monitorData.Response);
            AddValueRow(builder, 46, "Current Text Value", monitorData.StrVal.ToString());
            AddValueRow(builder, 47, "Monitor Agent Type", monitorConfiguration.MonAgentType.ToString());
            AddValueRow(builder, 48, "Device", device.Hostname);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "col-md-8");
            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "card card-counter h-100");
            builder.AddAttribute(53, "style", "height:auto;");
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "card-body");
            builder.OpenElement(56, "table");
            builder.AddAttribute(57, "class", "table align-bottom");
            builder.AddMarkupContent(58, "<thead><tr><th>Consumption</th><th>Usage</th></tr></thead>");
            builder.OpenElement(59, "tbody");
            AddConsumptionRow(builder, 60, "Power Consumption Today", TotalPDUConsumption24Hours);
            AddConsumptionRow(builder, 61, "Power Consumption Yesterday", TotalPDUConsumptionYesterday);
            AddConsumptionRow(builder, 62, "Power Consumption Last Month", TotalPDUConsumptionLastMonth);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // 24 hr chart
            BuildChartPanel(builder, 63, "Power Consumption, Past 24 Hours", monitorDataPDU24Hours,
                chart => MonitorDatachart24Hours = (ApexChart<MonitorDataSet>)chart);

            // 7 day chart
            BuildChartPanel(builder, 64, "Power Consumption, Past 7 Days", monitorDataPDU7Days,
                chart => MonitorDatachart7Days = (ApexChart<MonitorDataSet>)chart);

            // 30 day chart
            BuildChartPanel(builder, 65, "Power Consumption, Past 30 Days", monitorDataPDU30Days,
                chart => MonitorDatachart30Days = (ApexChart<MonitorDataSet>)chart);
        }

        /// <summary>
        /// OpenRegion starts a fresh sequence space, so this helper can emit the same inner numbers
        /// 0–4 on every call. Only the outer sequence has to differ between calls. Value is taken
        /// as object and rendered through AddContent.
        /// </summary>
        private static void AddValueRow(RenderTreeBuilder builder, int sequence, string label, object value)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "tr");
            builder.OpenElement(1, "td");
            builder.AddContent(2, label);
            builder.CloseElement();
            builder.OpenElement(3, "td");
            builder.AddContent(4, value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Same region layout as AddValueRow, with the unit appended as a separate text frame. For
        /// example, 12.5 renders as "12.5 KWatt", with the number formatted by the current culture.
        /// </summary>
        private static void AddConsumptionRow(RenderTreeBuilder builder, int sequence, string label, double value)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "tr");
            builder.OpenElement(1, "td");
            builder.AddContent(2, label);
            builder.CloseElement();
            builder.OpenElement(3, "td");
            builder.AddContent(4, value);
            builder.AddContent(5, " KWatt");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds one 400px card. While LoadingChart is true it holds the spinner. Otherwise it
        /// holds an ApexChart of height 300 with one green area series named KWh, drawn from items
        /// with Date on the x axis and DataVal on the y axis. captureChart receives the chart
        /// component instance so OnAfterRenderAsync can update it.
        /// </summary>
        private void BuildChartPanel(RenderTreeBuilder builder, int sequence, string title, ICollection<MonitorDataSet> items, Action<object> captureChart)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row shadow g-0");
            builder.AddAttribute(2, "style", PanelStyle);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "col");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col");
            builder.AddAttribute(7, "style", "height:400px;overflow:hidden;");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card card-counter h-100");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "card-body");
            builder.AddAttribute(12, "style", "overflow:hidden;");
            // The spinner (13) and chart (14–25) use different sequence numbers inside the same
            // region, so flipping LoadingChart swaps one for the other in the diff.
            if (LoadingChart)
            {
                builder.AddMarkupContent(13, SpinnerMarkup);
            }
            else
            {
                builder.OpenComponent<ApexChart<MonitorDataSet>>(14);
                builder.AddComponentParameter(15, "Title", title);
                builder.AddComponentParameter(16, "Height", (object)300);
                // The series is supplied as the chart's ChildContent fragment. Its frames are
                // built by a separate builder when the chart renders its children.
                builder.AddAttribute(17, "ChildContent", (RenderFragment)(seriesBuilder =>
                {
                    seriesBuilder.OpenComponent<ApexPointSeries<MonitorDataSet>>(18);
                    seriesBuilder.AddComponentParameter(19, "Items", (IEnumerable<MonitorDataSet>)items);
                    seriesBuilder.AddComponentParameter(20, "Name", "KWh");
                    seriesBuilder.AddComponentParameter(21, "SeriesType", SeriesType.Area);
                    seriesBuilder.AddComponentParameter(22, "XValue", new Func<MonitorDataSet, object>(e => e.Date));
                    // Convert.ToDecimal turns DataVal into the nullable decimal the YValue
                    // selector must return.
                    seriesBuilder.AddComponentParameter(23, "YValue", new Func<MonitorDataSet, decimal?>(e => Convert.ToDecimal(e.DataVal)));
                    seriesBuilder.AddComponentParameter(24, "Color", "#008020");
                    seriesBuilder.CloseComponent();
                }));
                // The reference is assigned through captureChart after the chart component has
                // been rendered.
                builder.AddComponentReferenceCapture(25, captureChart);
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Blazor runs this before the first OnParametersSet, so _client and DCIMReportType are set
        /// before any lookup below. Nothing here is awaited; the base task is returned directly.
        /// </summary>
        protected override Task OnInitializedAsync()
        {

            string nsreport = _config.GetSection("nsreportapiurl").Get<string>();

            DCIMReportType = _config.GetSection("dcimreporttype").Get<string>();

            // A new HttpClient is created for each page instance and handed to the generated
            // client, together with the configured base URL.
            System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient();

            _client = new swaggerClient(nsreport, httpClient);

            optionsMonitorDatasetChart24 = new ApexCharts.ApexChartOptions<MonitorDataSet> { Chart = new Chart() { Stacked = true, RedrawOnParentResize = true, RedrawOnWindowResize = true } };

            optionsMonitorDatasetChart7Days = new ApexCharts.ApexChartOptions<MonitorDataSet> { Chart = new Chart() { Stacked = true, RedrawOnParentResize = true, RedrawOnWindowResize = true } };

            return base.OnInitializedAsync();
        }

        /// <summary>
        /// Runs after initialization and again whenever the route parameters change. Each call
        /// blocks on its task, so the data exists before BuildRenderTree runs. Order matters here:
        /// the device is looked up by the configuration's Device value, and the device's address
        /// then seeds selectedDevices.
        /// </summary>
        protected override void OnParametersSet()
        {
            Task<MonitorConfiguration> monitorconfiguration = _client.GetMonitorConfigurationByMonitorIdAsync(MonitorId);
            this.monitorConfiguration = monitorconfiguration.Result; 

            Task<Device> getDevice = _client.GetDeviceByIPAddressAsync(monitorConfiguration.Device);
            getDevice.Wait();
            this.device = getDevice.Result;


            // Clearing first keeps a single address when the page is reused for another monitor,
            // rather than adding a second device to the queries.
            selectedDevices.Clear();
            selectedDevices.Add(device.Ipaddress.ToString());
            
            if (monitorConfiguration != null)
            {
                // The service takes the monitor id as an int.
                Task<MonitorData> getLatestMonitorDataByMonitorId = _client.GetLatestMonitorDataByMonitorIdAsync(Convert.ToInt32(monitorConfiguration.MonitorID));
                getLatestMonitorDataByMonitorId.Wait();
                this.monitorData = getLatestMonitorDataByMonitorId.Result; 
            }
            base.OnParametersSet();
        }

        /// <summary>
        /// On the first render the page has shown spinners. This method loads the three series one
        /// after another, clears LoadingChart, loads the four totals, and requests a re-render that
        /// creates the chart components. The Update calls then rely on the references captured by
        /// that render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Keeps the spinners in place while the three series are being fetched.
                LoadingChart = true;
                monitorDataPDU24Hours = await GetPDUConsumptionLast24HoursChart();
                monitorDataPDU7Days = await GetPDUConsumptionLast7DaysChart();
                monitorDataPDU30Days = await GetPDUConsumptionLast30DaysChart();
                // Cleared before the totals load, so the re-render requested below builds the
                // charts instead of the spinners.
                LoadingChart = false;

                TotalPDUConsumption24Hours = await GetTotalPDUConsumption24Hours();
                TotalPDUConsumptionYesterday = await GetTotalPDUConsumptionYesterday();
                TotalPDUConsumption7Days = await GetTotalPDUConsumption7Days();
                TotalPDUConsumptionLastMonth = await GetTotalPDUConsumptionLastMonth();
                await InvokeAsync(StateHasChanged);
                await MonitorDatachart24Hours.UpdateSeriesAsync();
                await MonitorDatachart24Hours.UpdateOptionsAsync(true, true, false);

                await MonitorDatachart7Days.UpdateSeriesAsync();
                await MonitorDatachart7Days.UpdateOptionsAsync(true, true, false);

                await MonitorDatachart30Days.UpdateSeriesAsync();
                await MonitorDatachart30Days.UpdateOptionsAsync(true, true, false);

            }

            else
            {
                // Every later render pushes the current series data into all three charts again,
                // using the references captured earlier.
                await MonitorDatachart24Hours.UpdateSeriesAsync();
                await MonitorDatachart7Days.UpdateSeriesAsync();
                await MonitorDatachart30Days.UpdateSeriesAsync();
            }


        }


        /// <summary>
        /// Maps three display strings to PredefinedReportTime values. Any other string leaves
        /// SelectedPredefinedTime unchanged. The raw selection is written to the console first.
        /// </summary>
        private void OnSelected(string selection)
        {
            Console.WriteLine(selection);
            switch (selection)
            {
                case "Last 24 Hours":
                    SelectedPredefinedTime = PredefinedReportTime.Last24Hours;
                    break;
                case "Last 12 Hours":
                    SelectedPredefinedTime = PredefinedReportTime.Last12Hours;
                    break;
                case "Yesterday":
                    SelectedPredefinedTime = PredefinedReportTime.Yesterday;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each total getter follows the same pattern: it passes DateTime.Now, a fixed range and
        /// selectedDevices to the daily total endpoint. The Redfish or SNMP variant is chosen by
        /// DCIMReportType. This one uses Last24Hours.
        /// </summary>
        private async Task<double> GetTotalPDUConsumption24Hours()
        {
            

            if (this.DCIMReportType == "Redfish")
            {
                Task<double> value = _client.DCIMGetRedfishTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Last24Hours, selectedDevices);
                double dataval = await value;

                return dataval;
            }

            Task<double> value2 = _client.DCIMGetSNMPTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Last24Hours, selectedDevices);
            double dataval2 = await value2;

            return dataval2;

        }

        /// <summary>
        /// Same pattern as above, with the range PredefinedReportTime.Yesterday.
        /// </summary>
        private async Task<double> GetTotalPDUConsumptionYesterday()
        {


            if (this.DCIMReportType == "Redfish")
            {
                Task<double> value = _client.DCIMGetRedfishTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Yesterday, selectedDevices);
                double dataval = await value;

                return dataval;
            }

            Task<double> value2 = _client.DCIMGetSNMPTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Yesterday, selectedDevices);
            double dataval2 = await value2;

            return dataval2;

        }

        /// <summary>
        /// Same pattern, with Last7Days. The result is stored in TotalPDUConsumption7Days, which
        /// has no row in the consumption table above.
        /// </summary>
        private async Task<double> GetTotalPDUConsumption7Days()
        {


            if (this.DCIMReportType == "Redfish")
            {
                Task<double> value = _client.DCIMGetRedfishTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Last7Days, selectedDevices);
                double dataval = await value;

                return dataval;
            }

            Task<double> value2 = _client.DCIMGetSNMPTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Last7Days, selectedDevices);
            double dataval2 = await value2;

            return dataval2;

        }

        /// <summary>
        /// Same pattern, with LastMonth. The result feeds the "Power Consumption Last Month" row.
        /// </summary>
        private async Task<double> GetTotalPDUConsumptionLastMonth()
        {


            if (this.DCIMReportType == "Redfish")
            {
                Task<double> value = _client.DCIMGetRedfishTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.LastMonth, selectedDevices);
                double dataval = await value;

                return dataval;
            }

            Task<double> value2 = _client.DCIMGetSNMPTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.LastMonth, selectedDevices);
            double dataval2 = await value2;

            return dataval2;

        }
        /// <summary>
        /// Uses the hourly series endpoint, so the 24-hour chart gets hourly points.
        /// </summary>
        private async Task<ICollection<MonitorDataSet>> GetPDUConsumptionLast24HoursChart()
        {
            if (this.DCIMReportType == "Redfish")
            {
                Task<ICollection<MonitorDataSet>> value = _client.DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByHourAsync(DateTime.Now, PredefinedReportTime.Last24Hours, selectedDevices);
                ICollection<MonitorDataSet> dataval = await value;

                return dataval;
            }

            Task<ICollection<MonitorDataSet>> value2 = _client.DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByHourAsync(DateTime.Now, PredefinedReportTime.Last24Hours, selectedDevices);
            ICollection<MonitorDataSet> dataval2 = await value2;
             
            return dataval2;
        }

        /// <summary>
        /// Uses the daily series endpoint over Last7Days, giving daily points for the 7-day chart.
        /// </summary>
        private async Task<ICollection<MonitorDataSet>> GetPDUConsumptionLast7DaysChart()
        {
            if (this.DCIMReportType == "Redfish")
            {
                Task<ICollection<MonitorDataSet>> value = _client.DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Last7Days, selectedDevices);
                ICollection<MonitorDataSet> dataval = await value;

                return dataval;
            }

            Task<ICollection<MonitorDataSet>> value2 = _client.DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Last7Days, selectedDevices);
            ICollection<MonitorDataSet> dataval2 = await value2;

            return dataval2;
        }

        /// <summary>
        /// Uses the daily series endpoint over Last30Days, feeding the 30-day chart.
        /// </summary>
        private async Task<ICollection<MonitorDataSet>> GetPDUConsumptionLast30DaysChart()
        {
            if (this.DCIMReportType == "Redfish")
            {
                Task<ICollection<MonitorDataSet>> value = _client.DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Last30Days, selectedDevices);
                ICollection<MonitorDataSet> dataval = await value;

                return dataval;
            }

            Task<ICollection<MonitorDataSet>> value2 = _client.DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime.Now, PredefinedReportTime.Last30Days, selectedDevices);
            ICollection<MonitorDataSet> dataval2 = await value2;
      
            return dataval2;
        }

        /// <summary>
        /// Render-mode attribute applied to DcimPDUView, making the page interactive on the server.
        /// </summary>
        private sealed class ServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
