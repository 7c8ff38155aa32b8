namespace MSLib.MSInfo
{
    using System;
    using System.Collections.Generic;
    using MSLib.Units;

    /// <summary>
    /// SP plugin set written to the registry file: the device IDs with their SP paths and the
    /// vendor models that point at them.
    /// </summary>
    public class MSInfoSp
    {
        public List<DeviceID> lstMSInfoDeviceID;
        public List<MSInfoVendor> lstMSInfoVendor;

        public MSInfoSp()
        {
            lstMSInfoDeviceID = new List<DeviceID>();
            lstMSInfoVendor = new List<MSInfoVendor>();
        }

        /// <summary>
        /// The default set: two SP plugins beside this assembly, each with one Quavilor model.
        /// Only the SUNAPI model has SUNAPI set.
        /// </summary>
        public static MSInfoSp MakeDefault()
        {
            MSInfoSp msInfoSp = new MSInfoSp();

            msInfoSp.lstMSInfoDeviceID.Add(new DeviceID { m_nDeviceID = 25, m_strSPPath = MSInfoManager.SystemPath + "SP\\NetworkSP.dll" });
            msInfoSp.lstMSInfoDeviceID.Add(new DeviceID { m_nDeviceID = 26, m_strSPPath = MSInfoManager.SystemPath + "SP\\SUNAPISP.dll" });

            msInfoSp.lstMSInfoVendor.Add(new MSInfoVendor { Vendor = "Quavilor", Name = "Network Camera", DeviceID = 25, SUNAPI = 0 });
            msInfoSp.lstMSInfoVendor.Add(new MSInfoVendor { Vendor = "Quavilor", Name = "SUNAPI Camera", DeviceID = 26, SUNAPI = 1 });

            return msInfoSp;
        }
    }

    /// <summary>
    /// One vendor model key of the registry file
    /// </summary>
    public class MSInfoVendor
    {
        public string Vendor;
        public string Name;
        public string AddressType;
        public string IP;
        public string URL;
        public string iPOLiSDDNS;
        public string QuavilorDDNS;
        public int DeviceID;
        public int Update;
        public int SUNAPI;

        /// <summary>
        /// A model is addressed by IP, with no fixed IP, URL or DDNS and no update.
        /// </summary>
        public MSInfoVendor()
        {
            Vendor = "";
            Name = "";
            AddressType = "IP";
            IP = "";
            URL = "";
            iPOLiSDDNS = "";
            QuavilorDDNS = "";
            DeviceID = 0;
            Update = 0;
            SUNAPI = 0;
        }
    }
}
