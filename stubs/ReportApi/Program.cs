// Stand-in for the reporting service that nsreportserver's swaggerClient calls: an ASP.NET Core
// minimal API on the client's convention (GET /api/{method}?{arguments}, POST for the calls that
// change data, answers in Newtonsoft JSON), computing its answers from a JSON data file. The
// file's reading times are seconds before the server started. `--data FILE` picks another file
// than sampledata.json beside it.
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using nsreportserver;

ReportApi.StandIn.Build(args).Run();

namespace ReportApi
{
    public static class StandIn
    {
        /// <summary>
        /// The server, not started yet, on the data file that the "data" setting names. Its
        /// ReportData is a service, the one that every answer reads.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var data = ReportData.Load(builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "sampledata.json"));
            builder.Services.AddSingleton(data);
            var app = builder.Build();
            var api = app.MapGroup("/api");

            api.MapGet("/GetAllMonitorsByMonitorTypeAsList", (MonitorType[] monitorTypes) =>
                Json(data.Monitors.Where(m => monitorTypes.Contains(m.MonType))));
            api.MapGet("/GetMonitorConfigurationByMonitorId", (long monitorId) =>
                Json(data.Monitors.FirstOrDefault(m => m.MonitorID == monitorId)));
            api.MapGet("/GetDeviceByIPAddress", (long ipaddress) =>
                Json(data.Devices.FirstOrDefault(d => d.Ipaddress == ipaddress)));
            api.MapGet("/GetDeviceGroupById", (int groupId) =>
                Json(data.Groups.Where(g => g.Id == groupId).Select(g => new DeviceGroupData { DeviceGroupDescription = g.Description }).FirstOrDefault()));
            api.MapGet("/GetDevicesByDeviceGroupId", (int groupId) =>
                Json(data.Groups.Where(g => g.Id == groupId).SelectMany(g => g.Devices)));
            api.MapGet("/GetAllTagsAssignedToDeviceID", (string deviceId) =>
                Json(data.Tags.GetValueOrDefault(deviceId) ?? new List<TagData>()));

            api.MapGet("/GetLatestMonitorDataByMonitorId", (int monitorId) =>
            {
                var reading = data.Readings.Where(r => r.Key("monitor") == monitorId).MaxBy(r => r.Time);
                return Json(reading == null ? null : new MonitorData
                {
                    Id = monitorId,
                    Avgval = reading.Get("avgval"),
                    Minval = reading.Get("avgval"),
                    Maxval = reading.Get("avgval"),
                    StrVal = reading.Values.Value<string>("strVal") ?? "",
                    Loss = (int)reading.Get("loss"),
                    Response = (int)reading.Get("response"),
                    LastCheck = new DateTimeOffset(reading.Time).ToUnixTimeSeconds()
                });
            });
            api.MapGet("/GetMonitorData", (long device, int monitorId, string? dateTime, PredefinedReportTime predefinedReportTime) =>
            {
                var (from, to) = Range(dateTime, predefinedReportTime);
                return Json(data.Readings.Where(r => r.Key("monitor") == monitorId && r.Time >= from && r.Time < to)
                    .OrderBy(r => r.Time).Select(r => DataSet(r.Time, r.Get("avgval"))));
            });
            // Takes the SQL that ShowMonitor sends as it is: the column in avg(...) is averaged over
            // the device's availability rows, per hour of the range.
            api.MapGet("/GetChartData", (long device, int monitorId, string query, string? dateTime, PredefinedReportTime predefinedReportTime) =>
            {
                var column = Regex.Match(query, @"avg\((\w+)\)", RegexOptions.IgnoreCase);
                if (!column.Success)
                {
                    return Results.BadRequest("The query names no avg(column).");
                }
                var (from, to) = Range(dateTime, predefinedReportTime);
                return Json(data.Availability.Where(r => r.Key("device") == device && r.Time >= from && r.Time < to)
                    .GroupBy(r => r.Time.Date.AddHours(r.Time.Hour)).OrderBy(g => g.Key)
                    .Select(g => DataSet(g.Key, g.Average(r => r.Get(column.Groups[1].Value)))));
            });

