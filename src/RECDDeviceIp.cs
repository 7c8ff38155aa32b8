/*
 * Two serializable messages for finding devices on the network and assigning their IP settings.
 * DeviceIpScan carries a scan wait time and, for each device found, its vendor, model, name, MAC
 * and IP configuration. DeviceIpInstall carries the same address fields plus a password and a
 * result code.
 */
namespace MSLib.Units
{
    using System;

    [Serializable]
    public class DeviceIpScan : BaseCtrl
    {
        public int m_nScanWaitTime;
        public string m_strVendorName;
        public string m_strModelName;
        public string m_strDeviceName;
        public string m_strMACAddress;
        public string m_strIPAddress;
        public string m_strSubnetMask;
        public string m_strGateway;
        public UInt16 m_nPort;
        public UInt16 m_nHttpPort;

        public bool m_bIpInstall;

        public string m_strModelType;

        /// <summary>
        /// Both ports are left unset, so they start at 0, and every string starts empty rather than
        /// null.
        /// </summary>
        public DeviceIpScan()
        {
            m_nScanWaitTime = 0;
            m_bIpInstall = false;
            m_strVendorName = "";
            m_strModelName = "";
            m_strDeviceName = "";
            m_strMACAddress = "";
            m_strIPAddress = "";
            m_strSubnetMask = "";
            m_strGateway = "";
            m_strModelType = "";
        }
    }

    [Serializable]
    public class DeviceIpInstall : BaseCtrl
    {
        /// <summary>
        /// Wait time for the install response, which starts at 0.
        /// </summary>
        public int m_nResWaitTime;
        public string m_strVendorName;
        public string m_strModelName;
        public string m_strDeviceName;
        public string m_strMACAddress;
        public string m_strIPAddress;
        public string m_strSubnetMask;
        public string m_strGateway;
        public UInt16 m_nPort;
        public UInt16 m_nHttpPort;
        public string m_strPassword;

        public RES_CODE m_nResCode;

        /// <summary>
        /// The ports and m_nResCode are not set here, so they keep their type's default zero value.
        /// The password starts empty.
        /// </summary>
        public DeviceIpInstall()
        {
            m_nResWaitTime = 0;
            m_strVendorName = "";
            m_strModelName = "";
            m_strDeviceName = "";
            m_strMACAddress = "";
            m_strIPAddress = "";
            m_strSubnetMask = "";
            m_strGateway = "";
            m_strPassword = "";
        }
    }
}
