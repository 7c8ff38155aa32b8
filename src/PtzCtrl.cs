namespace MSLib.Units
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// PTZ set 용도로 사용하는 클래스
    /// </summary>
    /// <remarks>
    /// - GDS -> TRF : CTRL_PTZ_SET
    /// </remarks>
    [Serializable]
    public class PtzCtrl : BaseCtrl
    {
        public PTZ_COMMAND m_nCommand;

        public PTZ_ACTION m_nAction;
        /// Command의 x,y축 값
        public int m_nX;
        public int m_nY;
        /// Command의 z축 값
        public int m_nZ;
        /// Preset ID or Channel ID ( further more ??? )
        /// Pattern ID는 의미없음
        public int m_nParam;
        /// 미니 맵에서 사용하는 list
        public List<ListItem> m_lstItem;

        /// Digital PT시 사용
        public int m_nX1;
        public int m_nY1;
        public int m_nX2;
        public int m_nY2;
        public int m_nTileWidth;
        public int m_nTileHeight;
        public int m_nHistory;
        public int m_nPan;
        public int m_nTilt;
        public int m_nZoom;
        public int m_nFrameWidth;
        public int m_nFrameHeight;

        /// <summary>
        /// Action, param, pan, tilt and zoom are not initialised and keep the field defaults. The
        /// item list starts empty.
        /// </summary>
        public PtzCtrl()
        {
            m_nCommand = PTZ_COMMAND.NONE;

            m_nX = 0;
            m_nY = 0;
            // 카메라 티 피틱 리이스에서만 의미있는 데이터.
            m_nZ = 0;
            m_nX1 = 0;
            m_nY1 = 0;
            m_nX2 = 0;
            m_nY2 = 0;
            m_nTileWidth = 0;
            m_nTileHeight = 0;
            m_nHistory = 0;

            m_nFrameWidth = 0;
            m_nFrameHeight = 0;

            m_lstItem = new List<ListItem>();
        }

        /// <summary>
        /// An item of the mini-map list: its index and name.
        /// </summary>
        [Serializable]
        public class ListItem
        {
            public uint m_nIndex;
            public string m_strName;

            public ListItem()
            {
                m_nIndex = 0;
                m_strName = "";
            }
        }
    }
}