            api.MapGet("/GetDcimDatacenterAsList", () => Json(data.Datacenters));
            api.MapGet("/GetDcimDatacenterByDatacenterID", (string datacenterId) =>
                Json(data.Datacenters.FirstOrDefault(d => d.Datacenterid == datacenterId)));
            api.MapPost("/DCIMAddDatacenter", (DcimDatacenter datacenter) =>
            {
                if (string.IsNullOrEmpty(datacenter.Datacenterid))
                {
                    datacenter.Datacenterid = Guid.NewGuid().ToString();
                }
                data.Datacenters.Add(datacenter);
                return Results.Ok();
            });
            api.MapPost("/DCIMDeleteDatacenter", (string datacenterId) =>
            {
                data.Datacenters.RemoveAll(d => d.Datacenterid == datacenterId);
                data.Racks.Remove(datacenterId);
                data.Pdus.Remove(datacenterId);
                return Results.Ok();
            });
            api.MapGet("/GetDcimRackCountByDatacenterId", (string datacenterId) =>
                Json(data.Racks.GetValueOrDefault(datacenterId)?.Count ?? 0));
            api.MapGet("/GetDcimDeviceCountByDatacenterId", (string datacenterId) =>
                Json(data.Pdus.GetValueOrDefault(datacenterId)?.Count ?? 0));
            api.MapGet("/GetDcimRackAsListByDatacenterId", (string datacenterId) =>
                Json(data.Racks.GetValueOrDefault(datacenterId) ?? new List<DcimRack>()));
            api.MapGet("/GetDcimRackByRackId", (string rackId) =>
                Json(data.Racks.Values.SelectMany(r => r).FirstOrDefault(r => r.Rackid == rackId)));
            api.MapGet("/GetDcimRackToMonitorIDByRackId", (string rackId) =>
                Json((data.RackMonitors.GetValueOrDefault(rackId) ?? new List<int>()).Select(id => new DcimRackToMonitor { Monitorid = id })));
            api.MapPost("/DCIMAddMonitorIdToDcimRackByRackId", (string rackId, int monitorId) =>
            {
                (data.RackMonitors.TryGetValue(rackId, out var monitors) ? monitors : data.RackMonitors[rackId] = new List<int>()).Add(monitorId);
                return Results.Ok();
            });
            api.MapGet("/DCIMGetDevicesAssignedToDcimDatacenterByDatacenterId", (string datacenterId) =>
                Json(data.Devices.Where(d => data.Pdus.GetValueOrDefault(datacenterId)?.Contains(d.Ipaddress) == true)));
            api.MapGet("/GetAllMonitorsByDeviceAsList", (long device) =>
                Json(data.Monitors.Where(m => m.Device == device)));

            // The twelve consumption calls. A reading is watts over its monitor's Interval seconds;
            // the Redfish calls read the devices' Redfish monitors, the SNMP calls their SNMP ones.
            var buckets = new Dictionary<string, Func<DateTime, DateTime>>
            {
                ["Hour"] = t => t.Date.AddHours(t.Hour),
                ["Day"] = t => t.Date,
                ["Month"] = t => new DateTime(t.Year, t.Month, 1),
            };
            foreach (var agent in new[] { MonitorAgentType.Redfish, MonitorAgentType.SNMP })
            {
                IEnumerable<(DateTime Time, double KWh)> Energy(string dateTime, PredefinedReportTime predefinedReportTime, string[] devices)
                {
                    var (from, to) = Range(dateTime, predefinedReportTime);
                    var monitors = data.Monitors.Where(m => m.MonAgentType == agent && devices.Contains(m.Device.ToString(CultureInfo.InvariantCulture)))
                        .ToDictionary(m => m.MonitorID);
                    return data.Readings.Where(r => monitors.ContainsKey(r.Key("monitor")) && r.Time >= from && r.Time < to)
                        .Select(r => (r.Time, r.Get("avgval") * monitors[r.Key("monitor")].Interval / 3600000));
                }
                api.MapGet($"/DCIMGet{agent}TotalPDUConsumptionByDevicesByTimeRangeByDay", (string dateTime, PredefinedReportTime predefinedReportTime, string[] devices) =>
                    Json(Energy(dateTime, predefinedReportTime, devices).Sum(e => e.KWh)));
                foreach (var (name, bucket) in buckets)
                {
                    api.MapGet($"/DCIMGet{agent}PDUConsumptionByDevicesByTimeRangeBy{name}", (string dateTime, PredefinedReportTime predefinedReportTime, string[] devices) =>
                        Json(Energy(dateTime, predefinedReportTime, devices).GroupBy(e => bucket(e.Time)).OrderBy(g => g.Key)
                            .Select(g => DataSet(g.Key, g.Sum(e => e.KWh)))));
                }
            }
            return app;
        }

