/*
 * Holds one summon point's AI parameters. ParseCommandData copies them from a Commander table row,
 * and Serialize and Deserialize write and read them after the base class's data, in the same fixed
 * order.
 */
using System;
using System.IO;
using Tableload;

namespace GameData
{
    /// <summary>
    /// 召唤点AI参数：when and how many of a template a summon point calls up (Commander table).
    /// </summary>
    public class SummonAIData : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        //召唤物模板ID
        public int TemplateID;

        [PartialSectionAttribute("Serialize")]
        //召唤点类型
        public SummonAIKind kind = SummonAIKind.SAK_Time;

        [PartialSectionAttribute("Serialize")]
        //召唤类型参数
        public int param;

        [PartialSectionAttribute("Serialize")]
        //召唤个数
        public int nSummonCount;

        [PartialSectionAttribute("Serialize")]
        //召唤时间秒
        public float fSummonTime;

        [PartialSectionAttribute("Serialize")]
        //首次召唤
        public bool bFirstSummon;

        /// <summary>
        /// Takes the summon columns of one Commander row.
        /// </summary>
        public void ParseCommandData(StrucCTblCommander temp)
        {
            TemplateID = temp.m_nTemplateID;
            // The table's integer becomes the SummonAIKind of the same value, and Serialize writes
            // it back as that int.
            kind = (SummonAIKind)temp.m_nSummonPointKind;
            param = temp.m_nKindParam;
            nSummonCount = temp.m_nSummonCount;
            fSummonTime = (float)temp.m_dSummonTime;
            // Only 1 sets the flag; 0 or any other value leaves it false.
            bFirstSummon = temp.m_nFirstSummon == 1;
        }

        public override void Serialize(BinaryWriter bw)
        {
            // Base data goes first, and Deserialize reads the base first too. The field order here
            // must match the reads there, or every later value shifts.
            base.Serialize(bw);
            bw.Write(TemplateID);
            bw.Write((int)kind);
            bw.Write(param);
            bw.Write(nSummonCount);
            bw.Write(fSummonTime);
            bw.Write(bFirstSummon);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            TemplateID = br.ReadInt32();
            kind = (SummonAIKind)br.ReadInt32();
            param = br.ReadInt32();
            nSummonCount = br.ReadInt32();
            fSummonTime = br.ReadSingle();
            bFirstSummon = br.ReadBoolean();
            // Called only after every field has been read back.
            Deserialize_End();
        }
    }
}
