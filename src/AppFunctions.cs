namespace nsreportserver
{
    /// <summary>
    /// Formatting helpers shared by the pages.
    /// </summary>
    public static class AppFunctions
    {
        /// <summary>
        /// Writes an IPv4 address held as a number in dotted form, most significant byte first.
        /// </summary>
        public static string INET_NTOA(long ipaddress)
        {
            return ((ipaddress >> 24) & 255) + "." + ((ipaddress >> 16) & 255) + "." + ((ipaddress >> 8) & 255) + "." + (ipaddress & 255);
        }

        public static string DeviceTypeToString(int devicetype)
        {
            switch (devicetype)
            {
                case 0: return "Server";
                case 1: return "Workstation";
                case 2: return "Network Device";
                case 3: return "PDU";
                default: return "Unknown";
            }
        }

        public static string MonitorTypeToString(MonitorType monitorType)
        {
            return monitorType.ToString();
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC, as local time.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(long seconds)
        {
            return DateTime.UnixEpoch.AddSeconds(seconds).ToLocalTime();
        }

        public static string GetPrettyTimeFromSeconds(long seconds)
        {
            var time = TimeSpan.FromSeconds(seconds);
            return time.Days + "d " + time.Hours + "h " + time.Minutes + "m";
        }
    }
}
