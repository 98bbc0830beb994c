/*
 * Holds the timing, HP and input-count figures for one stage of a blood-sucking action and streams
 * them as five 4-byte ints after the base data. Deserialize reads them in the same order and then
 * calls Deserialize_End.
 */
using System.IO;


namespace GameData
{
    public class SuckBloodStage : DataStructure
    {
        #region Serialize
        [PartialSection("Serialize")]
        public int time;
        [PartialSection("Serialize")]
        public int suckHp;//吸取
        [PartialSection("Serialize")]
        public int damageHp;
        [PartialSection("Serialize")]
        public int attackerClickTimes;//攻击者输入动作
        [PartialSection("Serialize")]
        public int targetClickTimes;//受击者输入动作

        #endregion

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            // Each stage is written inside SuckBloodData, after its key and its presence flag.
            bw.Write(time);
            bw.Write(suckHp);
            bw.Write(damageHp);
            bw.Write(attackerClickTimes);
            bw.Write(targetClickTimes);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            
            time = br.ReadInt32();
            suckHp = br.ReadInt32();
            damageHp = br.ReadInt32();
            attackerClickTimes = br.ReadInt32();
            targetClickTimes = br.ReadInt32();

            Deserialize_End();
        }
    }
}
