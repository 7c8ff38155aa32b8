namespace MSLib.Units
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Media control 용도로 사용하는 클래스
    /// </summary>
    /// <remarks>
    /// - GDS -> TRF : MEDIA_CTRL / MEDIAMODEL_CTRL / CTRL_MEDIA_VOD
    /// </remarks>
    [Serializable]
    public class MediaCtrl : BaseCtrl
    {
        /// <summary>
        /// Video Unique ID
        /// </summary>
        public uint m_nVideoUID;

        /// <summary>
        /// Media Unique ID
        /// </summary>
        public List<uint> m_lstMediaID;

        /// <summary>
        /// Media Control Command
        /// </summary>
        public MEDIA_CONTROL m_nControl;

        /// <summary>
        /// Media playback speed
        /// </summary>
        public int m_nSpeed;

        /// <summary>
        /// Search Sync mode
        /// </summary>
        public bool m_isSyncMode;

        /// <summary>
        /// Time Search용 Time 정보
        /// </summary>
        public DateTime m_tStart;
        public DateTime m_tEnd;

        /// <summary>
        /// The media ID list starts empty, not null, so callers may add to it directly. The control
        /// defaults to STOP.
        /// </summary>
        public MediaCtrl()
        {
            m_nVideoUID = 0;
            m_lstMediaID = new List<uint>();
            m_nControl = MEDIA_CONTROL.STOP;
            m_nSpeed = 0;
            m_isSyncMode = false;
        }
    }
}
