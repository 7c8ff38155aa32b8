/*
 * Checks what the unit message objects copy and serialize. Record and Archive are each tested
 * through CopyData, which must copy the payload fields while leaving the target's own UID, parent
 * UID and base type alone. PtzCtrl, together with its nested list items, must survive a
 * BinaryFormatter round trip.
 */
namespace MSLib.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization.Formatters.Binary;
    using MSLib.Units;
    using Xunit;
    using Record = MSLib.Units.Record;

    public class UnitsTests
    {
        [Fact]
        public void RecordCopyDataCopiesEveryFieldButTheIdentity()
        {
            Record source = new Record();
            source.m_nUID = 7;
            source.m_nParentUID = 8;
            source.m_nBaseType = BASE_OBJ_TYPE.NONE;

            // Each field of Record gets its own value, away from the defaults.
            int n = 40;
            // Only fields declared on Record itself are filled, so the identity fields of the base
            // class keep 7 and 8. Each field gets the next number from 41 on, cast to the field's
            // enum or converted to its numeric type.
            foreach (FieldInfo field in typeof(Record).GetFields())
            {
                if (field.DeclaringType == typeof(Record))
                {
                    n++;
                    field.SetValue(source, field.FieldType.IsEnum ? Enum.ToObject(field.FieldType, n) : Convert.ChangeType(n, field.FieldType));
                }
            }

            Record target = new Record();
            target.m_nUID = 70;
            target.m_nParentUID = 80;
            target.CopyData(source);

            foreach (FieldInfo field in typeof(Record).GetFields())
            {
                if (field.DeclaringType == typeof(Record))
                {
                    Assert.Equal(field.GetValue(source), field.GetValue(target));
                }
            }
            // The target keeps its own identity, and it keeps base type CONTROL even though the
            // source was set to NONE.
            Assert.Equal(70u, target.m_nUID);
            Assert.Equal(80u, target.m_nParentUID);
            Assert.Equal(BASE_OBJ_TYPE.CONTROL, target.m_nBaseType);
        }

        [Fact]
        public void ArchiveCopyDataCopiesOnlyTheDisk()
        {
            Archive source = new Archive();
            source.m_nUID = 7;
            source.m_nParentUID = 8;
            source.m_ArchiveDisk = (DRIVE_INDEX)2;

            Archive target = new Archive();
            target.CopyData(source);

            Assert.Equal((DRIVE_INDEX)2, target.m_ArchiveDisk);
            // Only the disk is copied, so the new target's UID and parent UID stay at 0.
            Assert.Equal(0u, target.m_nUID);
            Assert.Equal(0u, target.m_nParentUID);
        }

        [Fact]
        public void PtzCtrlWithMiniMapItemsIsSent()
        {
            PtzCtrl source = new PtzCtrl();
            PtzCtrl.ListItem item = new PtzCtrl.ListItem();
            item.m_nIndex = 3;
            item.m_strName = "Gate";
            source.m_lstItem.Add(item);

            // BinaryFormatter throws if PtzCtrl or its nested ListItem is not serializable, so
            // this round trip checks both types.
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                PtzCtrl target = (PtzCtrl)formatter.Deserialize(stream);

                Assert.Equal(3u, target.m_lstItem[0].m_nIndex);
                Assert.Equal("Gate", target.m_lstItem[0].m_strName);
            }
        }
    }
}
