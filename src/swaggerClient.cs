/*
 * Turns each reporting-service operation into a typed async method that only names the operation,
 * its HTTP verb, an optional JSON body and its query arguments, and hands them to the one private
 * SendAsync. SendAsync builds the URL from BaseUrl, sends it through the HttpClient given to the
 * constructor, checks the status and decodes the answer with Newtonsoft.Json, using
 * ConvertToString for each query value. All calls therefore share one rule set for encoding,
 * errors and empty answers. The only state is the trimmed base URL and the HttpClient, both set
 * when the client is built.
 */
using System.Collections;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using nsreportserver;

#pragma warning disable // Disable all warnings

/// <summary>
/// Client of the reporting service: every call is {BaseUrl}/api/{method name without Async}, its
/// arguments in the query string (DateTime in ISO 8601, enums by name, lists as repeated keys,
/// null arguments left out) and its answer in JSON. An answer other than 2xx throws ApiException.
/// </summary>
public partial class swaggerClient
{
    /// <summary>
    /// Written only through the BaseUrl setter, so it never ends in a slash and SendAsync can
    /// append "/api/" without doubling it.
    /// </summary>
    private string _baseUrl;
    /// <summary>
    /// Used for every request but never created or disposed here, so its timeout, default headers
    /// and lifetime stay with the caller that passed it in.
    /// </summary>
    private System.Net.Http.HttpClient _httpClient;

    /// <summary>
    /// Nothing is checked: a null httpClient fails only when the first call reaches
    /// _httpClient.SendAsync, inside the returned task.
    /// </summary>
    public swaggerClient(string baseUrl, System.Net.Http.HttpClient httpClient)
    {
        // Goes through the property rather than the field so the trimming rule also covers the URL
        // given here.
        BaseUrl = baseUrl;
        _httpClient = httpClient;
    }

    public string BaseUrl
    {
        get { return _baseUrl; }
        set { _baseUrl = value == null ? "" : value.TrimEnd('/'); }
    }

    public virtual Task<ICollection<DcimDatacenter>> GetDcimDatacenterAsListAsync()
    {
        // An empty response body gives null here, not an empty collection, so callers must check
        // the result before enumerating it.
        return SendAsync<ICollection<DcimDatacenter>>(HttpMethod.Get, "GetDcimDatacenterAsList", null);
    }

    public virtual Task<DcimDatacenter> GetDcimDatacenterByDatacenterIDAsync(string datacenterId)
    {
        // A null datacenterId drops the key from the query string entirely, so the request goes
        // out with no datacenterId at all rather than an empty one.
        return SendAsync<DcimDatacenter>(HttpMethod.Get, "GetDcimDatacenterByDatacenterID", null, ("datacenterId", datacenterId));
    }

    public virtual Task DCIMAddDatacenterAsync(DcimDatacenter body)
    {
        // The only call with a body, which goes out as JSON. SendAsync<object> is used just for
        // the send and the status check, and the decoded answer is discarded because the method
        // returns a plain Task; a non-empty answer that isn't JSON still faults the task after a
        // 2xx status.
        return SendAsync<object>(HttpMethod.Post, "DCIMAddDatacenter", body);
    }

    public virtual Task DCIMDeleteDatacenterAsync(string datacenterId)
    {
        // A deletion that sends no body: the id travels in the query string, as it does for the
        // GET calls.
        return SendAsync<object>(HttpMethod.Post, "DCIMDeleteDatacenter", null, ("datacenterId", datacenterId));
    }

    public virtual Task<int> GetDcimRackCountByDatacenterIdAsync(string datacenterId)
    {
        // The count comes back as a bare JSON number; an empty body gives default(int), 0, which
        // reads the same as a datacenter with no racks.
        return SendAsync<int>(HttpMethod.Get, "GetDcimRackCountByDatacenterId", null, ("datacenterId", datacenterId));
    }

    public virtual Task<int> GetDcimDeviceCountByDatacenterIdAsync(string datacenterId)
    {
        return SendAsync<int>(HttpMethod.Get, "GetDcimDeviceCountByDatacenterId", null, ("datacenterId", datacenterId));
    }

