/*
 * Carries license terms as plain serializable fields: validity dates and a MAC address as text, a
 * server type, a serial number, device and client limits, and three feature switches.
 */
using System;

namespace MSLib.Units
{
    /// <summary>
    /// License 용도로 사용하는 클래스
    /// </summary>
    [Serializable]
    public class License : BaseObj
    {
        public string m_strStartDate;
        public string m_strEndDate;
        public string m_strMACAddress;
        public UNIT_TYPE m_nServerType;
        public string m_strSerialNumber;
        public int m_nDeviceCount;
        public int m_nClientCount;

        /// <summary>
        /// These three switches are ints that start at 0, and nothing here limits them to 0 or 1.
        /// </summary>
        public int m_bMacro;
        public int m_bMap;
        public int m_bATMPOS;
        
        public License()
        {
            m_strStartDate = "";
            m_strEndDate = "";
            m_strMACAddress = "";
            m_nServerType = UNIT_TYPE.NONE;
            m_strSerialNumber = "";
            m_nDeviceCount = 0;
            m_nClientCount = 0;

            m_bMacro = 0;
            m_bMap = 0;
            m_bATMPOS = 0;
        }
    }
}
