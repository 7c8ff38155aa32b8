namespace MSLib.Units
{
    using System;

    /// <summary>
    /// Media session 용 클래스
    /// </summary>
    /// <remarks>
    /// media의 capability를 확인, media session 설정 등의 용도로 사용
    /// - DRF <-> ARS : MEDIA_REQ / MEDIAMODEL_REQ
    /// - GDS (DRC) -> TRF (RDF) : MEDIAMANAGER_REQ
    /// </remarks>
    [Serializable]
    public class MediaReq : BaseCtrl
    {
        /// <summary>
        /// Parent Video Unique ID
        /// </summary>
        public uint m_nVideoUID;

        /// <summary>
        /// Media Unique ID
        /// </summary>
        public uint m_nMediaID;

        /// <summary>
        /// ARS의 MID
        /// </summary>
        public uint m_nAgentMID;

        /// <summary>
        /// Unit ID
        /// </summary>
        public byte[] m_aOID;

        /// <summary>
        /// Media Stream Type
        /// </summary>
        public STREAM_TYPE m_nStreamType;

        public CLIENT_PROTOCOL_TYPE m_nPtclType;

        /// <summary>
        /// Multi casting MID in DVS
        /// </summary>
        public uint m_nMulticastMID;

        /// <summary>
        /// Multi casting IP Address
        /// </summary>
        public string m_strMulticastIP;

        /// <summary>
        /// Multi casting Port
        /// </summary>
        public UInt16 m_nMulticastPort;

        /// <summary>
        /// Multi casting Time-to-live
        /// </summary>
        public UInt16 m_nTtl;

        public DateTime m_tStart;
        public DateTime m_tEnd;
        public uint m_nStartTime;
        public uint m_nEndTime;


        public bool m_bUseExtDrive;
        public DRIVE_INDEX m_nExtDriveType;
        public int m_nProfileID;

        /// <summary>
        /// Defaults to TCP and the primary live profile. Start/end DateTimes and the multicast IP
        /// are left at default/null.
        /// </summary>
        public MediaReq()
        {
            m_nVideoUID = 0;
            m_nMediaID = 0;
            m_nAgentMID = 0;
            m_nStreamType = STREAM_TYPE.NONE;
            m_nPtclType = CLIENT_PROTOCOL_TYPE.TCP;
            m_nMulticastMID = 0;
            m_nMulticastPort = 0;
            m_nTtl = 0;

            m_bUseExtDrive = false;
            m_nExtDriveType = DRIVE_INDEX.NONE;

            // Unit ID buffer is 10 bytes, matching the other message classes.
            m_aOID = new byte[10];

            m_nProfileID = (int)PROFILE_LIVE.PRIMARY;

            m_nStartTime = 0;
            m_nEndTime = 0;
        }
    }
}
