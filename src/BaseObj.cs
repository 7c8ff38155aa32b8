namespace MSLib.Units
{
    using System;

    /// <summary>
    /// 모든 unit class의 base class
    /// </summary>
    /// <remarks>
    /// 모든 unit의 공통 데이터가 저장된다.
    /// </remarks>
    [Serializable]
    public class BaseObj
    {
        /// <summary>
        /// BaseObj class type
        /// </summary>
        public BASE_OBJ_TYPE m_nBaseType;

        /// <summary>
        /// Base for every message object; derived classes set their own type tag.
        /// </summary>
        public BaseObj()
        {
            m_nBaseType = BASE_OBJ_TYPE.NONE;
        }
    }

    /// <summary>
    /// GUI object의 capability, status 등을 전송시에 사용 하는 클래스
    /// </summary>
    /// <remarks>
    /// BaseObject class에서 instance ID와 삭제수 여부만 추가한다.
    /// </remarks>
    [Serializable]
    public class BaseCtrl : BaseObj
    {
        /// <summary>
        /// Unique ID
        /// </summary>
        public uint m_nUID;

        /// <summary>
        /// Parent Unique ID
        /// </summary>
        public uint m_nParentUID;

        /// <summary>
        /// Control messages carry their own and their parent's UID. A value of 0 is the unset
        /// default.
        /// </summary>
        public BaseCtrl()
        {
            m_nUID = 0;
            m_nParentUID = 0;
            m_nBaseType = BASE_OBJ_TYPE.CONTROL;
        }
    }
}
