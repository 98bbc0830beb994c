/*
 * Holds four energy-collection tuning integers with built-in defaults and round-trips them through
 * a binary stream after the base class's data.
 */
using System.IO;

namespace GameData
{
    public class CollectEnergyData : DataStructure
    {
        //旗帜能量趋近于一个比旗帜能量满值少一点的值
        [PartialSection("Serialize")]
        public int nEnergyStageMax = 3;             // 能量阶段最大值
        [PartialSection("Serialize")]
        public int nCollectEnergyPerSecond = 2500;    // 收集能量，每秒收集值
        [PartialSection("Serialize")]
        public int UpEnergyRemainNum = 2000;     //升级能量剩余   3000-1000=2000
        [PartialSection("Serialize")]
        public int nNotFullEnergyDropPerSecond = 100;    // 能量未满时扣除的量

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nEnergyStageMax);
            bw.Write(nCollectEnergyPerSecond);
            bw.Write(UpEnergyRemainNum);
            bw.Write(nNotFullEnergyDropPerSecond);
        }

        /// <summary>
        /// The field-initializer defaults matter only for instances that are never deserialized,
        /// because reading overwrites all four values in the order Serialize wrote them.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nEnergyStageMax = br.ReadInt32();
            nCollectEnergyPerSecond = br.ReadInt32();
            UpEnergyRemainNum = br.ReadInt32();
            nNotFullEnergyDropPerSecond = br.ReadInt32();
            Deserialize_End();
        }
    }
}
