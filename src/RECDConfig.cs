namespace MSLib.Units
{
    using System;

    /// <summary>
    /// Configuration import 용도로 사용하는 클래스
    /// </summary>
    /// <remarks>
    /// - RDS -> DVS : CTRL_RESET_CFG
    /// </remarks>
    [Serializable]
    public class CfgImport : BaseCtrl
    {
        /// <summary>
        /// Unit Type ( FORWARD / ARS / INS / SMR... )
        /// </summary>
        public UNIT_TYPE m_nUnitType;

        /// <summary>
        /// Configuration file name
        /// </summary>
        public string m_strFileName;

        /// <summary>
        /// Configuration file size
        /// </summary>
        public uint m_nFileSize;

        /// <summary>
        /// Configuration loading rate
        /// </summary>
        public uint m_nProgress;

        /// <summary>
        /// Import 설정 동작
        /// </summary>
        public int m_nParam;

        /// <summary>
        /// The param field selects the import behaviour; 0 is the default.
        /// </summary>
        public CfgImport()
        {
            m_nUnitType = UNIT_TYPE.NONE;
            m_nFileSize = 0;
            m_nProgress = 0;
            m_nParam = 0;
            m_strFileName = "";
        }
    }

    /// <summary>
    /// Configuration export 용도로 사용하는 클래스
    /// </summary>
    /// <remarks>
    /// - RDS -> DVS : CTRL_BACKUP_CFG
    /// </remarks>
    [Serializable]
    public class CfgExport : BaseCtrl
    {
        /// <summary>
        /// Unit ID
        /// </summary>
        public byte[] m_byteOID;

        /// <summary>
        /// Unit Type ( FORWARD / ARS / INS / SMR... )
        /// </summary>
        public UNIT_TYPE m_nUnitType;

        /// <summary>
        /// Configuration file name
        /// </summary>
        public string m_strFileName;

        /// <summary>
        /// Configuration file name
        /// </summary>
        public string m_strFileName2;

        /// <summary>
        /// Configuration file size
        /// </summary>
        public uint m_nFileSize;

        /// <summary>
        /// Both file names start empty, and the unit ID buffer is 10 bytes.
        /// </summary>
        public CfgExport()
        {
            m_nUnitType = UNIT_TYPE.NONE;
            m_nFileSize = 0;
            m_byteOID = new byte[10];

            m_strFileName = "";
            m_strFileName2 = "";
        }
    }
}
