/*
 * Shows a page that lists monitor configurations of one chosen type in a table. On initialization
 * the component reads the API base URL from configuration and builds the client that later
 * requests use. Picking an entry in the dropdown calls OnSelected, which fetches the monitors of
 * that type and replaces the stored list. The next render then builds the table from that list.
 * The list starts empty, so until a type is picked the table shows only its header row.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using System.Linq;

namespace nsreportserver.Components.Pages
{
   
    /// <summary>
    /// Makes the component routable, so the page is reached at /monitoroverview.
    /// </summary>
    [Route("/monitoroverview")]
    public class MonitorOverview : ComponentBase
    {
        /// <summary>
        /// Assigned in OnInitializedAsync. OnSelected uses it without a null check, so
        /// initialization must finish before any selection is handled.
        /// </summary>
        public swaggerClient _client;
        /// <summary>
        /// Holds the last type picked in the dropdown. It is only written, by OnSelected, and feeds
        /// the request that follows.
        /// </summary>
        private MonitorType SelectedMonitorType;
        /// <summary>
        /// Starts as an empty list rather than null, so the first render goes through the
        /// empty-table path. OnSelected replaces the whole collection instead of changing it in
        /// place.
        /// </summary>
        private ICollection<MonitorConfiguration> MonitorConfigurations = new List<MonitorConfiguration>();

        /// <summary>
        /// Dropdown entries in display order, pairing each type with its label. SeparatorBefore is
        /// true for exactly four entries (HTTPMon, VMHostHardwareHealthStatusMon, HWHMemMon and
        /// RedfishChassisHealthStatusMon), so BuildDropdownItems draws a rule above each and splits
        /// the menu into five groups.
        /// </summary>
        private static readonly (MonitorType Type, string Text, bool SeparatorBefore)[] MonitorTypeItems =
        {
            (MonitorType.CPU, "CPU Monitor", false),
            (MonitorType.Memory, "Memory Monitor", false),
            (MonitorType.VirtualMemory, "Virtual Memory Monitor", false),
            (MonitorType.Storage, "Storage Monitor", false),
            (MonitorType.Process, "Process Monitor", false),
            (MonitorType.ServiceMonitor, "Service Monitor", false),
            (MonitorType.GlobalServiceMonitor, "Service Monitor (Install/Uninstall)", false),
            (MonitorType.FileExistMon, "File Exit Monitor", false),
            (MonitorType.FileCountMon, "File Count Monitor", false),
            (MonitorType.FileLastModified, "File Last Modified Monitor", false),
            (MonitorType.DHCPScopeMon, "DHCP Scope Monitor", false),
            (MonitorType.DHCPFailoverStatusMon, "DHCP Failover Status Monitor", false),
            (MonitorType.Custom, "Custom Monitor", false),
            (MonitorType.CustomCommandLine, "Custom Commandline Monitor", false),
            (MonitorType.HTTPMon, "HTTP Monitor", true),
            (MonitorType.HTTPSMon, "HTTPS Monitor", false),
            (MonitorType.HTTPJSONMon, "HTTP/HTTPS JSON Monitor", false),
            (MonitorType.HTTPSCertMon, "HTTPS Certificate Monitor", false),
            (MonitorType.TCPMon, "TCP Connection Monitor", false),
            (MonitorType.ICMPMon, "ICMP Monitor", false),
            (MonitorType.LDAPMon, "LDAP Monitor", false),
            (MonitorType.LDAPSCertMon, "LDAPS Cert Monitor", false),
            (MonitorType.FTPMon, "FTP Monitor", false),
            (MonitorType.VMHostHardwareHealthStatusMon, "VMware Host Hardware Health Status", true),
            (MonitorType.HWHMemMon, "Hardware Health Memory Monitor", true),
            (MonitorType.HWHDiskMon, "Hardware Health Disk Monitor", false),
            (MonitorType.HWHPSUMon, "Hardware Health Power Supply Monitor", false),
            (MonitorType.HWHFanMon, "Hardware Health Fan Monitor", false),
            (MonitorType.HWHTempMon, "Hardware Health Temperature Monitor", false),
            (MonitorType.HWHVoltageMon, "Hardware Health Voltage Monitor", false),
            (MonitorType.RedfishChassisHealthStatusMon, "Redfish Chassis Health Status", true),
            (MonitorType.RedfishChassisHealthRollupStatusMon, "Redfish Chassis Health Rollup Status", false),
            (MonitorType.RedfishChassisPowerStateMon, "Redfish Chassis Power State", false),
            (MonitorType.RedfishSystemHealthStatusMon, "Redfish Computer System Health Status", false),
            (MonitorType.RedfishSystemHealthRollupStatusMon, "Redfish Computer System Health Rollup Status", false),
            (MonitorType.RedfishFanHealthStateMon, "Redfish Thermal Fan Health Status", false),
            (MonitorType.RedfishThermalSubsystemFanHealthStatusMon, "Redfish Thermal Subsystem Fan Health Status", false),
            (MonitorType.RedfishChassisPowerSupplyHealthStatusMon, "Redfish Power Supply Health Status", false),
            (MonitorType.RedfishChassisPowerSubsystemPowerSupplyHealthStatusMon, "Redfish Subsystem Power Supply Health Status", false),
            (MonitorType.RedfishPowerDistributionPDUPowerSensorReading, "Redfish PDU Sensor Reading", false),
            (MonitorType.RedfishTempHealthStatusMon, "Redfish Thermal Temp Health Status", false),
            (MonitorType.RedfishThermalSubsystemTempHealthStatusMon, "Redfish Thermal Subsystem Temp Health Status", false),
            (MonitorType.RedfishSystemMemoryHealthStatusMon, "Redfish Computer System Memory Health Status", false),
            (MonitorType.RedfishSystemMemoryHealthRollupStatusMon, "Redfish Computer System Memory Health Rollup Status", false),
            (MonitorType.RedfishSystemMemoryInstanceHealthStatusMon, "Redfish Computer System Memory Instance Health Status", false),
            (MonitorType.RedfishSystemSimpleStorageHealthStatusMon, "Redfish Computer System Storage Health Status", false),
            (MonitorType.RedfishSystemSimpleStorageHealthRollupStatusMon, "Redfish Computer System Storage Health Rollup Status", false),
            (MonitorType.RedfishSystemStorageDriveHealthStatusMon, "Redfish Computer System Storage Drive Health Status", false),
        };

        /// <summary>
        /// Supplied by Blazor's dependency injection before OnInitializedAsync runs, which is why
        /// that method can read it directly.
        /// </summary>
        [Inject]
        private IConfiguration _config { get; set; }
        /// <summary>
        /// Completes synchronously: it only builds the client and then returns the base task, so no
        /// awaiting is needed.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            // Reads the "nsreportapiurl" value from configuration as the base address handed to
            // the generated client.
            var api_client_url = _config.GetSection("nsreportapiurl").Get<string>();

            var httpClient = new HttpClient();

            _client = new swaggerClient(api_client_url, httpClient);
            return base.OnInitializedAsync();
        }
        /// <summary>
        /// Runs as the dropdown's EventCallback. Because the callback is created with this
        /// component as receiver, Blazor re-renders the component after the returned task
        /// completes, and that render shows the new list.
        /// </summary>
        private async Task OnSelected(MonitorType selection)
        {
            // Writes the chosen type to standard output.
            Console.WriteLine(selection);
            SelectedMonitorType = selection;

            // The API method takes an array of types. A one-element list built from the current
            // selection is turned into that array, so each request asks for exactly one type.
            var selectedTypes = new List<MonitorType>();
            selectedTypes.Add(SelectedMonitorType);
            var monitorsTask = _client.GetAllMonitorsByMonitorTypeAsListAsync(selectedTypes.ToArray());
            // Awaited, so the renderer's thread is free while the call runs. A failed request goes
            // on to the renderer's error handling, and the list is replaced only after the call
            // returns.
            MonitorConfigurations = await monitorsTask;
        }

        /// <summary>
        /// Sequence numbers are fixed literals so the diffing can match frames between renders.
        /// Numbers repeated inside the row loop are allowed because each iteration produces the
        /// same frame structure.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<div class=\"row shadow\" style=\"padding:10px;,10px; margin:5px; border-radius:5px; background-color: #fff;\"><div class=\"col d-flex justify-content-start\"><h3>Monitor Overview</h3></div></div>");

            // Opens the toolbar card. Its row, column and flex wrappers are closed in reverse
            // order by the four CloseElement calls after the dropdown.
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "row shadow");
            builder.AddAttribute(3, "style", "padding:10px; margin:5px; border-radius:5px; background-color: #fff;");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "d-flex flex-row");
            builder.AddMarkupContent(8, "<div class=\"d-flex align-items-center\"><div style=\"height:20px; text-align:center; line-height:20px;margin-right:5px;\"><nav aria-label=\"breadcrumb\"><ol class=\"breadcrumb align-items-center\"><li class=\"breadcrumb-item align-items-center\"><a href=\"#\">Home</a></li><li class=\"breadcrumb-item active\" aria-current=\"page\">Monitors</li></ol></nav></div></div>");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "d-flex");
            // The dropdown reports the picked MonitorType through OnSelected, shows "Show
            // Monitors" through InitialTip, and gets its entries from BuildDropdownItems.
            builder.OpenComponent<Dropdown<MonitorType>>(11);
            builder.AddComponentParameter(12, "OnSelected", EventCallback.Factory.Create<MonitorType>(this, OnSelected));
            builder.AddComponentParameter(13, "InitialTip", (RenderFragment)(tip => tip.AddContent(14, "Show Monitors")));
            builder.AddComponentParameter(15, "ChildContent", (RenderFragment)BuildDropdownItems);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Opens the table card. Six elements are opened from here down to tbody (row, col,
            // container, table-responsive, table and tbody), matched by the six CloseElement calls
            // at the end.
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "row shadow");
            builder.AddAttribute(32, "style", "padding:15px,10px; margin:5px; border-radius:5px; background-color: #fff; max-height:100%; overflow-y:scroll;");
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "col");
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "container");
            builder.AddAttribute(37, "style", "max-width:fit-content;");
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "table-responsive");
            builder.OpenElement(40, "table");
            builder.AddAttribute(41, "class", "table");
            builder.AddAttribute(42, "style", "min-width:max-content;border-collapse:separate;");
            builder.AddMarkupContent(43, "<thead><tr><th>Description</th><th>Active</th><th>Status</th><th>Threshold</th><th>Notification</th><th>Monitor Type</th><th>Monitor Agent</th><th>Device</th><th>Threshold Check Type</th><th>Threshold Value</th><th>Clear Threshold Value</th><th>Threshold String Value</th><th>Clear Threshold String Value</th><th>Tags</th><th>OID</th><th>WQL</th></tr></thead>");
            builder.OpenElement(44, "tbody");
            // When the list is null or empty, tbody is left empty while the header row still
            // renders.
            if (MonitorConfigurations != null && MonitorConfigurations.Count > 0)
            {
                // LINQ OrderBy is stable, so the second sort makes Device the primary key and
                // leaves Description as the tie-breaker. For example, (Device 3, "b"), (Device 5,
                // "a") and (Device 3, "a") first sort to a/5, a/3, b/3, then to a/3, b/3, a/5.
                foreach (var monitor in MonitorConfigurations.OrderBy(m => m.Description).OrderBy(m => m.Device))
                {
                    builder.OpenElement(50, "tr");
                    AddCell(builder, 51, monitor.Description);
                    // The Active column is one of two fixed markup badges, green "Enabled" or red
                    // "Disabled".
                    builder.AddMarkupContent(53, monitor.Active
                        ? "<td><span class=\"badge text-bg-success\">Enabled</span></td>"
                        : "<td><span class=\"badge text-bg-danger\">Disabled</span></td>");
                    builder.OpenElement(54, "td");
                    builder.OpenElement(55, "span");
                    // The status badge is red when ThresholdExceeded is true and green otherwise,
                    // with StatusText as its label.
                    builder.AddAttribute(56, "class", monitor.ThresholdExceeded ? "badge text-bg-danger" : "badge text-bg-success");
                    builder.AddContent(57, monitor.StatusText);
                    builder.CloseElement();
                    builder.CloseElement();
                    // The Threshold column is filled from ThresholdValue, the same property shown
                    // again in the Threshold Value column.
                    AddCell(builder, 58, monitor.ThresholdValue);
                    // The checks run in order. A missing or empty NotificationListID shows "Not
                    // set" whatever EnableNotification holds, and only when a list ID is present
                    // does the flag pick "Enabled" or "Disabled".
                    if (string.IsNullOrEmpty(monitor.NotificationListID))
                    {
                        builder.AddMarkupContent(60, "<td>Not set</td>");
                    }
                    else if (monitor.EnableNotification)
                    {
                        builder.AddMarkupContent(61, "<td>Enabled [0]</td>");
                    }
                    else
                    {
                        builder.AddMarkupContent(62, "<td>Disabled [0]</td>");
                    }
                    // AddCell uses two sequence numbers per call (the td and its content), so
                    // consecutive calls step by two.
                    AddCell(builder, 63, AppFunctions.MonitorTypeToString(monitor.MonType));
                    AddCell(builder, 65, monitor.MonAgentType);
                    // The Device value is passed through AppFunctions.INET_NTOA before display,
                    // not shown as stored.
                    AddCell(builder, 67, AppFunctions.INET_NTOA(monitor.Device));
                    AddCell(builder, 69, monitor.ThresholdCheckType);
                    AddCell(builder, 71, monitor.ThresholdValue);
                    AddCell(builder, 73, monitor.ClearThresholdValue);
                    AddCell(builder, 75, monitor.ThresholdStrValue);
                    AddCell(builder, 77, monitor.ClearThresholdStrValue);
                    AddCell(builder, 79, monitor.MonitorTag);
                    AddCell(builder, 81, monitor.Oid);
                    // The WQL cell holds the query text followed by an "Info" link. The link's
                    // title joins Oid, Wql and MonitorID with literal " <br> " separators.
                    builder.OpenElement(83, "td");
                    builder.AddContent(84, monitor.Wql);
                    builder.OpenElement(85, "a");
                    builder.AddAttribute(86, "class", "btn btn-primary btn-lg");
                    builder.AddAttribute(87, "href", "#");
                    builder.AddAttribute(88, "data-toggle", "tooltip");
                    builder.AddAttribute(89, "data-placement", "right");
                    builder.AddAttribute(90, "title", monitor.Oid + " <br> " + monitor.Wql + " <br> " + monitor.MonitorID.ToString());
                    builder.AddContent(91, "Info");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Static because it only reads the static item table. It is handed to the dropdown as its
        /// ChildContent fragment, with sequence numbers separate from the page's own.
        /// </summary>
        private static void BuildDropdownItems(RenderTreeBuilder builder)
        {
            foreach (var item in MonitorTypeItems)
            {
                if (item.SeparatorBefore)
                {
                    // Emitted before the item whose SeparatorBefore flag is set.
                    builder.AddMarkupContent(20, "<hr>");
                }
                // The item's label is copied into a local that the ChildContent lambda below
                // captures, so each list item renders its own label.
                var text = item.Text;
                builder.OpenComponent<DropdownListItem<MonitorType>>(21);
                builder.AddComponentParameter(22, "Item", item.Type);
                // The fragment ignores the MonitorType context it receives and always renders the
                // captured label.
                builder.AddComponentParameter(23, "ChildContent", (RenderFragment<MonitorType>)(context => content => content.AddContent(24, text)));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Renders one table cell with value as its content, and takes sequence and sequence + 1,
        /// so a caller must leave the next number free.
        /// </summary>
        private static void AddCell(RenderTreeBuilder builder, int sequence, object value)
        {
            builder.OpenElement(sequence, "td");
            builder.AddContent(sequence + 1, value);
            builder.CloseElement();
        }
    }
}
