using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using nsreportserver.Components.Pages;
using Xunit;

namespace nsreportserver.Tests
{
    /// <summary>
    /// Each test has its own stand-in, as the edit page changes the data. In testdata.json, dc-1
    /// holds pdu-1 (Redfish monitor 10: 1 kWh a day and 3 kWh more now; SNMP monitor 11: 2 kWh
    /// a day) and pdu-2 (Redfish monitor 12: 2 kWh now).
    /// </summary>
    public class DcimPagesTests : IAsyncLifetime
    {
        private readonly StandInFixture standIn = new StandInFixture();

        /// <summary>
        /// Read once per test run, so a run that crosses midnight can disagree with the pages.
        /// </summary>
        private static readonly DateTime Today = DateTime.Now.Date;

        /// <summary>
        /// First day of the month before Today's; in January AddMonths(-1) lands in the previous
        /// year's December.
        /// </summary>
        private static readonly DateTime LastMonth = new DateTime(Today.Year, Today.Month, 1).AddMonths(-1);

        /// <summary>
        /// The Last Month totals are one kWh per day, so this count is the expected Redfish figure
        /// and half the SNMP one.
        /// </summary>
        private static readonly int DaysLastMonth = DateTime.DaysInMonth(LastMonth.Year, LastMonth.Month);

        public Task InitializeAsync() => standIn.InitializeAsync();

        public Task DisposeAsync() => standIn.DisposeAsync();

        private static string[] Texts(IRenderedComponent<IComponent> page, string selector)
        {
            return page.FindAll(selector).Select(e => e.TextContent.Trim()).ToArray();
        }

        /// <summary>
        /// Range(1 - days, days) gives offsets up to 0; for days 7 that is -6 to 0, so six past
        /// midnights carry each and today carries today.
        /// </summary>
        private static string[] DailyPoints(int days, int each, int today)
        {
            return Enumerable.Range(1 - days, days).Select(d => $"({Today.AddDays(d):yyyy-MM-dd} 00:00:00, {(d == 0 ? today : each)})").ToArray();
        }

        [Fact]
        public void DcimOverview_ShowsACardPerDatacenterWithItsCountsAndLinks()
        {
            using var context = standIn.NewContext();

            var page = context.Render<DcimOverview>();

            Assert.Equal(new[] { "Hall 1", "Hall 2" }, Texts(page, "h2"));
            Assert.Equal(new[] { "First floor", "Second floor" }, Texts(page, "h4"));
            // Two badges per card in card order: dc-1 shows 2 and 2, dc-2 shows 1 and 1.
            Assert.Equal(new[] { "2", "2", "1", "1" }, Texts(page, ".badge"));
            Assert.Equal(new[]
            {
                "/dcimpduoverview/dc-1", "/dcimdatacenterreport/dc-1", "/dcimeditdatacenter/dc-1",
                "/dcimpduoverview/dc-2", "/dcimdatacenterreport/dc-2", "/dcimeditdatacenter/dc-2",
            }, page.FindAll(".btn-group a").Select(a => a.GetAttribute("href")));
        }

        [Fact]
        public void DcimOverview_TheAddButtonShowsTheNewDatacentersCardAfterTheOthers()
        {
            using var context = standIn.NewContext();
            var page = context.Render<DcimOverview>();

            page.Find("button[title='Add Datacenter']").Click();

            // WaitForAssertion is needed because the card appears only after the add call returns
            // and the page renders again.
            page.WaitForAssertion(() => Assert.Equal(new[] { "Hall 1", "Hall 2", "Datacenter Test" }, Texts(page, "h2")));
        }

