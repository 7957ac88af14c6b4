#pragma warning disable // Disable all warnings

namespace nsreportserver
{
    /// <summary>
    /// monitor type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.2.0.0 (NJsonSchema v11.1.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum MonitorType
    {
        CPU = 0,

        Memory = 1,

        VirtualMemory = 2,

        Storage = 3,

        Process = 4,

        ServiceMonitor = 5,

        GlobalServiceMonitor = 6,

        FileExistMon = 7,

        FileCountMon = 8,

        FileLastModified = 9,

        DHCPScopeMon = 10,

        DHCPFailoverStatusMon = 11,

        Custom = 12,

        CustomCommandLine = 13,

        HTTPMon = 14,

        HTTPSMon = 15,

        HTTPJSONMon = 16,

        HTTPSCertMon = 17,

        TCPMon = 18,

        ICMPMon = 19,

        LDAPMon = 20,

        LDAPSCertMon = 21,

        FTPMon = 22,

        VMHostHardwareHealthStatusMon = 23,

        HWHMemMon = 24,

        HWHDiskMon = 25,

        HWHPSUMon = 26,

        HWHFanMon = 27,

        HWHTempMon = 28,

        HWHVoltageMon = 29,

        RedfishChassisHealthStatusMon = 30,

        RedfishChassisHealthRollupStatusMon = 31,

        RedfishChassisPowerStateMon = 32,

        RedfishSystemHealthStatusMon = 33,

        RedfishSystemHealthRollupStatusMon = 34,

        RedfishFanHealthStateMon = 35,

        RedfishThermalSubsystemFanHealthStatusMon = 36,

        RedfishChassisPowerSupplyHealthStatusMon = 37,

        RedfishChassisPowerSubsystemPowerSupplyHealthStatusMon = 38,

        RedfishPowerDistributionPDUPowerSensorReading = 39,

        RedfishTempHealthStatusMon = 40,

        RedfishThermalSubsystemTempHealthStatusMon = 41,

        RedfishSystemMemoryHealthStatusMon = 42,

        RedfishSystemMemoryHealthRollupStatusMon = 43,

        RedfishSystemMemoryInstanceHealthStatusMon = 44,

        RedfishSystemSimpleStorageHealthStatusMon = 45,

        RedfishSystemSimpleStorageHealthRollupStatusMon = 46,

        RedfishSystemStorageDriveHealthStatusMon = 47,
    }

}

#pragma warning restore  // Restore warnings
