/*
 * One-shot trigger that fires when the monster with id nMonsterID reports a life value at or below
 * nLifePre.
 */
using System;

namespace GameData
{

    [Serializable]
    public class Trigger_BossLife : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public Int64 nMonsterID; // 怪物ID
        [PartialSection("Serialize")]
        public Int32 nLifePre; // 生命百分比

        /// <summary>
        /// Expects arg[0] and arg[1] as boxed Int64 values, since unboxing another numeric type
        /// throws. For example, with nLifePre 30, a life of 30 or 25 fires and sets bIsActive,
        /// while 31 does not; later calls return false until Reset.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            Int64 ID = (Int64)(arg[0]);
            Int64 nLife = (Int64)(arg[1]);

            if (nMonsterID != ID)
                return false;

            if (nLife <= nLifePre)
            {
                bIsActive = true;
                return true;
            }

            return false;
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nMonsterID);
            bw.Write(nLifePre);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nMonsterID = br.ReadInt64();
            nLifePre = br.ReadInt32();
            this.Deserialize_End();
        }
    }
}
