namespace MSLib.Units
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Time search용 class
    /// </summary>
    /// <remarks>
    /// - GDS <-> TRF : CTRL_VIDEO_SEARCH
    /// </remarks>
    [Serializable]
    public class SearchTime : BaseCtrl
    {
        /// <summary>
        /// 검색대상의 Unique ID
        /// </summary>
        public List<uint> m_lstUID;

        /// <summary>
        /// 검색대상의 Media 타입 ( live / playback / thumbnail... )
        /// </summary>
        public STREAM_TYPE m_nMediaType;

        /// <summary>
        /// 검색대상의 Record 타입 ( normal / event )
        /// </summary>
        public RECORD_TYPE m_nRecType;

        /// <summary>
        /// 검색대상의 Iv Event 타입 ( motion / alarm / VLoss / IV )
        /// </summary>
        public IV_EVENT_TYPE m_nIVEvtType;

        /// <summary>
        /// 검색시작시간
        /// </summary>
        public DateTime m_tStart;

        /// <summary>
        /// 검색종료시간
        /// </summary>
        public DateTime m_tEnd;

        /// <summary>
        /// 서버(Device) Time Zone Information
        /// </summary>
        public TimeZoneInfo m_TimeZoneInfo;

        /// <summary>
        /// 달력관련/날짜관련
        /// </summary>
        public byte[] m_aCalendar;

        /// <summary>
        /// 검색결과를 리턴할때 사용
        /// </summary>
        public List<RecordTime> m_lstRecTime;

        /// <summary>
        /// External Drive 사용 여부, Disable
        /// </summary>
        public bool m_bUseExtDrive;

        /// <summary>
        /// External Drive Index (NIW disk 0 , USB Disk 1 , USB Disk 2 )
        /// </summary>
        public DRIVE_INDEX m_nExtDiskType;

        /// <summary>
        /// The calendar holds 31 bytes, one per possible day of a month. The time zone stays null
        /// until the server fills it in.
        /// </summary>
        public SearchTime()
        {
            m_nMediaType = STREAM_TYPE.NONE;
            m_nRecType = RECORD_TYPE.NONE;
            m_nIVEvtType = IV_EVENT_TYPE.NONE;
            m_bUseExtDrive = false;
            m_nExtDiskType = DRIVE_INDEX.NONE;

            m_lstUID = new List<uint>();
            m_lstRecTime = new List<RecordTime>();

            m_aCalendar = new byte[31];
            m_TimeZoneInfo = null;
        }

        [Serializable]
        public class RecordTime
        {
            public byte[] m_aOID;
            public RECORD_TYPE m_nRecType;
            public IV_EVENT_TYPE m_nIVEvtType;
            public DateTime m_tStart;
            public DateTime m_tEnd;

            /// <summary>
            /// Each result's unit ID buffer is 10 bytes.
            /// </summary>
            public RecordTime()
            {
                m_nRecType = RECORD_TYPE.NONE;
                m_nIVEvtType = IV_EVENT_TYPE.NONE;
                m_aOID = new byte[10];
            }
        }
    }
}
