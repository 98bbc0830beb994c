/*
 * Trigger that fires once a given monster's life falls to or below a set value; it stores the
 * monster ID and threshold after the base trigger data.
 */
using System.IO;

namespace GameData
{
    public class Trigger_BossLifeLoop : Stage_TriggerUnit
    {
        // Boss血量改变触发器

        [PartialSection("Serialize")]
        public long nMonsterID;
        [PartialSection("Serialize")]
        public int nLifePre;

        public override bool CheckIsTrigger(object[] arg)
        {
            // An active trigger reports false regardless of the arguments.
            if (bIsActive)
            {
                return false;
            }
            // arg[0] and arg[1] must hold boxed long values; unboxing any other type throws
            // InvalidCastException.
            long curmonmsterID = (long)arg[0];
            long curlife = (long)arg[1];
            if (nMonsterID != curmonmsterID)
            {
                return false;
            }
            // Example: with nLifePre 500, a life of 500 fires and 501 does not.
            if (curlife <= nLifePre)
            {
                //血量小于设置
                return true;
            }
            return false;
        }

        public override void Reset()
        {
            base.Reset();
        }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // Writes an 8-byte ID and then a 4-byte threshold, read back by ReadInt64 and
            // ReadInt32.
            bw.Write(nMonsterID);
            bw.Write(nLifePre);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nMonsterID = br.ReadInt64();
            nLifePre = br.ReadInt32();
            Deserialize_End();
        }
    }
}