        [Fact]
        public void DcimDatacenterReport_ShowsCountsAndTotalsAndChartsEachRangeInItsBuckets()
        {
            using var context = standIn.NewContext();
            var page = context.Render<DcimDatacenterReport>(p => p.Add(x => x.DatacenterId, "dc-1"));

            page.WaitForAssertion(() => Assert.Equal(new[] { "2", "2" }, Texts(page, ".badge")));
            // Today is 6 (monitor 10's 1 + 3 plus monitor 12's 2), yesterday 1, and last month one
            // per day.
            Assert.Equal(new[] { "6 KWatt", "1 KWatt", DaysLastMonth + " KWatt" }, Texts(page, "table.align-bottom td:last-child"));

            MonitorPagesTests.Pick(page, "Last 7 Days");
            page.WaitForAssertion(() => Assert.Equal("Power Consumption Last 7 Days", page.Find(".apexchart h5").TextContent));
            Assert.Equal(DailyPoints(7, 1, 6), Texts(page, ".apexchart li"));

            MonitorPagesTests.Pick(page, "Last Month");
            page.WaitForAssertion(() => Assert.Equal("Power Consumption Last Month", page.Find(".apexchart h5").TextContent));
            // Last Month collapses to one point dated the first of that month.
            Assert.Equal(new[] { $"({LastMonth:yyyy-MM-dd} 00:00:00, {DaysLastMonth})" }, Texts(page, ".apexchart li"));

            MonitorPagesTests.Pick(page, "Yesterday");
            page.WaitForAssertion(() => Assert.Equal("Power Consumption Yesterday", page.Find(".apexchart h5").TextContent));
            // Yesterday gives one point; its hour is not pinned, so the pattern accepts any
            // two-digit hour.
            Assert.Matches($@"^\({Today.AddDays(-1):yyyy-MM-dd} \d\d:00:00, 1\)$", Assert.Single(Texts(page, ".apexchart li")));
        }

        [Fact]
        public async Task DcimDatacenterReport_ARangeThatFailsToLoadLeavesTheNextRangeWorking()
        {
            using var context = standIn.NewContext();
            var page = context.Render<DcimDatacenterReport>(p => p.Add(x => x.DatacenterId, "dc-1"));
            page.WaitForAssertion(() => Assert.Equal(new[] { "2", "2" }, Texts(page, ".badge")));
            // Kept so the readings can be restored before the next range is picked.
            var readings = standIn.Data.Readings;

            standIn.Data.Readings = null;
            // ClickAsync is awaited, so the failed load has finished before the spinner is
            // checked.
            await page.FindAll("button.dropdown-item").Single(b => b.TextContent == "Last 7 Days").ClickAsync(new MouseEventArgs());
            // No spinner may be left behind by the failed range.
            Assert.Empty(page.FindAll(".spinner-border"));
            standIn.Data.Readings = readings;
            MonitorPagesTests.Pick(page, "Last 14 Days");

            page.WaitForAssertion(() => Assert.Equal("Power Consumption Last 14 Days", page.Find(".apexchart h5").TextContent));
        }

        [Fact]
        public void DcimDatacenterReport_TheSNMPSettingReportsTheSNMPMonitors()
        {
            // The SNMP setting counts only monitor 11: 2 kWh for each day, including today.
            using var context = standIn.NewContext("SNMP");
            var page = context.Render<DcimDatacenterReport>(p => p.Add(x => x.DatacenterId, "dc-1"));

            // 2 today, 2 yesterday and 2 per day for last month.
            page.WaitForAssertion(() => Assert.Equal(new[] { "2 KWatt", "2 KWatt", 2 * DaysLastMonth + " KWatt" }, Texts(page, "table.align-bottom td:last-child")));

            MonitorPagesTests.Pick(page, "Last 7 Days");
            page.WaitForAssertion(() => Assert.Equal(DailyPoints(7, 2, 2), Texts(page, ".apexchart li")));
        }

        [Fact]
        public void DcimEditDatacenter_ListsARacksMonitorsThenAPdusAndAddsOneToTheRack()
        {
            using var context = standIn.NewContext();
            var page = context.Render<DcimEditDatacenter>(p => p.Add(x => x.DatacenterId, "dc-1"));
            // Single fails if the name is missing or appears twice in the lists.
            void Choose(string name) => page.FindAll("a.list-group-item").Single(a => a.TextContent == name).Click();
            // dc-1 has two racks and two PDU devices.
            Assert.Equal(new[] { "Racks 2", "PDU Devices 2" }, Texts(page, ".card-footer"));

            Choose("pdu-1");
            Choose("Rack 1");

            Assert.Equal("Rack 1", page.Find("h2").TextContent);
            Assert.Equal(new[] { "pdu-1 redfish", "pdu-1 snmp", "Total Consumption" }, Texts(page, ".card-rack b"));
            // Rack 1's monitors read 1000 W and 500 W, so the total is 1500 Watt.
            Assert.Equal(new[] { "1000 W", "500 W", "1500 Watt" }, Texts(page, ".card-rack h2"));
            // Each link carries the monitor id, then the datacenter and rack ids.
            Assert.Equal(new[] { "/dcimpduview/10/dc-1/r-1", "/dcimpduview/11/dc-1/r-1" }, page.FindAll(".card-rack a.stretched-link").Select(a => a.GetAttribute("href")));

            Choose("pdu-2");
            Assert.Equal("Monitors by device pdu-2", page.Find(".card-rack[style='width:100%;'] .card-header").TextContent.Trim());
            // The plus link without an href adds pdu-2's monitor to the chosen rack.
            page.Find("a.bi-plus:not([href])").Click();

            Assert.Equal(new[] { "pdu-1 redfish", "pdu-1 snmp", "pdu-2 redfish", "Total Consumption", "pdu-2 redfish" }, Texts(page, ".card-rack b"));
            // The fourth h2 is the rack total: 1750 − 1500 means pdu-2 redfish adds 250 W.
            Assert.Equal("1750 Watt", Texts(page, ".card-rack h2")[3]);
        }

