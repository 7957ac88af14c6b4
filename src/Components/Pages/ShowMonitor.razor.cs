/*
 * Shows one monitor, addressed by its integer id in the route, as a page built in code: a
 * breadcrumb header with a time-range dropdown, a details table, an availability chart, a history
 * table and a monitor-data chart. OnParametersSet creates the API client and loads the monitor
 * configuration and its device, and the first render needs both. BuildRenderTree then fetches the
 * latest value, the raw history and three hourly series on every render, always for
 * SelectedPredefinedTime. Picking a range in the dropdown changes that field, fetches again and
 * refreshes both charts through references captured while rendering. A timer started at
 * initialisation re-renders the page, and each re-render repeats the fetches.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.JavaScript;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Configuration.Json;
using ApexCharts;
using Newtonsoft.Json.Linq;

namespace nsreportserver.Components.Pages
{
    /// <summary>
    /// The int constraint means a non-numeric segment after /showmonitor/ does not match this page,
    /// so MonitorId is always a parsed integer here.
    /// </summary>
    [Route("/showmonitor/{MonitorId:int}")]
    public class ShowMonitor : ComponentBase, IDisposable
    {
        /// <summary>
        /// Supplies the "nsreportapiurl" value read in OnParametersSet as the client's base URL.
        /// </summary>
        [Inject] IConfiguration _config { get; set; }

        [Parameter] public int MonitorId { get; set; }
        private bool Display { get; set; } = false;

        /// <summary>
        /// Loaded in OnParametersSet. Its Device value is the key for the device lookup and for
        /// every data query, and its MonitorID is converted to int for each call.
        /// </summary>
        public MonitorConfiguration monitorConfiguration;

        /// <summary>
        /// Rebuilt in OnParametersSet. It is shared by the render, OnSelected and
        /// ShowMonitorPredefinedTime.
        /// </summary>
        public swaggerClient _client;

        public Device device;

        /// <summary>
        /// Set by the reference capture in BuildRenderTree. It stays null until a render has run
        /// with a non-null monitorConfiguration, and OnSelected depends on it.
        /// </summary>
        public ApexChart<MonitorDataSet> Availabilitytchart;

        public ApexChart<MonitorDataSet> MonitorDatachart;

        public MonitorData monitorData;

        /// <summary>
        /// These three lists are hourly averages of availability, packet loss and response time.
        /// Each is fed to its own series in the availability chart.
        /// </summary>
        public ICollection<MonitorDataSet> AvailabilitySuccessList;
        public ICollection<MonitorDataSet> AvailabilityDownList;
        public ICollection<MonitorDataSet> AvailabilityLatencyList;

        /// <summary>
        /// Raw history for the selected range. Both the history table and the monitor-data chart
        /// read it.
        /// </summary>
        public ICollection<MonitorDataSet> MonitorDataList;

        /// <summary>
        /// Created in OnInitializedAsync. Dispose releases it, and the null-conditional call there
        /// covers a component that never initialised.
        /// </summary>
        private System.Threading.Timer? Timer;
        /// <summary>
        /// The range passed to every data request. Last24Hours matches the dropdown's fixed initial
        /// tip, so both show the same range on first load.
        /// </summary>
        public PredefinedReportTime SelectedPredefinedTime = PredefinedReportTime.Last24Hours;

        /// <summary>
        /// Options for the availability chart only. The monitor-data chart gets none and uses
        /// library defaults.
        /// </summary>
        private ApexChartOptions<MonitorDataSet> optionsAvailability;
        protected override Task OnInitializedAsync()
        {
            // Stacked bars with square corners, so the availability and packet-loss bars sit on
            // top of each other in each hourly bucket.
            optionsAvailability = new ApexChartOptions<MonitorDataSet>
            {
                Debug = true,
                Stroke = new Stroke { Width = 2 },

                Chart = new Chart
                {
                    Stacked = true,
                },
                PlotOptions = new PlotOptions
                {
                    Bar = new PlotOptionsBar
                    {
                        BorderRadius = 0
                    }
                },
                Yaxis = new List<YAxis>
                {
                    new YAxis{
                        // ApexCharts pairs y axes with series by position. Availability gets this
                        // visible 0–100 axis, packet loss a hidden 0–100 axis, and response time
                        // the unbounded axis on the right.
                        Opposite = false,
                        Max = 100,
                    },
                    new YAxis{
                        Opposite = false,
                        Max = 100,
                        Show=false
                    },
                    new YAxis{
                        Opposite = true,
                    }
                },
            };
            base.OnInitialized();
            // The first tick comes after 2500 ms and later ticks every 102500 ms, about 1 minute
            // 42.5 seconds. Each tick re-renders, and the render fetches data again.
            Timer = new System.Threading.Timer((_) =>
            {
                // Timer callbacks run on a thread-pool thread, so StateHasChanged goes through
                // InvokeAsync to run on the component's dispatcher.
                InvokeAsync(StateHasChanged);

            }, null, 2500, 102500);
            // ComponentBase's OnInitializedAsync returns a completed task, so Blazor goes straight
            // on to OnParametersSet before the first render.
            return base.OnInitializedAsync();
        }

        protected override void OnParametersSet()
        {
            // Each parameter set builds a new HttpClient and client from the configured base URL,
            // then blocks on the configuration request before the device request.
            string strBaseUrl = _config.GetSection("nsreportapiurl").Get<string>();
            HttpClient httpClient = new HttpClient();
            _client = new swaggerClient(strBaseUrl, httpClient);
            var task = _client.GetMonitorConfigurationByMonitorIdAsync(MonitorId);
            monitorConfiguration = task.Result;

            // This must follow the configuration load, because the device is looked up by the
            // configuration's Device value, which serves as an IP address.
            var task_device = _client.GetDeviceByIPAddressAsync(monitorConfiguration.Device);
            task_device.Wait();
            device = task_device.Result;
            base.OnParametersSet();
        }

        /// <summary>
        /// Data is fetched inside rendering, so each render, whether from the timer, a dropdown
        /// event or a parameter change, blocks on five API calls before output is produced.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // header with breadcrumb and time range selection
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row shadow");
            builder.AddAttribute(2, "style", "padding:10px;,10px; margin:5px; border-radius:5px; background-color: #fff;");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "col d-flex justify-content-start align-items-center");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "style", "height:20px; text-align:center; line-height:20px;");
            builder.OpenElement(7, "nav");
            builder.AddAttribute(8, "aria-label", "breadcrumb");
            builder.OpenElement(9, "ol");
            builder.AddAttribute(10, "class", "breadcrumb align-items-center");
            builder.AddMarkupContent(11, "<li class=\"breadcrumb-item align-items-center\"><a href=\"#\">Home</a></li>");
            builder.OpenElement(12, "li");
            builder.AddAttribute(13, "class", "breadcrumb-item active");
            builder.AddAttribute(14, "aria-current", "page");
            // The active breadcrumb shows the device host name and the monitor description,
            // separated by a space.
            builder.AddContent(15, device.Hostname);
            builder.AddContent(16, " ");
            builder.AddContent(17, monitorConfiguration.Description);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "col d-flex justify-content-end");
            // These strings are the values the dropdown passes to OnSelected. They must match its
            // switch cases exactly, or a choice leaves the range unchanged.
            List<string> timeOptions = new List<string> { "Last 24 Hours", "Last 12 Hours", "Yesterday" };
            builder.OpenComponent<Dropdown<string>>(21);
            // An EventCallback created with this as receiver re-renders this component after
            // OnSelected finishes, so the page fetches once more with the new range.
            builder.AddComponentParameter(22, "OnSelected", EventCallback.Factory.Create<string>(this, OnSelected));
            builder.AddComponentParameter(23, "InitialTip", (RenderFragment)(tip => tip.AddContent(24, "Last 24 Hours")));
            builder.AddComponentParameter(25, "ChildContent", (RenderFragment)(items =>
            {
                // Base sequences 26, 31 and 36 are five apart, because AddTimeOption uses its base
                // plus 0 to 3 and the ranges must not overlap.
                AddTimeOption(items, 26, timeOptions[0], "Last 24 Hours");
                AddTimeOption(items, 31, timeOptions[1], "Last 12 Hours");
                AddTimeOption(items, 36, timeOptions[2], "Yesterday");
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Everything below the header, including all data requests, happens only when a
            // configuration was loaded.
            if (monitorConfiguration != null)
            {
                // The service takes the monitor id as an int. The same conversion appears at every
                // API call here.
                var task_latest = _client.GetLatestMonitorDataByMonitorIdAsync(Convert.ToInt32(monitorConfiguration.MonitorID));
                task_latest.Wait();
                monitorData = task_latest.Result;

                // Raw history for the selected range. Passing null as the fourth argument leaves
                // the range to SelectedPredefinedTime.
                var task = _client.GetMonitorDataAsync(monitorConfiguration.Device, Convert.ToInt32(monitorConfiguration.MonitorID), null, SelectedPredefinedTime);
                MonitorDataList = task.Result;

                // The query turns Unix seconds into a datetime and rebuilds it from day, month,
                // year and hour, which buckets rows by hour. For example, timecollected 90000 is
                // 25 hours after 1/1/1970, giving "2 January 1970 1:00:00". The angle-bracket
                // placeholders are sent as they are.
                string queryavail = "select convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') as 'Time of day', avg(availability) as 'Availability' from Availability where timecollected between <VIEWSQLFROMTIME> and <VIEWSQLTOTIME> <VIEWSQLDEVICE> group by convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') order by 'Time of day' asc;";
                var taskavail = _client.GetChartDataAsync(monitorConfiguration.Device, Convert.ToInt32(monitorConfiguration.MonitorID), queryavail, null, SelectedPredefinedTime);
                AvailabilitySuccessList = taskavail.Result;

                // The same hourly grouping as the availability query, but it averages packetloss.
                string querypktloss = "select convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') as 'Time of day', avg(packetloss) as 'Packet loss' from Availability where timecollected between <VIEWSQLFROMTIME> and <VIEWSQLTOTIME> <VIEWSQLDEVICE> group by convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') order by 'Time of day' asc;";
                var taskpktloss = _client.GetChartDataAsync(monitorConfiguration.Device, Convert.ToInt32(monitorConfiguration.MonitorID), querypktloss, null, SelectedPredefinedTime);
                AvailabilityDownList = taskpktloss.Result;

                // The same hourly grouping again, averaging availavg as the response-time series.
                string queryresponse = "select convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') as 'Time of day', avg(availavg) as 'Response Time' from Availability where timecollected between <VIEWSQLFROMTIME> and <VIEWSQLTOTIME> <VIEWSQLDEVICE> group by convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') order by 'Time of day' asc;";
                var taskresponse = _client.GetChartDataAsync(monitorConfiguration.Device, Convert.ToInt32(monitorConfiguration.MonitorID), queryresponse, null, SelectedPredefinedTime);
                AvailabilityLatencyList = taskresponse.Result;

                // monitor details and availability chart
                builder.OpenElement(40, "div");
                builder.AddAttribute(41, "class", "row gx-1 gy-0");
                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", "col-md-4");
                builder.AddAttribute(44, "style", "height:400px;");
                builder.OpenElement(45, "div");
                builder.AddAttribute(46, "class", "card card-counter h-100");
                builder.AddAttribute(47, "style", "height:auto;");
                builder.OpenElement(48, "div");
                builder.AddAttribute(49, "class", "card-body");
                builder.OpenElement(50, "div");
                builder.AddAttribute(51, "class", "table-responsive-sm");
                builder.OpenElement(52, "table");
                builder.AddAttribute(53, "class", "table overflow-auto");

                builder.OpenElement(54, "tr");
                builder.AddMarkupContent(55, "<td>Status</td>");
                builder.OpenElement(56, "td");
                builder.OpenElement(57, "span");
                // Only the exact text "OK" gets the green badge. Any other status, including an
                // empty one, is shown red.
                builder.AddAttribute(58, "class", monitorConfiguration.StatusText == "OK" ? "badge text-bg-success" : "badge text-bg-danger");
                builder.AddContent(59, monitorConfiguration.StatusText);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // Detail rows start five sequences apart, because AddDetailRow uses its base plus
                // 0 to 3.
                AddDetailRow(builder, 65, "Monitor Name", monitorConfiguration.Description);
                // LastCheck goes through AppFunctions.UnixTimeStampToDateTime before it is shown.
                AddDetailRow(builder, 70, "Last Check", AppFunctions.UnixTimeStampToDateTime(monitorData.LastCheck));
                AddDetailRow(builder, 75, "Current Value", monitorData.Avgval.ToString());
                AddDetailRow(builder, 80, "Response Time", monitorData.Response);
                AddDetailRow(builder, 85, "Current Text Value", monitorData.StrVal.ToString());
                AddDetailRow(builder, 90, "Monitor Agent Type", monitorConfiguration.MonAgentType.ToString());
                AddDetailRow(builder, 95, "Device", device.Hostname);

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(100, "div");
                builder.AddAttribute(101, "class", "col-md-8");
                builder.OpenElement(102, "div");
                builder.AddAttribute(103, "class", "card card-counter h-100");
                builder.OpenElement(104, "div");
                builder.AddAttribute(105, "class", "card-body");
                // The availability chart takes optionsAvailability, so its three series follow the
                // stacking and axis setup made at initialisation.
                builder.OpenComponent<ApexChart<MonitorDataSet>>(106);
                builder.AddComponentParameter(107, "Title", "Availability Data");
                builder.AddComponentParameter(108, "Height", (object)300);
                builder.AddComponentParameter(109, "Options", optionsAvailability);
                builder.AddComponentParameter(110, "ChildContent", (RenderFragment)(series =>
                {
                    // Series bases 111, 119 and 127 are eight apart, because AddSeries uses its
                    // base plus 0 to 6.
                    AddSeries(series, 111, AvailabilitySuccessList, "Availability", SeriesType.Bar, "#008020");
                    AddSeries(series, 119, AvailabilityDownList, "Packet Loss", SeriesType.Bar, "#ff0000");
                    AddSeries(series, 127, AvailabilityLatencyList, "Response ms", SeriesType.Line, "#0000ff");
                }));
                // This capture is the only place Availabilitytchart is assigned, and OnSelected
                // needs it to push updated series.
                builder.AddComponentReferenceCapture(134, value => Availabilitytchart = (ApexChart<MonitorDataSet>)value);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // monitor data history and chart
                builder.OpenElement(135, "div");
                builder.AddAttribute(136, "class", "row gx-1 gy-0");
                builder.AddAttribute(137, "style", "margin-top:20px;");
                builder.OpenElement(138, "div");
                builder.AddAttribute(139, "class", "col-md-4");
                builder.AddAttribute(140, "style", "height:400px;");
                builder.OpenElement(141, "div");
                builder.AddAttribute(142, "class", "card card-counter h-100");
                builder.OpenElement(143, "div");
                builder.AddAttribute(144, "class", "card-body");
                builder.AddAttribute(145, "style", "overflow:scroll;");
                builder.OpenElement(146, "div");
                builder.AddAttribute(147, "class", "table-responsive-sm overflow-hidden");
                builder.OpenElement(148, "table");
                builder.AddAttribute(149, "class", "table");
                builder.AddMarkupContent(150, "<thead><tr><th>Date time</th><th>Value</th></tr></thead>");
                builder.OpenElement(151, "tbody");
                // One row per history entry. An empty list leaves the body empty, but a null list
                // would fail here.
                foreach (MonitorDataSet dataSet in MonitorDataList)
                {
                    builder.OpenElement(152, "tr");
                    builder.OpenElement(153, "td");
                    builder.AddContent(154, dataSet.Date);
                    builder.CloseElement();
                    builder.OpenElement(156, "td");
                    // The value is shown as a decimal, the same conversion the chart's YValue
                    // uses, so the table and chart agree.
                    builder.AddContent(157, Convert.ToDecimal(dataSet.DataVal));
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(159, "div");
                builder.AddAttribute(160, "class", "col-md-8");
                builder.OpenElement(161, "div");
                builder.AddAttribute(162, "class", "card card-counter h-100");
                builder.OpenElement(163, "div");
                builder.AddAttribute(164, "class", "card-body");
                builder.OpenComponent<ApexChart<MonitorDataSet>>(165);
                builder.AddComponentParameter(166, "Title", "Monitor Data");
                builder.AddComponentParameter(167, "Height", (object)300);
                builder.AddComponentParameter(168, "ChildContent", (RenderFragment)(series =>
                {
                    // The series name comes from the monitor's configured legend, not from a fixed
                    // label.
                    AddSeries(series, 169, MonitorDataList, monitorConfiguration.Legend, SeriesType.Bar, "#008020");
                }));
                // Captures the monitor-data chart for OnSelected, just as the availability chart
                // is captured above.
                builder.AddComponentReferenceCapture(176, value => MonitorDatachart = (ApexChart<MonitorDataSet>)value);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Adds one dropdown entry. Item is the value reported to OnSelected and label is the
        /// visible text, and the entry uses sequence to sequence + 3.
        /// </summary>
        private static void AddTimeOption(RenderTreeBuilder builder, int sequence, string item, string label)
        {
            builder.OpenComponent<DropdownListItem<string>>(sequence);
            builder.AddComponentParameter(sequence + 1, "Item", item);
            // The item fragment ignores its context argument and always writes the fixed label.
            builder.AddComponentParameter(sequence + 2, "ChildContent", (RenderFragment<string>)(context => content => content.AddContent(sequence + 3, label)));
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds a two-cell table row using sequence to sequence + 3. The label is written as raw
        /// markup, while the value is added as text content.
        /// </summary>
        private static void AddDetailRow(RenderTreeBuilder builder, int sequence, string label, object value)
        {
            builder.OpenElement(sequence, "tr");
            builder.AddMarkupContent(sequence + 1, "<td>" + label + "</td>");
            builder.OpenElement(sequence + 2, "td");
            builder.AddContent(sequence + 3, value);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Adds one point series on sequence to sequence + 6. Each point takes its x from Date and
        /// its y from DataVal converted to decimal.
        /// </summary>
        private static void AddSeries(RenderTreeBuilder builder, int sequence, IEnumerable<MonitorDataSet> items, string name, SeriesType seriesType, string color)
        {
            builder.OpenComponent<ApexPointSeries<MonitorDataSet>>(sequence);
            builder.AddComponentParameter(sequence + 1, "Items", items);
            builder.AddComponentParameter(sequence + 2, "Name", name);
            builder.AddComponentParameter(sequence + 3, "SeriesType", seriesType);
            builder.AddComponentParameter(sequence + 4, "XValue", new Func<MonitorDataSet, object>(e => e.Date));
            builder.AddComponentParameter(sequence + 5, "YValue", new Func<MonitorDataSet, decimal?>(e => Convert.ToDecimal(e.DataVal)));
            builder.AddComponentParameter(sequence + 6, "Color", color);
            builder.CloseComponent();
        }

        /// <summary>
        /// Maps the dropdown text to a range, fetches the history and the three hourly series again
        /// for it, and then asks both charts to update.
        /// </summary>
        async Task OnSelected(string selection)
        {
            Console.WriteLine(selection);
            // A string that matches no case keeps the previous range, but the fetches below still
            // run.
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
            }


            // Same requests and queries as the render path, so the lists hold data for the new
            // range before the charts update.
            var task = _client.GetMonitorDataAsync(monitorConfiguration.Device, Convert.ToInt32(monitorConfiguration.MonitorID), null, SelectedPredefinedTime);
            MonitorDataList = task.Result;

            string queryavail = "select convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') as 'Time of day', avg(availability) as 'Availability' from Availability where timecollected between <VIEWSQLFROMTIME> and <VIEWSQLTOTIME> <VIEWSQLDEVICE> group by convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') order by 'Time of day' asc;";
            var taskavail = _client.GetChartDataAsync(monitorConfiguration.Device, Convert.ToInt32(monitorConfiguration.MonitorID), queryavail, null, SelectedPredefinedTime);

            AvailabilitySuccessList = taskavail.Result;

            string querypktloss = "select convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') as 'Time of day', avg(packetloss) as 'Packet loss' from Availability where timecollected between <VIEWSQLFROMTIME> and <VIEWSQLTOTIME> <VIEWSQLDEVICE> group by convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') order by 'Time of day' asc;";
            var taskpktloss = _client.GetChartDataAsync(monitorConfiguration.Device, Convert.ToInt32(monitorConfiguration.MonitorID), querypktloss, null, SelectedPredefinedTime);

            AvailabilityDownList = taskpktloss.Result;


            string queryresponse = "select convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') as 'Time of day', avg(availavg) as 'Response Time' from Availability where timecollected between <VIEWSQLFROMTIME> and <VIEWSQLTOTIME> <VIEWSQLDEVICE> group by convert(datetime,datename(DAY,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(MONTH,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(YEAR,DATEADD([second], timecollected, '1/1/1970')) + ' ' + datename(HOUR,DATEADD([second], timecollected, '1/1/1970')) + ':00:00') order by 'Time of day' asc;";
            var taskresponse = _client.GetChartDataAsync(monitorConfiguration.Device, Convert.ToInt32(monitorConfiguration.MonitorID), queryresponse, null, SelectedPredefinedTime);

            AvailabilityLatencyList = taskresponse.Result;

            // Both chart references must already exist. They are set only after a render in which
            // monitorConfiguration was non-null.
            await Availabilitytchart.UpdateSeriesAsync(true);
            await MonitorDatachart.UpdateSeriesAsync(true);
        }



        /// <summary>
        /// Reloads the history for the current range and refreshes the device by the configured
        /// address. It blocks on each request in turn.
        /// </summary>
        private void ShowMonitorPredefinedTime()
        {

            var task = _client.GetMonitorDataAsync(monitorConfiguration.Device, Convert.ToInt32(monitorConfiguration.MonitorID), null, SelectedPredefinedTime);
            MonitorDataList = task.Result;

            var task_device = _client.GetDeviceByIPAddressAsync(monitorConfiguration.Device);
            task_device.Wait();
            device = task_device.Result;

        }

        /// <summary>
        /// Flips Display on each call.
        /// </summary>
        public void OnShowMenuClick()
        {
            Display = !Display;
        }

        /// <summary>
        /// Stops the refresh timer when the page goes away.
        /// </summary>
        public void Dispose()
        {
            // The null-conditional call handles a timer that OnInitializedAsync never created.
            Timer?.Dispose();
        }

    }

}
