using System.Runtime.CompilerServices;
using AngleSharp.Dom;
using Bunit;
using nsreportserver.Components.Pages;
using Xunit;

namespace nsreportserver.Tests
{
    public class MonitorPagesTests : IClassFixture<StandInFixture>
    {
        private readonly StandInFixture standIn;

        public MonitorPagesTests(StandInFixture standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// Single throws when no item or more than one has this exact text; the click runs
        /// synchronously through bUnit's renderer.
        /// </summary>
        internal static void Pick(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> page, string label)
        {
            page.FindAll("button.dropdown-item").Single(b => b.TextContent == label).Click();
        }

        /// <summary>
        /// The details table of ShowMonitor and DcimPDUView: each row's label and value.
        /// </summary>
        internal static Dictionary<string, string> Details(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> page)
        {
            // ToDictionary throws on a repeated label, and every row needs at least two cells.
            return page.FindAll("table.overflow-auto tr").ToDictionary(r => r.Children[0].TextContent, r => r.Children[1].TextContent);
        }

        private static string[] Column(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> page, int column)
        {
            // Takes the cell at the given index from each body row in page order; a shorter row
            // throws.
            return page.FindAll("tbody tr").Select(r => r.Children[column].TextContent.Trim()).ToArray();
        }

        [Fact]
        public void MonitorOverview_PickingATypeListsItsMonitorsByDeviceThenDescription()
        {
            using var context = standIn.NewContext();
            var page = context.Render<MonitorOverview>();
            // Nothing is listed until a type is picked.
            Assert.Empty(page.FindAll("tbody tr"));

            Pick(page, "Memory Monitor");

            page.WaitForAssertion(() => Assert.Equal(new[] { "z-mem", "a-mem", "b-mem" }, Column(page, 0)));
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.2", "10.0.0.2" }, Column(page, 7));
            Assert.Equal("Memory Monitor", page.Find("button.dropdown-toggle").TextContent);
            // Picking a type shows it on the toggle and closes the menu.
            Assert.DoesNotContain("show", page.Find(".dropdown-menu").ClassList);
        }

        [Fact]
        public void MonitorOverview_NotificationCellFollowsTheListThenTheFlag()
        {
            using var context = standIn.NewContext();
            var page = context.Render<MonitorOverview>();

            Pick(page, "Memory Monitor");

            // z-mem: no list, flag on; a-mem: list, flag off; b-mem: list, flag on.
            page.WaitForAssertion(() => Assert.Equal(new[] { "Not set", "Disabled [0]", "Enabled [0]" }, Column(page, 4)));
        }

        [Fact]
        public void ShowMonitor_ShowsDetailsChartsAndDataAndReloadsForYesterday()
        {
            using var context = standIn.NewContext();
            // Monitor 1 is b-mem on device up-b.
            var page = context.Render<ShowMonitor>(p => p.Add(x => x.MonitorId, 1));

            var details = Details(page);
            Assert.Equal("OK", details["Status"]);
            Assert.Equal("b-mem", details["Monitor Name"]);
            Assert.Equal("10", details["Current Value"]);
            Assert.Equal("fine", details["Current Text Value"]);
            Assert.Equal("up-b", details["Device"]);
            Assert.Equal(new[] { "Availability", "Packet Loss", "Response ms", "%" }, page.FindAll(".apexchart-series b").Select(b => b.TextContent));
            // The availability series must hold a point with value 75.
            Assert.Contains(page.FindAll(".apexchart-series ul")[0].Children, point => point.TextContent.EndsWith(", 75)"));
            // The data table holds one row per hour.
            Assert.Equal(24, page.FindAll(".overflow-hidden tbody tr").Count);

            Pick(page, "Yesterday");

            // Taken fresh here rather than from a shared field.
            var yesterday = DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd");
            var dates = page.FindAll(".overflow-hidden tbody tr").Select(r => r.Children[0].TextContent).ToList();
            Assert.Equal(24, dates.Count);
            Assert.All(dates, date => Assert.StartsWith(yesterday, date));
            var series = page.FindAll(".apexchart-series ul");
            Assert.Equal(24, series[0].Children.Length);
            // Every yesterday point sits on the hour, and availability stays at 75.
            Assert.All(series[0].Children, point => Assert.Matches(@"^\(" + yesterday + @" \d\d:00:00, 75\)$", point.TextContent));
            Assert.All(series[1].Children, point => Assert.EndsWith(", 25)", point.TextContent));
            Assert.All(series[2].Children, point => Assert.EndsWith(", 6)", point.TextContent));
            Assert.All(series[3].Children, point => Assert.StartsWith("(" + yesterday, point.TextContent));
        }

        [Fact]
        public void ShowMonitor_StatusBadgeIsGreenOnlyForOK()
        {
            using var context = standIn.NewContext();

            var ok = context.Render<ShowMonitor>(p => p.Add(x => x.MonitorId, 1));
            // Monitor 4 has a status other than OK.
            var warning = context.Render<ShowMonitor>(p => p.Add(x => x.MonitorId, 4));

            Assert.Equal("badge text-bg-success", ok.Find("table.overflow-auto span").ClassName);
            Assert.Equal("badge text-bg-danger", warning.Find("table.overflow-auto span").ClassName);
        }

        [Fact]
        public void Showdevicesbygroup_ListsUpDownMaintenanceAndNotManagedEachByHostname()
        {
            using var context = standIn.NewContext();

            var page = context.Render<Showdevicesbygroup>(p => p.Add(x => x.GroupID, 1));

            Assert.Equal("Blocks", page.Find("h3").TextContent);
            // Rows go by state, up, down, maintenance, not managed, and by hostname inside each
            // state.
            Assert.Equal(new[] { "up-a", "up-b", "down-a", "down-b", "down-c", "maint-a", "nm-a", "nm-b" }, Column(page, 0));
            Assert.Equal(new[] { "Up", "Up", "Down", "Down", "Down", "Maintenance", "Not Managed", "Not Managed" }, Column(page, 10));
            Assert.Equal("10.0.0.1", Column(page, 1)[0]);
            // Uptime is shown as days, hours and minutes.
            Assert.Equal("1d 1h 1m", Column(page, 11)[0]);
            Assert.Equal("Core", Column(page, 12)[0]);
            // Row 6 is nm-a, whose last cell shows two tags.
            Assert.Equal(new[] { "Legacy", "Floor 2" }, page.FindAll("tbody tr")[6].Children[12].QuerySelectorAll("span").Select(s => s.TextContent));
        }

        [Fact]
        public void Showdevicesbygroup_RefreshButtonReloadsTheDevices()
        {
            using var context = standIn.NewContext();
            var page = context.Render<Showdevicesbygroup>(p => p.Add(x => x.GroupID, 2));
            // This data is shared with the other tests of this class, so the added device is
            // removed in finally.
            var group = standIn.Data.Groups.Single(g => g.Id == 2);
            var added = new Device { DeviceID = "id-g2-b", Hostname = "g2-b", Ipaddress = 167772418, Status = 1 };
            group.Devices.Add(added);
            try
            {
                // The page has not been reloaded yet, so only the original device is listed.
                Assert.Equal(new[] { "g2-a" }, Column(page, 0));

                page.Find("button:has(.fa-refresh)").Click();

                // The click waits its turn behind a render of the page's timer.
                page.WaitForAssertion(() => Assert.Equal(new[] { "g2-a", "g2-b" }, Column(page, 0)));
            }
            finally
            {
                group.Devices.Remove(added);
            }
        }

        [Fact]
        public async Task ShowMonitorAndShowdevicesbygroup_LeavingThePageStopsItsTimer()
        {
            using var context = standIn.NewContext();
            // References are created in a separate method so that no local here keeps the pages
            // alive.
            var pages = RenderBoth(context);

            // Two collections around the finalizer wait reclaim objects that are freed only by
            // finalization.
            await context.DisposeComponentsAsync();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            // A page still alive would be held by something else, such as a running timer.
            Assert.All(pages, page => Assert.False(page.IsAlive));
        }

        /// <summary>
        /// Weak references to the two pages with a timer, so that only their timers can keep them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference[] RenderBoth(BunitContext context)
        {
            return new[]
            {
                new WeakReference(context.Render<ShowMonitor>(p => p.Add(x => x.MonitorId, 1)).Instance),
                new WeakReference(context.Render<Showdevicesbygroup>(p => p.Add(x => x.GroupID, 1)).Instance),
            };
        }

        [Fact]
        public void Showdevicesbygroup_AvailabilityBandsDifferForUpAndDownDevices()
        {
            using var context = standIn.NewContext();

            var page = context.Render<Showdevicesbygroup>(p => p.Add(x => x.GroupID, 1));

            // Rows follow the order tested above: 0 and 1 up, 2 to 4 down, 5 maintenance, 6 not
            // managed; text-center is removed so only the colour class is compared.
            string Band(int row, int column) => page.FindAll("tbody tr")[row].Children[column].ClassName.Replace("text-center", "").Trim();
            // Up: 100 and over green, under 80 red, between amber.
            Assert.Equal(new[] { "table-success", "table-warning" }, new[] { Band(0, 5), Band(0, 6) });
            Assert.Equal(new[] { "table-warning", "table-danger" }, new[] { Band(1, 5), Band(1, 6) });
            // Down: 100 and over green, 50 up to 100 amber, exactly 0 grey, anything else red.
            Assert.Equal(new[] { "table-success", "table-warning" }, new[] { Band(2, 5), Band(2, 6) });
            Assert.Equal(new[] { "table-danger", "table-active" }, new[] { Band(3, 5), Band(3, 6) });
            Assert.Equal(new[] { "table-danger", "table-warning" }, new[] { Band(4, 5), Band(4, 6) });
            // Maintenance rows are not coloured, not-managed rows greyed.
            Assert.Equal(new[] { "", "" }, new[] { Band(5, 5), Band(5, 6) });
            Assert.Equal(new[] { "table-active", "table-active" }, new[] { Band(6, 5), Band(6, 6) });
        }
    }
}
