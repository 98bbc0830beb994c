/*
 * One-shot trigger that fires when a reported count reaches nCount.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_MonsterCount : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public int nMonsterID; // 怪物ID
        [PartialSection("Serialize")]
        public int nCount; // 存活数量

        /// <summary>
        /// arg[0] must be a boxed Int32 and is compared against nCount. For example, with nCount 5,
        /// a count of 4 does not fire, while 5 or 6 fires and sets bIsActive until Reset.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            Int32 nNum = (Int32)(arg[0]);

            if (nNum >= nCount)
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
            bw.Write(nCount);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nMonsterID = br.ReadInt32();
            nCount = br.ReadInt32();
            this.Deserialize_End();
        }

    }
}
