/*
 * Shows the devices of one device group as a table, taking the group's integer id from the route.
 * Each time parameters are set, it builds a swaggerClient from the "nsreportapiurl" configuration
 * value, waits for the group record and the group's device list, and keeps both in fields that
 * BuildRenderTree reads. BuildRenderTree writes nothing until the group record is present. It then
 * writes a header with a refresh button and one table whose rows come in four passes by Status (1,
 * 0, 2, then 3), each sorted by Hostname, and it fetches each row's tags while rendering. A timer
 * started at initialization re-renders every 2.5 seconds and is disposed with the component, while
 * the refresh button reloads only the device list.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using static swaggerClient;

namespace nsreportserver.Components.Pages
{
    /// <summary>
    /// The int constraint means only an integer segment matches this page, so /showdevicesbygroup/7
    /// binds GroupID to 7, while a non-numeric segment does not reach this component.
    /// </summary>
    [Route("/showdevicesbygroup/{GroupID:int}")]
    public class Showdevicesbygroup : ComponentBase, IDisposable
    {

        /// <summary>
        /// Bound from the route segment. Each new value runs OnParametersSet again, which reloads
        /// the group and its devices for that id.
        /// </summary>
        [Parameter]
        public int GroupID { get; set; }

        /// <summary>
        /// Replaced on every OnParametersSet. GetTagsFromDeviceByDeviceID and RefreshDevicesByGroup
        /// both use it, so they depend on OnParametersSet having run first. The Blazor lifecycle
        /// runs it before the first render, and the refresh button only exists after that render.
        /// </summary>
        public swaggerClient? _client;

        /// <summary>
        /// The group record for GroupID. While this is null, BuildRenderTree returns without
        /// output, so a null result from the fetch leaves the page blank.
        /// </summary>
        public DeviceGroupData? SelectedDeviceGroup;

        /// <summary>
        /// The group's devices, filled by OnParametersSet and RefreshDevicesByGroup. When null, the
        /// header and the table headings still render, but the body has no rows.
        /// </summary>
        public ICollection<Device>? Devices;

        /// <summary>
        /// Supplies the "nsreportapiurl" section that OnParametersSet uses as the API base address.
        /// </summary>
        [Inject]
        private IConfiguration? _config { get; set; }

        /// <summary>
        /// Periodic re-render timer, created in OnInitializedAsync and disposed in Dispose.
        /// </summary>
        public System.Threading.Timer? Timer;
        /// <summary>
        /// Runs once per component instance, before the first OnParametersSet. It starts a timer
        /// with a 2500 ms first delay and a 2500 ms period, so the page re-renders about every 2.5
        /// seconds. The returned base task is what the framework awaits.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            base.OnInitialized();
            Timer = new System.Threading.Timer(async (object? _) =>
            {
                // Timer callbacks run on a thread-pool thread, and StateHasChanged must run on the
                // renderer's dispatcher, so InvokeAsync marshals the call there. Each tick re-runs
                // BuildRenderTree with the current fields, and that re-issues the per-row tag
                // requests. The device list itself is not reloaded by a tick.
                await InvokeAsync(StateHasChanged);
            }, null, 2500, 2500);
            return base.OnInitializedAsync();
        }


        /// <summary>
        /// Synchronous lifecycle hook that blocks on both API calls, so the first render only
        /// happens once the group and its devices have arrived or a call has thrown. It runs again
        /// each time GroupID changes, which swaps in a fresh client and fresh data for the new id.
        /// </summary>
        protected override void OnParametersSet()
        {
            // Reads the configured API base address as a string, which is handed straight to the
            // swaggerClient constructor.
            string? nsreportapiurl = _config.GetSection("nsreportapiurl").Get<string>();

            // Create New HttpClient & swaggerClient
            HttpClient httpclient = new();
            // A new HttpClient and client pair is created per parameter set, and later calls in
            // this component go through this latest instance.
            _client = new swaggerClient(nsreportapiurl, httpclient);

            // Starts the request for the group record. Wait blocks until it completes, and if the
            // request faults, Wait throws an AggregateException that escapes OnParametersSet.
            var deviceGroupDataTask = _client.GetDeviceGroupByIdAsync(GroupID);
            deviceGroupDataTask.Wait();
            // Stores the group before the device list is fetched, so BuildRenderTree's null check
            // on SelectedDeviceGroup is passed once this line runs.
            SelectedDeviceGroup = deviceGroupDataTask.Result;

            // Fetches the devices for the same GroupID. Reading Result blocks the same way Wait
            // does.
            var DevicesTask = _client.GetDevicesByDeviceGroupIdAsync(GroupID);
            Devices = DevicesTask.Result;

            // Writes the loaded group id to the console on every parameter set.
            Console.WriteLine("showdevicesbygroup " + GroupID.ToString());
            // Calls the base hook last, after the fields are populated.
            base.OnParametersSet();

        }

        /// <summary>
        /// Blocks on a request for the tags assigned to one device and returns them.
        /// BuildRenderTree calls it once per rendered row, so a render of N rows makes up to N
        /// requests, repeated on every timer tick and refresh. A null result makes the caller omit
        /// the Tags cell.
        /// </summary>
        public ICollection<TagData>? GetTagsFromDeviceByDeviceID(string DeviceID)
        {
            // The empty list is replaced by the API result on the next lines. When the call
            // returns null, the method returns null rather than this list.
            ICollection<TagData> Tags = new List<TagData>();

            var tagsTask = _client.GetAllTagsAssignedToDeviceIDAsync(DeviceID);
            Tags = tagsTask.Result;
            
            return Tags;


        }


        /// <summary>
        /// Click handler for the header button. It reloads only Devices through the existing
        /// _client and keeps SelectedDeviceGroup, so the header text stays as loaded for the
        /// current GroupID.
        /// </summary>
        private void RefreshDevicesByGroup()
        {
            var DevicesTask = _client.GetDevicesByDeviceGroupIdAsync(GroupID);
            Devices = DevicesTask.Result;
            // Queues a render so the new device list is drawn with the updated rows.
            StateHasChanged();
        }


        /// <summary>
        /// Hand-written render tree. Every builder call carries a literal sequence number that
        /// Blazor's diff uses to match frames between renders, so each call site keeps its own
        /// fixed number. Any new call needs an unused number. Branches that write the same kind of
        /// cell use different numbers, so switching branch replaces the cell instead of patching
        /// it. Each OpenElement must be paired with a CloseElement in the same order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing is rendered, not even the table, until the group record has loaded.
            if (SelectedDeviceGroup == null)
            {
                return;
            }

            // Inline style shared by the header panel and the table panel.
            const string panelStyle = "padding:10px;,10px; margin:5px; border-radius:5px; background-color: #fff;";
            // Whitespace-only markup placed between some cells. It adds text nodes but no visible
            // content.
            const string cellGap = "\r\n                                ";

            // Header with group description and refresh button
            builder.OpenElement(0, "div");
            // Outer header panel. The three CloseElement calls after the button close, in order,
            // the button, the right-hand column and this panel.
            builder.AddAttribute(1, "class", "row shadow");
            builder.AddAttribute(2, "style", panelStyle);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "col d-flex justify-content-start");
            builder.OpenElement(5, "h3");
            builder.AddAttribute(6, "class", "m-0");
            // The group's description is the page heading.
            builder.AddContent(7, SelectedDeviceGroup.DeviceGroupDescription);
            builder.CloseElement();
            builder.CloseElement();
            // Whitespace between the two header columns.
            builder.AddMarkupContent(8, "\r\n        ");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "col d-flex justify-content-end");
            builder.OpenElement(11, "button");
            builder.AddAttribute(12, "class", "btn");
            // Wraps RefreshDevicesByGroup with this component as the receiver. After the click is
            // handled, the component re-renders.
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RefreshDevicesByGroup));
            // Icon-only button content. The button has no text label.
            builder.AddMarkupContent(14, "<span class=\"fa fa-refresh\"></span>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Device table
            builder.OpenElement(15, "div");
            // Table panel. Its four nested opens (this div, the responsive wrapper, the table and
            // tbody) are closed together at the end of the method.
            builder.AddAttribute(16, "class", "row shadow");
            builder.AddAttribute(17, "style", panelStyle);
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "table-responsive");
            builder.OpenElement(20, "table");
            builder.AddAttribute(21, "class", "table table-hover");
            // Static heading row with 13 columns. Each device row writes 13 cells in this same
            // order to stay aligned, including an always-empty Location cell.
            builder.AddMarkupContent(22, "<thead><tr><th>Hostname</th>\r\n                        <th>IP Address</th>\r\n                        <th>Description</th>\r\n                        <th>Location</th>\r\n                        <th>Device Type</th>\r\n                        <th class=\"text-center\">Availability Today</th>\r\n                        <th class=\"text-center\">Availability Yesterday</th>\r\n                        <th class=\"text-center\">Monitors Ok</th>\r\n                        <th class=\"text-center\">Monitors Down</th>\r\n                        <th class=\"text-center\">Monitors Severity Exceeded</th>\r\n                        <th class=\"text-center\">Status</th>\r\n                        <th>Uptime</th>\r\n                        <th>Tags</th></tr></thead>\r\n\r\n                ");
            builder.OpenElement(23, "tbody");

            // Rows are written in four passes, filtered by Status 1, 0, 2 and 3, so a device whose
            // Status is none of these appears in no row. Each pass sorts by Hostname before
            // filtering, which gives the same order as filtering first.
            if (Devices != null)
            {
                // Devices that are up
                foreach (Device device in Devices.OrderBy(d => d.Hostname).Where(d => d.Status == 1))
                {
                    // Row for a device with Status 1, marked by a green square before its
                    // hostname.
                    builder.OpenElement(24, "tr");
                    builder.OpenElement(25, "td");
                    builder.AddMarkupContent(26, "<span class=\"bi-square-fill\" style=\"color:green;\"></span> ");
                    builder.AddContent(27, device.Hostname);
                    builder.CloseElement();
                    builder.AddMarkupContent(28, cellGap);
                    builder.OpenElement(29, "td");
                    // The device's Ipaddress value goes through AppFunctions.INET_NTOA, and the
                    // returned value is shown as the IP Address cell.
                    builder.AddContent(30, AppFunctions.INET_NTOA(device.Ipaddress));
                    builder.CloseElement();
                    builder.AddMarkupContent(31, cellGap);
                    builder.OpenElement(32, "td");
                    builder.AddContent(33, device.Description);
                    builder.CloseElement();
                    // Empty Location cell, wrapped in whitespace, keeps the Device Type cell in
                    // its heading column.
                    builder.AddMarkupContent(34, cellGap + "<td></td>" + cellGap);
                    builder.OpenElement(35, "td");
                    // The Devicetype value is shown through AppFunctions.DeviceTypeToString.
                    builder.AddContent(36, AppFunctions.DeviceTypeToString(device.Devicetype));
                    builder.CloseElement();

                    // Colour bands for a device that is up: 100 or more is green, under 80 is red,
                    // and anything from 80 up to under 100 is amber. For example, 85 gives
                    // table-warning and 79 gives table-danger.
                    if (device.AvailabilityToday >= 100)
                    {
                        builder.OpenElement(43, "td");
                        builder.AddAttribute(44, "class", "text-center table-success");
                        // The cast picks the object overload of AddContent, which renders the
                        // value's string form.
                        builder.AddContent(45, (object)device.AvailabilityToday);
                        builder.CloseElement();
                    }
                    else if (device.AvailabilityToday < 80)
                    {
                        builder.OpenElement(37, "td");
                        builder.AddAttribute(38, "class", "text-center table-danger");
                        builder.AddContent(39, (object)device.AvailabilityToday);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(40, "td");
                        builder.AddAttribute(41, "class", "text-center table-warning");
                        builder.AddContent(42, (object)device.AvailabilityToday);
                        builder.CloseElement();
                    }

                    // Same three bands as today's availability: 100 or more green, under 80 red,
                    // otherwise amber.
                    if (device.AvailabilityYesterday >= 100)
                    {
                        builder.OpenElement(52, "td");
                        builder.AddAttribute(53, "class", "text-center table-success");
                        builder.AddContent(54, (object)device.AvailabilityYesterday);
                        builder.CloseElement();
                    }
                    else if (device.AvailabilityYesterday < 80)
                    {
                        builder.OpenElement(46, "td");
                        builder.AddAttribute(47, "class", "text-center table-danger");
                        builder.AddContent(48, (object)device.AvailabilityYesterday);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(49, "td");
                        builder.AddAttribute(50, "class", "text-center table-warning");
                        builder.AddContent(51, (object)device.AvailabilityYesterday);
                        builder.CloseElement();
                    }

                    // The Monitors Ok count is always shown in green, whatever its value.
                    builder.OpenElement(55, "td");
                    builder.AddAttribute(56, "class", "text-center table-success");
                    builder.AddContent(57, (object)device.MonitorsOk);
                    builder.CloseElement();

                    // Only exactly 0 down monitors is green. Any other count, such as 2, is red.
                    if (device.MonitorsDown == 0)
                    {
                        builder.OpenElement(58, "td");
                        builder.AddAttribute(59, "class", "text-center table-success");
                        builder.AddContent(60, (object)device.MonitorsDown);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(61, "td");
                        builder.AddAttribute(62, "class", "text-center table-danger");
                        builder.AddContent(63, (object)device.MonitorsDown);
                        builder.CloseElement();
                    }

                    // Any positive count is amber. Zero, or anything not above zero, is green.
                    if (device.MonitorsSeverityExceeded > 0)
                    {
                        builder.OpenElement(64, "td");
                        builder.AddAttribute(65, "class", "text-center table-warning");
                        builder.AddContent(66, (object)device.MonitorsSeverityExceeded);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(67, "td");
                        builder.AddAttribute(68, "class", "text-center table-success");
                        builder.AddContent(69, (object)device.MonitorsSeverityExceeded);
                        builder.CloseElement();
                    }

                    // The Status cell is chosen from four fixed markups. Within this pass Status
                    // is 1, so the plain green "Up" cell is the one written.
                    switch (device.Status)
                    {
                        case 0:
                            builder.AddMarkupContent(70, "<td class=\"text-center\"><span class=\"badge text-bg-danger\">Down</span></td>");
                            break;
                        case 1:
                            builder.AddMarkupContent(71, "<td class=\"text-center table-success\">Up</td>");
                            break;
                        case 2:
                            builder.AddMarkupContent(72, "<td class=\"text-center\"><span class=\"badge text-bg-info\">Maintenance</span></td>");
                            break;
                        case 3:
                            builder.AddMarkupContent(73, "<td class=\"text-center\"><span class=\"badge text-bg-secondary\">Not Managed</span></td>");
                            break;
                    }

                    builder.OpenElement(74, "td");
                    // The Systemuptime value is shown through
                    // AppFunctions.GetPrettyTimeFromSeconds.
                    builder.AddContent(75, AppFunctions.GetPrettyTimeFromSeconds(device.Systemuptime));
                    builder.CloseElement();

                    // The tag request runs inside the render, and here DeviceID is passed as-is
                    // without an empty check.
                    ICollection<TagData>? tags = GetTagsFromDeviceByDeviceID(device.DeviceID);
                    // A null tag result leaves out the Tags cell entirely, so this row then has
                    // one cell fewer than the heading.
                    if (tags != null)
                    {
                        builder.OpenElement(76, "td");
                        // With two or more tags, each badge is followed by a line break so the
                        // badges stack. With one tag, a single badge is written. With zero tags,
                        // the cell is empty. For example, 3 tags give three stacked badges.
                        if (tags.Count > 1)
                        {
                            foreach (TagData tag in tags)
                            {
                                builder.OpenElement(77, "span");
                                builder.AddAttribute(78, "class", "badge text-bg-secondary");
                                builder.AddAttribute(79, "style", "margin-right:5px;");
                                builder.AddContent(80, tag.TagName);
                                builder.CloseElement();
                                builder.AddMarkupContent(81, "<br>");
                            }
                        }
                        else
                        {
                            foreach (TagData tag in tags)
                            {
                                builder.OpenElement(82, "span");
                                builder.AddAttribute(83, "class", "badge text-bg-secondary");
                                builder.AddAttribute(84, "style", "margin-right:5px;");
                                builder.AddContent(85, tag.TagName);
                                builder.CloseElement();
                            }
                        }
                        // Closes the Tags cell.
                        builder.CloseElement();
                    }
                    // Closes the row. It runs whether or not a Tags cell was written.
                    builder.CloseElement();
                }

                // Devices that are down
                foreach (Device device in Devices.OrderBy(d => d.Hostname).Where(d => d.Status == 0))
                {
                    // Row for a device with Status 0, marked by a red square.
                    builder.OpenElement(86, "tr");
                    builder.OpenElement(87, "td");
                    builder.AddMarkupContent(88, "<span class=\"bi-square-fill\" style=\"color:red;\"></span> ");
                    builder.AddContent(89, device.Hostname);
                    builder.CloseElement();
                    builder.AddMarkupContent(90, cellGap);
                    builder.OpenElement(91, "td");
                    builder.AddContent(92, AppFunctions.INET_NTOA(device.Ipaddress));
                    builder.CloseElement();
                    builder.AddMarkupContent(93, cellGap);
                    builder.OpenElement(94, "td");
                    builder.AddContent(95, device.Description);
                    builder.CloseElement();
                    builder.AddMarkupContent(96, cellGap + "<td></td>" + cellGap);
                    builder.OpenElement(97, "td");
                    builder.AddContent(98, AppFunctions.DeviceTypeToString(device.Devicetype));
                    builder.CloseElement();

                    // Bands for a device that is down: 100 or more is green, 50 up to under 100 is
                    // amber, exactly 0 is greyed with table-active, and the rest (above 0 and
                    // under 50, or negative) is red. For example, 60 gives amber, 0 gives grey and
                    // 30 gives red. The zero test can follow the 50 test because 0 never reaches
                    // it.
                    if (device.AvailabilityToday >= 100)
                    {
                        builder.OpenElement(108, "td");
                        builder.AddAttribute(109, "class", "text-center table-success");
                        builder.AddContent(110, (object)device.AvailabilityToday);
                        builder.CloseElement();
                    }
                    else if (device.AvailabilityToday >= 50)
                    {
                        builder.OpenElement(105, "td");
                        builder.AddAttribute(106, "class", "text-center table-warning");
                        builder.AddContent(107, (object)device.AvailabilityToday);
                        builder.CloseElement();
                    }
                    else if (device.AvailabilityToday == 0)
                    {
                        builder.OpenElement(99, "td");
                        builder.AddAttribute(100, "class", "text-center table-active");
                        builder.AddContent(101, (object)device.AvailabilityToday);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(102, "td");
                        builder.AddAttribute(103, "class", "text-center table-danger");
                        builder.AddContent(104, (object)device.AvailabilityToday);
                        builder.CloseElement();
                    }

                    // Yesterday's availability uses the same four bands as today's in this pass.
                    if (device.AvailabilityYesterday >= 100)
                    {
                        builder.OpenElement(120, "td");
                        builder.AddAttribute(121, "class", "text-center table-success");
                        builder.AddContent(122, (object)device.AvailabilityYesterday);
                        builder.CloseElement();
                    }
                    else if (device.AvailabilityYesterday >= 50)
                    {
                        builder.OpenElement(117, "td");
                        builder.AddAttribute(118, "class", "text-center table-warning");
                        builder.AddContent(119, (object)device.AvailabilityYesterday);
                        builder.CloseElement();
                    }
                    else if (device.AvailabilityYesterday == 0)
                    {
                        builder.OpenElement(111, "td");
                        builder.AddAttribute(112, "class", "text-center table-active");
                        builder.AddContent(113, (object)device.AvailabilityYesterday);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(114, "td");
                        builder.AddAttribute(115, "class", "text-center table-danger");
                        builder.AddContent(116, (object)device.AvailabilityYesterday);
                        builder.CloseElement();
                    }

                    // Monitors Ok is green regardless of value, as in the Up pass.
                    builder.OpenElement(123, "td");
                    builder.AddAttribute(124, "class", "text-center table-success");
                    builder.AddContent(125, (object)device.MonitorsOk);
                    builder.CloseElement();

                    // Zero down monitors is green, and any other count is red.
                    if (device.MonitorsDown == 0)
                    {
                        builder.OpenElement(126, "td");
                        builder.AddAttribute(127, "class", "text-center table-success");
                        builder.AddContent(128, (object)device.MonitorsDown);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(129, "td");
                        builder.AddAttribute(130, "class", "text-center table-danger");
                        builder.AddContent(131, (object)device.MonitorsDown);
                        builder.CloseElement();
                    }

                    // A positive severity count is amber, otherwise green.
                    if (device.MonitorsSeverityExceeded > 0)
                    {
                        builder.OpenElement(132, "td");
                        builder.AddAttribute(133, "class", "text-center table-warning");
                        builder.AddContent(134, (object)device.MonitorsSeverityExceeded);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(135, "td");
                        builder.AddAttribute(136, "class", "text-center table-success");
                        builder.AddContent(137, (object)device.MonitorsSeverityExceeded);
                        builder.CloseElement();
                    }

                    // Within this pass Status is 0, so the plain red "Down" cell is written.
                    switch (device.Status)
                    {
                        case 0:
                            builder.AddMarkupContent(138, "<td class=\"text-center table-danger\">Down</td>");
                            break;
                        case 1:
                            builder.AddMarkupContent(139, "<td class=\"text-center\"><span class=\"badge text-bg-success\">Up</span></td>");
                            break;
                        case 2:
                            builder.AddMarkupContent(140, "<td class=\"text-center\"><span class=\"badge text-bg-info\">Maintenance</span></td>");
                            break;
                        case 3:
                            builder.AddMarkupContent(141, "<td class=\"text-center\"><span class=\"badge text-bg-secondary\">Not Managed</span></td>");
                            break;
                    }

                    builder.OpenElement(142, "td");
                    // Uptime is shown through the same helper as the other passes.
                    builder.AddContent(143, AppFunctions.GetPrettyTimeFromSeconds(device.Systemuptime));
                    builder.CloseElement();

                    // Tags are fetched only for a non-null, non-empty DeviceID. Otherwise an empty
                    // cell keeps the column count.
                    if (!string.IsNullOrEmpty(device.DeviceID))
                    {
                        ICollection<TagData>? tags = GetTagsFromDeviceByDeviceID(device.DeviceID);
                        if (tags != null)
                        {
                            builder.OpenElement(144, "td");
                            // In this pass, tags are shown inline without line breaks, whatever
                            // their count.
                            foreach (TagData tag in tags)
                            {
                                builder.OpenElement(145, "span");
                                builder.AddAttribute(146, "class", "badge text-bg-secondary");
                                builder.AddAttribute(147, "style", "margin-right:5px;");
                                builder.AddContent(148, tag.TagName);
                                builder.CloseElement();
                            }
                            builder.CloseElement();
                        }
                    }
                    else
                    {
                        // Empty Tags cell for a device without an id.
                        builder.AddMarkupContent(149, "<td></td>");
                    }
                    // Closes the down device's row.
                    builder.CloseElement();
                }

                // Devices in maintenance
                foreach (Device device in Devices.OrderBy(d => d.Hostname).Where(d => d.Status == 2))
                {
                    // Row for a device with Status 2, marked by a medium blue square. Its metric
                    // cells are only centred, with no colour band.
                    builder.OpenElement(150, "tr");
                    builder.OpenElement(151, "td");
                    builder.AddMarkupContent(152, "<span class=\"bi-square-fill\" style=\"color:mediumblue;\"></span> ");
                    builder.AddContent(153, device.Hostname);
                    builder.CloseElement();
                    builder.AddMarkupContent(154, cellGap);
                    builder.OpenElement(155, "td");
                    builder.AddContent(156, AppFunctions.INET_NTOA(device.Ipaddress));
                    builder.CloseElement();
                    builder.AddMarkupContent(157, cellGap);
                    builder.OpenElement(158, "td");
                    builder.AddContent(159, device.Description);
                    builder.CloseElement();
                    builder.AddMarkupContent(160, cellGap + "<td></td>" + cellGap);
                    builder.OpenElement(161, "td");
                    builder.AddContent(162, AppFunctions.DeviceTypeToString(device.Devicetype));
                    builder.CloseElement();
                    builder.AddMarkupContent(163, cellGap);
                    builder.OpenElement(164, "td");
                    builder.AddAttribute(165, "class", "text-center");
                    // Availability and monitor counts are shown unbanded for devices in
                    // maintenance, with whitespace markup between cells.
                    builder.AddContent(166, (object)device.AvailabilityToday);
                    builder.CloseElement();
                    builder.AddMarkupContent(167, cellGap);
                    builder.OpenElement(168, "td");
                    builder.AddAttribute(169, "class", "text-center");
                    builder.AddContent(170, (object)device.AvailabilityYesterday);
                    builder.CloseElement();
                    builder.AddMarkupContent(171, cellGap);
                    builder.OpenElement(172, "td");
                    builder.AddAttribute(173, "class", "text-center");
                    builder.AddContent(174, (object)device.MonitorsOk);
                    builder.CloseElement();
                    builder.AddMarkupContent(175, cellGap);
                    builder.OpenElement(176, "td");
                    builder.AddAttribute(177, "class", "text-center");
                    builder.AddContent(178, (object)device.MonitorsDown);
                    builder.CloseElement();
                    builder.AddMarkupContent(179, cellGap);
                    builder.OpenElement(180, "td");
                    builder.AddAttribute(181, "class", "text-center");
                    builder.AddContent(182, (object)device.MonitorsSeverityExceeded);
                    builder.CloseElement();

                    // Within this pass Status is 2, so the blue "Maintenance" badge is written.
                    switch (device.Status)
                    {
                        case 0:
                            builder.AddMarkupContent(183, "<td class=\"text-center\"><span class=\"badge text-bg-danger\">Down</span></td>");
                            break;
                        case 1:
                            builder.AddMarkupContent(184, "<td class=\"text-center\"><span class=\"badge text-bg-success\">Up</span></td>");
                            break;
                        case 2:
                            builder.AddMarkupContent(185, "<td class=\"text-center\"><span class=\"badge text-bg-info\">Maintenance</span></td>");
                            break;
                        case 3:
                            builder.AddMarkupContent(186, "<td class=\"text-center\"><span class=\"badge text-bg-secondary\">Not Managed</span></td>");
                            break;
                    }

                    builder.OpenElement(187, "td");
                    // Uptime is shown through the shared helper.
                    builder.AddContent(188, AppFunctions.GetPrettyTimeFromSeconds(device.Systemuptime));
                    builder.CloseElement();

                    // Null and empty ids are separate branches that each write an empty cell with
                    // its own sequence number. Together they behave like the IsNullOrEmpty check
                    // used in the other passes.
                    if (device.DeviceID == null)
                    {
                        builder.AddMarkupContent(195, "<td></td>");
                    }
                    else if (device.DeviceID.Length == 0)
                    {
                        builder.AddMarkupContent(194, "<td></td>");
                    }
                    else
                    {
                        // Only a non-empty id reaches the tag request. Tags are then shown inline
                        // without breaks.
                        ICollection<TagData>? tags = GetTagsFromDeviceByDeviceID(device.DeviceID);
                        if (tags != null)
                        {
                            builder.OpenElement(189, "td");
                            foreach (TagData tag in tags)
                            {
                                builder.OpenElement(190, "span");
                                builder.AddAttribute(191, "class", "badge text-bg-secondary");
                                builder.AddAttribute(192, "style", "margin-right:5px;");
                                builder.AddContent(193, tag.TagName);
                                builder.CloseElement();
                            }
                            // Closes the Tags cell.
                            builder.CloseElement();
                        }
                    }
                    // Closes the maintenance row.
                    builder.CloseElement();
                }

                // Devices that are not managed
                foreach (Device device in Devices.OrderBy(d => d.Hostname).Where(d => d.Status == 3))
                {
                    // Row for a device with Status 3, marked by a grey square. Every metric cell
                    // is greyed with table-active, whatever its value.
                    builder.OpenElement(196, "tr");
                    builder.OpenElement(197, "td");
                    builder.AddMarkupContent(198, "<span class=\"bi-square-fill\" style=\"color:grey;\"></span> ");
                    builder.AddContent(199, device.Hostname);
                    builder.CloseElement();
                    builder.AddMarkupContent(200, cellGap);
                    builder.OpenElement(201, "td");
                    builder.AddContent(202, AppFunctions.INET_NTOA(device.Ipaddress));
                    builder.CloseElement();
                    builder.AddMarkupContent(203, cellGap);
                    builder.OpenElement(204, "td");
                    builder.AddContent(205, device.Description);
                    builder.CloseElement();
                    builder.AddMarkupContent(206, cellGap + "<td></td>" + cellGap);
                    builder.OpenElement(207, "td");
                    builder.AddContent(208, AppFunctions.DeviceTypeToString(device.Devicetype));
                    builder.CloseElement();
                    builder.AddMarkupContent(209, cellGap);
                    builder.OpenElement(210, "td");
                    builder.AddAttribute(211, "class", "text-center table-active");
                    // Today's availability, greyed like the other metric cells in this pass.
                    builder.AddContent(212, (object)device.AvailabilityToday);
                    builder.CloseElement();
                    builder.AddMarkupContent(213, cellGap);
                    builder.OpenElement(214, "td");
                    builder.AddAttribute(215, "class", "text-center table-active");
                    builder.AddContent(216, (object)device.AvailabilityYesterday);
                    builder.CloseElement();
                    builder.AddMarkupContent(217, cellGap);
                    builder.OpenElement(218, "td");
                    builder.AddAttribute(219, "class", "text-center table-active");
                    builder.AddContent(220, (object)device.MonitorsOk);
                    builder.CloseElement();
                    builder.AddMarkupContent(221, cellGap);
                    builder.OpenElement(222, "td");
                    builder.AddAttribute(223, "class", "text-center table-active");
                    builder.AddContent(224, (object)device.MonitorsDown);
                    builder.CloseElement();
                    builder.AddMarkupContent(225, cellGap);
                    builder.OpenElement(226, "td");
                    builder.AddAttribute(227, "class", "text-center table-active");
                    builder.AddContent(228, (object)device.MonitorsSeverityExceeded);
                    builder.CloseElement();

                    // Within this pass Status is 3, so the greyed "Not Managed" cell is written.
                    switch (device.Status)
                    {
                        case 0:
                            builder.AddMarkupContent(229, "<td class=\"text-center table-danger\">Down</td>");
                            break;
                        case 1:
                            builder.AddMarkupContent(230, "<td class=\"text-center table-success\">Up</td>");
                            break;
                        case 2:
                            builder.AddMarkupContent(231, "<td class=\"text-center\"><span class=\"badge text-bg-info\">Maintenance</span></td>");
                            break;
                        case 3:
                            builder.AddMarkupContent(232, "<td class=\"text-center table-active\">Not Managed</td>");
                            break;
                    }

                    builder.OpenElement(233, "td");
                    // Uptime is shown through the shared helper.
                    builder.AddContent(234, AppFunctions.GetPrettyTimeFromSeconds(device.Systemuptime));
                    builder.CloseElement();

                    // Tag handling matches the Up pass (stacked badges when there are two or more
                    // tags), but only after a non-null, non-empty id check.
                    if (!string.IsNullOrEmpty(device.DeviceID))
                    {
                        ICollection<TagData>? tags = GetTagsFromDeviceByDeviceID(device.DeviceID);
                        if (tags != null)
                        {
                            builder.OpenElement(235, "td");
                            // Two or more tags are stacked with line breaks. Zero or one tag is
                            // written without a break.
                            if (tags.Count > 1)
                            {
                                foreach (TagData tag in tags)
                                {
                                    builder.OpenElement(236, "span");
                                    builder.AddAttribute(237, "class", "badge text-bg-secondary");
                                    builder.AddAttribute(238, "style", "margin-right:5px;");
                                    builder.AddContent(239, tag.TagName);
                                    builder.CloseElement();
                                    builder.AddMarkupContent(240, "<br>");
                                }
                            }
                            else
                            {
                                foreach (TagData tag in tags)
                                {
                                    builder.OpenElement(241, "span");
                                    builder.AddAttribute(242, "class", "badge text-bg-secondary");
                                    builder.AddAttribute(243, "style", "margin-right:5px;");
                                    builder.AddContent(244, tag.TagName);
                                    builder.CloseElement();
                                }
                            }
                            builder.CloseElement();
                        }
                    }
                    else
                    {
                        // Empty Tags cell when the device has no id.
                        builder.AddMarkupContent(245, "<td></td>");
                    }
                    // Closes the not-managed row.
                    builder.CloseElement();
                }
            }

            // These four calls close tbody, the table, the responsive wrapper and the table panel,
            // in that order, matching the opens at the start of the table section.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Stops the re-render timer when the page goes away.
        /// </summary>
        public void Dispose()
        {
            // The null-conditional covers disposal before OnInitializedAsync has created the
            // timer.
            Timer?.Dispose();
        }
    }
}
