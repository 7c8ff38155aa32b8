namespace MSLib.Units
{
    using System;

    /// <summary>
    /// S/W upgrade 용도로 사용하는 클래스
    /// </summary>
    /// <remarks>
    /// - RDS -> DVS : CTRL_SWUPGRADE
    /// </remarks>
    [Serializable]
    public class SwUpgrade : BaseCtrl
    {
        /// <summary>
        /// Unit Type ( FORWARD / ARS / INS / SMR... )
        /// </summary>
        public UNIT_TYPE m_nUnitType;

        /// <summary>
        /// Firmware File name
        /// </summary>
        public string m_strFileName;

        /// <summary>
        /// Firmware file size
        /// </summary>
        public uint m_nFileSize;

        /// <summary>
        /// Firmware loading rate
        /// </summary>
        public uint m_nProgress;

        /// <summary>
        /// Size and progress start at 0 and the file name starts empty.
        /// </summary>
        public SwUpgrade()
        {
            m_nUnitType = UNIT_TYPE.NONE;
            m_nFileSize = 0;
            m_nProgress = 0;

            m_strFileName = "";
        }
    }
}