        [Fact]
        public void DcimEditDatacenter_DeletingTheDatacenterReturnsToTheOverviewWithoutIt()
        {
            using var context = standIn.NewContext();
            var page = context.Render<DcimEditDatacenter>(p => p.Add(x => x.DatacenterId, "dc-1"));

            page.Find("button.btn-danger").Click();

            // Deleting sends the browser to the overview.
            Assert.Equal("http://localhost/dcimoverview", context.Services.GetRequiredService<NavigationManager>().Uri);
            Assert.Equal(new[] { "Hall 2" }, Texts(context.Render<DcimOverview>(), "h2"));
        }

        [Fact]
        public void DcimPages_WithoutADatacenterIdOrWithAnUnknownOneShowNoDatacenter()
        {
            using var context = standIn.NewContext();

            // Both a missing id and an unknown one must render no heading.
            foreach (var id in new[] { null, "dc-none" })
            {
                Assert.Empty(context.Render<DcimEditDatacenter>(p => p.Add(x => x.DatacenterId, id)).FindAll("h3"));
                Assert.Empty(context.Render<DcimPDUOverview>(p => p.Add(x => x.DatacenterId, id)).FindAll("h3"));
                Assert.Empty(context.Render<DcimDatacenterReport>(p => p.Add(x => x.DatacenterId, id)).FindAll("h2"));
            }
        }

        [Fact]
        public void DcimPDUOverview_ShowsTheDatacentersPduHeading()
        {
            using var context = standIn.NewContext();

            var page = context.Render<DcimPDUOverview>(p => p.Add(x => x.DatacenterId, "dc-2"));

            Assert.Equal("Hall 2 : PDU's", page.Find("h3").TextContent);
        }

        [Fact]
        public void DcimPDUView_ShowsStatusConsumptionAndThreeCharts()
        {
            using var context = standIn.NewContext();

            // Monitor 10 is pdu-1's Redfish monitor in rack r-1 of dc-1.
            var page = context.Render<DcimPDUView>(p => p.Add(x => x.MonitorId, 10).Add(x => x.DatacenterId, "dc-1").Add(x => x.RackId, "r-1"));

            var status = MonitorPagesTests.Details(page);
            Assert.Equal("OK", status["Status"]);
            Assert.Equal("pdu-1 redfish", status["Monitor Name"]);
            Assert.Equal("1000", status["Current Value"]);
            Assert.Equal("Redfish", status["Monitor Agent Type"]);
            Assert.Equal("pdu-1", status["Device"]);
            // The breadcrumb leads back to the rack overview of the given datacenter.
            Assert.Equal("/dcimrackoverview/dc-1", page.Find(".breadcrumb a[href^='/dcimrack']").GetAttribute("href"));
            // Monitor 10 alone: 1 + 3 today, 1 yesterday, one per day last month.
            page.WaitForAssertion(() => Assert.Equal(new[] { "4 KWatt", "1 KWatt", DaysLastMonth + " KWatt" }, Texts(page, "table.align-bottom td:last-child")));
            Assert.Equal(new[] { "Power Consumption, Past 24 Hours", "Power Consumption, Past 7 Days", "Power Consumption, Past 30 Days" }, Texts(page, ".apexchart h5"));
            var charts = page.FindAll(".apexchart ul");
            // The 24-hour chart has a single point today at 4; its hour is not fixed.
            Assert.Matches($@"^\({Today:yyyy-MM-dd} \d\d:00:00, 4\)$", Assert.Single(charts[0].Children).TextContent);
            Assert.Equal(DailyPoints(7, 1, 4), charts[1].Children.Select(li => li.TextContent));
            // The 30-day chart repeats the daily pattern over 30 points, today at 4.
            Assert.Equal(DailyPoints(30, 1, 4), charts[2].Children.Select(li => li.TextContent));
        }
    }
}