    public virtual Task<ICollection<DcimRack>> GetDcimRackAsListByDatacenterIdAsync(string datacenterId)
    {
        return SendAsync<ICollection<DcimRack>>(HttpMethod.Get, "GetDcimRackAsListByDatacenterId", null, ("datacenterId", datacenterId));
    }

    public virtual Task<DcimRack> GetDcimRackByRackIdAsync(string rackId)
    {
        // A JSON null or an empty body both give null, so the caller has to test the result before
        // reading Name or Rackid.
        return SendAsync<DcimRack>(HttpMethod.Get, "GetDcimRackByRackId", null, ("rackId", rackId));
    }

    public virtual Task<ICollection<DcimRackToMonitor>> GetDcimRackToMonitorIDByRackIdAsync(string rackId)
    {
        return SendAsync<ICollection<DcimRackToMonitor>>(HttpMethod.Get, "GetDcimRackToMonitorIDByRackId", null, ("rackId", rackId));
    }

    public virtual Task DCIMAddMonitorIdToDcimRackByRackIdAsync(string rackId, int monitorId)
    {
        // Arguments are appended in the order listed, so this gives ?rackId=r1&monitorId=42 for
        // rackId "r1" and monitorId 42.
        return SendAsync<object>(HttpMethod.Post, "DCIMAddMonitorIdToDcimRackByRackId", null, ("rackId", rackId), ("monitorId", monitorId));
    }

    public virtual Task<ICollection<Device>> DCIMGetDevicesAssignedToDcimDatacenterByDatacenterIdAsync(string datacenterId)
    {
        return SendAsync<ICollection<Device>>(HttpMethod.Get, "DCIMGetDevicesAssignedToDcimDatacenterByDatacenterId", null, ("datacenterId", datacenterId));
    }

    public virtual Task<Device> GetDeviceByIPAddressAsync(long ipaddress)
    {
        return SendAsync<Device>(HttpMethod.Get, "GetDeviceByIPAddress", null, ("ipaddress", ipaddress));
    }

    public virtual Task<ICollection<MonitorConfiguration>> GetAllMonitorsByDeviceAsListAsync(long device)
    {
        return SendAsync<ICollection<MonitorConfiguration>>(HttpMethod.Get, "GetAllMonitorsByDeviceAsList", null, ("device", device));
    }

    public virtual Task<ICollection<MonitorConfiguration>> GetAllMonitorsByMonitorTypeAsListAsync(IEnumerable<MonitorType> monitorTypes)
    {
        // { CPU, Memory } gives ?monitorTypes=CPU&monitorTypes=Memory; an empty list and a null
        // list both add no key, so the service then gets no filter at all.
        return SendAsync<ICollection<MonitorConfiguration>>(HttpMethod.Get, "GetAllMonitorsByMonitorTypeAsList", null, ("monitorTypes", monitorTypes));
    }

    public virtual Task<MonitorConfiguration> GetMonitorConfigurationByMonitorIdAsync(long monitorId)
    {
        return SendAsync<MonitorConfiguration>(HttpMethod.Get, "GetMonitorConfigurationByMonitorId", null, ("monitorId", monitorId));
    }

    public virtual Task<MonitorData> GetLatestMonitorDataByMonitorIdAsync(int monitorId)
    {
        return SendAsync<MonitorData>(HttpMethod.Get, "GetLatestMonitorDataByMonitorId", null, ("monitorId", monitorId));
    }

    public virtual Task<ICollection<MonitorDataSet>> GetMonitorDataAsync(long device, int monitorId, DateTime? dateTime, PredefinedReportTime predefinedReportTime)
    {
        // dateTime is nullable here: a null value boxes to null and is skipped, while a set value
        // boxes to a plain DateTime and so reaches the "o" branch of ConvertToString.
        return SendAsync<ICollection<MonitorDataSet>>(HttpMethod.Get, "GetMonitorData", null, ("device", device), ("monitorId", monitorId), ("dateTime", dateTime), ("predefinedReportTime", predefinedReportTime));
    }

