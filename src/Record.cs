/*
 * Holds one recording schedule's settings for a control unit. The constructor sets the defaults,
 * and CopyData overwrites one instance field by field from another.
 */
namespace MSLib.Units
{
    using System;

    [Serializable]
    public class Record : BaseCtrl
    {
        public uint m_nScheduleUID;
        public RECORD_TYPE m_nRecType;
        /// <summary>
        /// Pre and post times for each event source: motion, alarm, video loss and IV. Every pre
        /// time starts at 0, and the post times start at 10 except for video loss, which starts at
        /// 0.
        /// </summary>
        public uint m_nMotionPreRecTime;
        public uint m_nMotionPostRecTime;
        public uint m_nAlarmPreRecTime;
        public uint m_nAlarmPostRecTime;
        public uint m_nVlossPreRecTime;
        public uint m_nVlossPostRecTime;
        public uint m_nIVPreRecTime;
        public uint m_nIVPostRecTime;
        /// <summary>
        /// Frame type and rate for normal and event recording, plus a max pair for each. All four
        /// frame types start at all frames and all four rates start at 30.
        /// </summary>
        public REC_FRAME_TYPE m_NormalRecFrameType;
        public int m_NormalRecFPS;
        public REC_FRAME_TYPE m_EventRecFrameType;
        public int m_EventRecFPS;
        public REC_FRAME_TYPE m_NormalMaxRecFrameType;
        public int m_NormalMaxRecFPS;
        public REC_FRAME_TYPE m_EventMaxRecFrameType;
        public int m_EventMaxRecFPS;
        /// <summary>
        /// The configured disk and the disk in use are kept in separate fields, and both start at
        /// NONE.
        /// </summary>
        public DRIVE_INDEX m_RecDisk;
        public DRIVE_INDEX m_CurrRecDisk;
        public bool m_isStartManual;
        public int m_nAutoRemoveDay;    // 0일 경우 Off(default값으로 사용됨) 1~15
        public DRIVE_INDEX m_RemovedRecDisk;    // Schedule removal후 이전된 Disk정보
        public uint m_nRemovedScheduleUID;      // Schedule removal후 Disk에서 제거되지 않은 ScheduleUID 정보

        public Record()
        {
            m_isStartManual = false;

            m_nScheduleUID = 0;
            m_nRecType = RECORD_TYPE.NONE;
            m_nMotionPreRecTime = 0;
            m_nMotionPostRecTime = 10;
            m_nAlarmPreRecTime = 0;
            m_nAlarmPostRecTime = 10;
            m_nVlossPreRecTime = 0;
            m_nVlossPostRecTime = 0;
            m_nIVPreRecTime = 0;
            m_nIVPostRecTime = 10;
            m_NormalRecFrameType = REC_FRAME_TYPE.ALL_FRAMES;
            m_NormalRecFPS = 30;
            m_EventRecFrameType = REC_FRAME_TYPE.ALL_FRAMES;
            m_EventRecFPS = 30;
            m_NormalMaxRecFrameType = REC_FRAME_TYPE.ALL_FRAMES;
            m_NormalMaxRecFPS = 30;
            m_EventMaxRecFrameType = REC_FRAME_TYPE.ALL_FRAMES;
            m_EventMaxRecFPS = 30;
            m_RecDisk = DRIVE_INDEX.NONE;
            m_CurrRecDisk = DRIVE_INDEX.NONE;
            m_nAutoRemoveDay = 0;

            m_RemovedRecDisk = DRIVE_INDEX.NONE;
            m_nRemovedScheduleUID = 0;
        }

        /// <summary>
        /// Copies all 24 fields this class declares but not the inherited m_nUID, m_nParentUID or
        /// m_nBaseType, so the target keeps its identity. A null source throws
        /// NullReferenceException. Any field added to Record must also be added here, or copies
        /// will keep the target's old value for it.
        /// </summary>
        public void CopyData(Record source)
        {
            m_nScheduleUID = source.m_nScheduleUID;
            m_nRecType = source.m_nRecType;
            m_nMotionPreRecTime = source.m_nMotionPreRecTime;
            m_nMotionPostRecTime = source.m_nMotionPostRecTime;
            m_nAlarmPreRecTime = source.m_nAlarmPreRecTime;
            m_nAlarmPostRecTime = source.m_nAlarmPostRecTime;
            m_nVlossPreRecTime = source.m_nVlossPreRecTime;
            m_nVlossPostRecTime = source.m_nVlossPostRecTime;
            m_nIVPreRecTime = source.m_nIVPreRecTime;
            m_nIVPostRecTime = source.m_nIVPostRecTime;
            m_NormalRecFrameType = source.m_NormalRecFrameType;
            m_NormalRecFPS = source.m_NormalRecFPS;
            m_EventRecFrameType = source.m_EventRecFrameType;
            m_EventRecFPS = source.m_EventRecFPS;
            m_NormalMaxRecFrameType = source.m_NormalMaxRecFrameType;
            m_NormalMaxRecFPS = source.m_NormalMaxRecFPS;
            m_EventMaxRecFrameType = source.m_EventMaxRecFrameType;
            m_EventMaxRecFPS = source.m_EventMaxRecFPS;
            m_RecDisk = source.m_RecDisk;
            m_CurrRecDisk = source.m_CurrRecDisk;
            m_isStartManual = source.m_isStartManual;
            m_nAutoRemoveDay = source.m_nAutoRemoveDay;
            m_RemovedRecDisk = source.m_RemovedRecDisk;
            m_nRemovedScheduleUID = source.m_nRemovedScheduleUID;
        }
    }
}
