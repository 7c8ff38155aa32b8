/*
 * Holds a control unit's archive drive selection, which can be copied from another instance.
 */
namespace MSLib.Units
{
    using System;

    [Serializable]
    public class Archive : BaseCtrl
    {
        public DRIVE_INDEX m_ArchiveDisk;

        public Archive()
        {
            m_ArchiveDisk = DRIVE_INDEX.NONE;
        }

        /// <summary>
        /// Copies only the drive and leaves the inherited IDs as they are.
        /// </summary>
        public void CopyData(Archive source)
        {
            m_ArchiveDisk = source.m_ArchiveDisk;
        }
    }
}