    public virtual Task<ICollection<MonitorDataSet>> GetChartDataAsync(long device, int monitorId, string query, DateTime? dateTime, PredefinedReportTime predefinedReportTime)
    {
        // query is free text, and escaping turns its spaces, '&' and '=' into %20, %26 and %3D, so
        // it can't split into extra arguments; a null query is left out.
        return SendAsync<ICollection<MonitorDataSet>>(HttpMethod.Get, "GetChartData", null, ("device", device), ("monitorId", monitorId), ("query", query), ("dateTime", dateTime), ("predefinedReportTime", predefinedReportTime));
    }

    public virtual Task<DeviceGroupData> GetDeviceGroupByIdAsync(int groupId)
    {
        return SendAsync<DeviceGroupData>(HttpMethod.Get, "GetDeviceGroupById", null, ("groupId", groupId));
    }

    public virtual Task<ICollection<Device>> GetDevicesByDeviceGroupIdAsync(int groupId)
    {
        return SendAsync<ICollection<Device>>(HttpMethod.Get, "GetDevicesByDeviceGroupId", null, ("groupId", groupId));
    }

    public virtual Task<ICollection<TagData>> GetAllTagsAssignedToDeviceIDAsync(string deviceId)
    {
        return SendAsync<ICollection<TagData>>(HttpMethod.Get, "GetAllTagsAssignedToDeviceID", null, ("deviceId", deviceId));
    }

