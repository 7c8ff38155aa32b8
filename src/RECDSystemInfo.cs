/*
 * Simple serializable records: one holds a network interface's MAC, name and IP, and the other
 * pairs a device ID with a path.
 */
namespace MSLib.Units
{
    using System;

    [Serializable]
    public class SystemInfo : BaseObj
    {
        public string m_strMACAddress;
        public string m_strNIC;
        public string m_strIPAddress;

        public SystemInfo()
        {
            m_strMACAddress = "";
            m_strNIC = "";
            m_strIPAddress = "";
        }
    }

    /// <summary>
    /// MakeXNSFile writes each instance as a registry key named by m_nDeviceID that holds SPPath.
    /// </summary>
    [Serializable]
    public class DeviceID : BaseObj
    {
        public int m_nDeviceID;
        public string m_strSPPath;

        public DeviceID()
        {
            m_nDeviceID = 0;
            m_strSPPath = "";
        }
    }
}
