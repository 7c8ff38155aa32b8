namespace MSLib.Units
{
    using System;

    /// <summary>
    /// 유닛 정보 control 용 클래스
    /// </summary>
    /// <remarks>
    /// Status 변경, refresh, list 갱신 등 용도
    /// - TRF <-> ARS : CTRL_UNIT_INFO
    /// </remarks>
    [Serializable]
    public class UnitInfo : BaseCtrl
    {
        public byte[] m_aOID;       /// 장치 ID
        public string m_strName;    /// 장치 이름
        public UNIT_CAP m_nUnitCap; /// 장치 타입
        public PTZ_CAP m_nPtzCap;   /// PTZ 동작 용도
        public PLAY_CAP m_nPlayCap; /// play 속도
        public PLAY_SPEED_CAP m_nSpeedCap;  /// 일반 play 속도
        public PLAY_SPEED_CAP m_nSpeedSlowCap;  /// slow play 속도
        public uint m_nStatus;      /// 장치 상태

        /// <summary>
        /// The OID buffer is fixed at 10 bytes. Name starts empty rather than null.
        /// </summary>
        public UnitInfo()
        {
            m_nStatus = 0;
            m_nUnitCap = UNIT_CAP.NONE;
            m_nPtzCap = PTZ_CAP.NONE;
            m_nPlayCap = PLAY_CAP.NONE;
            m_nSpeedCap = PLAY_SPEED_CAP.NONE;
            m_nSpeedSlowCap = PLAY_SPEED_CAP.NONE;
            m_strName = "";
            m_aOID = new byte[10];
        }

        /// <summary>
        /// destructor
        /// </summary>
        ~UnitInfo()
        {
            m_strName = null;
            m_aOID = null;
        }
    }
}