    public virtual Task<ICollection<MonitorDataSet>> DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByHourAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, IEnumerable<string> devices)
    {
        // Unlike GetMonitorData, dateTime is not nullable in this call and the five like it, so
        // the key is always sent; devices become repeated keys in list order, e.g.
        // devices=a&devices=b.
        return SendAsync<ICollection<MonitorDataSet>>(HttpMethod.Get, "DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByHour", null, ("dateTime", dateTime), ("predefinedReportTime", predefinedReportTime), ("devices", devices));
    }

    public virtual Task<ICollection<MonitorDataSet>> DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, IEnumerable<string> devices)
    {
        return SendAsync<ICollection<MonitorDataSet>>(HttpMethod.Get, "DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByDay", null, ("dateTime", dateTime), ("predefinedReportTime", predefinedReportTime), ("devices", devices));
    }

    public virtual Task<ICollection<MonitorDataSet>> DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByMonthAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, IEnumerable<string> devices)
    {
        return SendAsync<ICollection<MonitorDataSet>>(HttpMethod.Get, "DCIMGetRedfishPDUConsumptionByDevicesByTimeRangeByMonth", null, ("dateTime", dateTime), ("predefinedReportTime", predefinedReportTime), ("devices", devices));
    }

    public virtual Task<ICollection<MonitorDataSet>> DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByHourAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, IEnumerable<string> devices)
    {
        return SendAsync<ICollection<MonitorDataSet>>(HttpMethod.Get, "DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByHour", null, ("dateTime", dateTime), ("predefinedReportTime", predefinedReportTime), ("devices", devices));
    }

    public virtual Task<ICollection<MonitorDataSet>> DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, IEnumerable<string> devices)
    {
        return SendAsync<ICollection<MonitorDataSet>>(HttpMethod.Get, "DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByDay", null, ("dateTime", dateTime), ("predefinedReportTime", predefinedReportTime), ("devices", devices));
    }

    public virtual Task<ICollection<MonitorDataSet>> DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByMonthAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, IEnumerable<string> devices)
    {
        return SendAsync<ICollection<MonitorDataSet>>(HttpMethod.Get, "DCIMGetSNMPPDUConsumptionByDevicesByTimeRangeByMonth", null, ("dateTime", dateTime), ("predefinedReportTime", predefinedReportTime), ("devices", devices));
    }

    public virtual Task<double> DCIMGetRedfishTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, IEnumerable<string> devices)
    {
        // A bare JSON number decoded as a double; an empty body yields 0.0, which reads the same
        // as no consumption.
        return SendAsync<double>(HttpMethod.Get, "DCIMGetRedfishTotalPDUConsumptionByDevicesByTimeRangeByDay", null, ("dateTime", dateTime), ("predefinedReportTime", predefinedReportTime), ("devices", devices));
    }

    public virtual Task<double> DCIMGetSNMPTotalPDUConsumptionByDevicesByTimeRangeByDayAsync(DateTime dateTime, PredefinedReportTime predefinedReportTime, IEnumerable<string> devices)
    {
        return SendAsync<double>(HttpMethod.Get, "DCIMGetSNMPTotalPDUConsumptionByDevicesByTimeRangeByDay", null, ("dateTime", dateTime), ("predefinedReportTime", predefinedReportTime), ("devices", devices));
    }

    /// <summary>
    /// ConfigureAwait(false) on each await keeps the continuations off the caller's synchronization
    /// context, so a caller that blocks on .Result, as DcimDatacenterView does, isn't left waiting
    /// on a context it holds itself.
    /// </summary>
    private async Task<T> SendAsync<T>(HttpMethod method, string operation, object body, params (string Name, object Value)[] arguments)
    {
        var url = new StringBuilder(BaseUrl).Append("/api/").Append(operation);
        // Changes to '&' only once a value has actually been written, so when the leading
        // arguments are null or empty the first value written still opens with '?'.
        var separator = '?';
        foreach (var argument in arguments)
        {
            // A string is an IEnumerable of char, so it is excluded here to stay one value instead
            // of one key per character. Any other sequence gives one key per element, and a single
            // value, null included, is wrapped in a one-element array.
            var values = argument.Value is IEnumerable list && !(argument.Value is string) ? list.Cast<object>() : new[] { argument.Value };
            // Skips a null argument and also a null element inside a list, instead of writing an
            // empty key.
            foreach (var value in values.Where(v => v != null))
            {
                // Name and value are both percent-escaped, so a value such as "a&b c" goes out as
                // a%26b%20c and can't start another argument.
                url.Append(separator).Append(Uri.EscapeDataString(argument.Name)).Append('=').Append(Uri.EscapeDataString(ConvertToString(value)));
                separator = '&';
            }
        }

        // The request and the response are disposed when the call ends; the shared HttpClient is
        // left open.
        using (var request = new HttpRequestMessage(method, url.ToString()))
        {
            if (body != null)
            {
                // Newtonsoft.Json's default settings honour the JsonProperty names on the models,
                // e.g. datacenterid, and omit the properties left null where
                // NullValueHandling.Ignore is set.
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            using (var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
            {
                // The body is read before the status check so that an error answer's text can be
                // passed to the exception too.
                var responseText = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                var status = (int)response.StatusCode;
                if (status < 200 || status > 299)
                {
                    // Merges the response headers and the content headers into one dictionary
                    // keyed by header name.
                    var headers = response.Headers.Concat(response.Content.Headers).ToDictionary(h => h.Key, h => h.Value);
                    // The message carries the numeric status, e.g. "(404)", and the status,
                    // response text and headers are passed along with it.
                    throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, responseText, headers, null);
                }
                // An empty body gives default(T): null for objects and lists, 0 for int and
                // double. Any other text has to be valid JSON for T, or JsonConvert throws.
                return string.IsNullOrEmpty(responseText) ? default(T) : JsonConvert.DeserializeObject<T>(responseText);
            }
        }
    }

    /// <summary>
    /// Used only for query values, never for the JSON body.
    /// </summary>
    private static string ConvertToString(object value)
    {
        if (value is DateTime dateTime)
        {
            // The "o" round-trip format keeps the fractional seconds and ends in Z for a Utc
            // value, an offset for a Local one, and no zone for Unspecified.
            return dateTime.ToString("o", CultureInfo.InvariantCulture);
        }
        // The invariant culture writes a double with '.' whatever the server culture, so 2.5 never
        // goes out as "2,5".
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}

#pragma warning restore  // Restore warnings