        /// <summary>
        /// The span a PredefinedReportTime names, counted back from dateTime or, without one, now.
        /// </summary>
        public static (DateTime From, DateTime To) Range(string? dateTime, PredefinedReportTime predefinedReportTime)
        {
            var to = dateTime == null ? DateTime.Now : DateTime.Parse(dateTime, CultureInfo.InvariantCulture);
            var month = new DateTime(to.Year, to.Month, 1);
            return predefinedReportTime switch
            {
                PredefinedReportTime.Today => (to.Date, to),
                PredefinedReportTime.Yesterday => (to.Date.AddDays(-1), to.Date),
                PredefinedReportTime.Last12Hours => (to.AddHours(-12), to),
                PredefinedReportTime.Last24Hours => (to.AddHours(-24), to),
                PredefinedReportTime.Last2Days => (to.AddDays(-2), to),
                PredefinedReportTime.Last7Days => (to.AddDays(-7), to),
                PredefinedReportTime.Last14Days => (to.AddDays(-14), to),
                PredefinedReportTime.Last30Days => (to.AddDays(-30), to),
                PredefinedReportTime.LastMonth => (month.AddMonths(-1), month),
                PredefinedReportTime.Past3Month => (to.AddMonths(-3), to),
                _ => (to.AddMonths(-6), to),
            };
        }

        private static MonitorDataSet DataSet(DateTime date, double value)
        {
            return new MonitorDataSet { Date = date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), DataVal = value.ToString(CultureInfo.InvariantCulture) };
        }

        private static IResult Json(object? value)
        {
            return Results.Content(JsonConvert.SerializeObject(value), "application/json");
        }
    }

    /// <summary>
    /// What the data file holds. Readings and availability rows are series: one row at "ago"
    /// seconds before the start, then one each "every" seconds up to the start, each array in the
    /// series giving its values in turn.
    /// </summary>
    public class ReportData
    {
        public List<DeviceGroup> Groups = new();
        public Dictionary<string, List<TagData>> Tags = new();
        public List<MonitorConfiguration> Monitors = new();
        public List<DcimDatacenter> Datacenters = new();
        /// <summary>Racks by datacenter id.</summary>
        public Dictionary<string, List<DcimRack>> Racks = new();
        /// <summary>Monitor ids by rack id.</summary>
        public Dictionary<string, List<int>> RackMonitors = new();
        /// <summary>Addresses of the PDU devices assigned to a datacenter, by datacenter id.</summary>
        public Dictionary<string, List<long>> Pdus = new();
        [JsonProperty("readings")] public JArray ReadingSeries = new();
        [JsonProperty("availability")] public JArray AvailabilitySeries = new();
        [JsonIgnore] public List<Row> Readings, Availability;
        [JsonIgnore] public IEnumerable<Device> Devices => Groups.SelectMany(g => g.Devices);

        public static ReportData Load(string path)
        {
            // The models' Required.Always holds for the service's answers, not for this file.
            var settings = new JsonSerializerSettings { ContractResolver = new OptionalMembersResolver() };
            var data = JsonConvert.DeserializeObject<ReportData>(File.ReadAllText(path), settings);
            var started = DateTime.Now;
            data.Readings = Row.Expand(data.ReadingSeries, started);
            data.Availability = Row.Expand(data.AvailabilitySeries, started);
            foreach (var monitor in data.Monitors)
            {
                monitor.ProcessMonitorData ??= new WMI_ProcessData();
                monitor.CommandLineMonitorData ??= new Custom_CommandLineMonitorData();
            }
            return data;
        }

        private class OptionalMembersResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Required = Required.Default;
                return property;
            }
        }
    }

    public class DeviceGroup
    {
        public int Id;
        public string Description;
        public List<Device> Devices = new();
    }

    public class Row
    {
        public DateTime Time;
        public JObject Values;

        public double Get(string name) => Values.Value<double?>(name) ?? 0;

        public long Key(string name) => Values.Value<long>(name);

        public static List<Row> Expand(JArray series, DateTime started)
        {
            var rows = new List<Row>();
            foreach (JObject item in series)
            {
                long ago = item.Value<long>("ago"), every = item.Value<long?>("every") ?? 0;
                for (var i = 0; ago - i * every >= 0; i++)
                {
                    var values = new JObject();
                    foreach (var property in item.Properties())
                    {
                        values[property.Name] = property.Value is JArray list ? list[i % list.Count] : property.Value;
                    }
                    rows.Add(new Row { Time = started.AddSeconds(i * every - ago), Values = values });
                    if (every <= 0)
                    {
                        break;
                    }
                }
            }
            return rows;
        }
    }
}
