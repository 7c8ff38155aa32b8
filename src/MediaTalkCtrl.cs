namespace MSLib.Units
{
    using System;

    /// <summary>
    /// Media talk control 용도로 사용하는 클래스
    /// </summary>
    /// <remarks>
    /// - GDS -> TRF : MEDIATALK_CTRL
    /// </remarks>
    [Serializable]
    public class MediaTalkCtrl : BaseCtrl
    {
        /// <summary>
        /// Unit ID
        /// </summary>
        public byte[] m_btOID;

        /// <summary>
        /// Media Control Command
        /// </summary>
        public MEDIA_CONTROL m_nControl;

        /// <summary>
        /// Frame Data
        /// </summary>
        public byte[] m_btFrameData;

        /// <summary>
        /// Starts as TALK_STOP with no frame data; the frame data stays null until set.
        /// </summary>
        public MediaTalkCtrl()
        {
            m_nControl = MEDIA_CONTROL.TALK_STOP;

            m_btOID = new byte[10];

            m_btFrameData = null;
        }
    }
}
