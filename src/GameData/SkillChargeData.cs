/*
 * Holds the settings shared by one charge skill and its list of stages, and copies them to and
 * from the binary stream. The order is BeginAct, HideChargeUI, the two enum values as ints,
 * IsCanMove, NoStageUpSkill, a flagged break condition, then the stage list with its count first.
 * Deserialize must mirror that order field for field, and it calls Deserialize_End only after the
 * stages have been read.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    /// <summary>
    /// 技能蓄力数据: the settings shared by a whole charge (acting, move rule, break condition,
    /// what to use on failure and success) and its stages in order.
    /// </summary>
    public class SkillChargeData : DataStructure
    {
        public SkillChargeData()
            : base()
        {
            // The stage list starts empty, so a new record writes a count of 0 rather than -1.
            SkillChargeStageDataList = new List<SkillChargeStageData>();
        }


        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, this.BeginAct);
            bw.Write(this.HideChargeUI);
            // Enums are written as their int values, so renumbering an enum member changes the
            // meaning of binaries already written.
            bw.Write((int)this.EChargeFailUseSkillType);
            bw.Write((int)this.EChargeSuccessUseSkillType);
            bw.Write(this.IsCanMove);
            bw.Write(this.NoStageUpSkill);
            // A true flag comes before the condition's data; false alone means there is none.
            if (this.skillChargeBreakCondition != null)
            {
                bw.Write(true);
                this.skillChargeBreakCondition.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            if (this.SkillChargeStageDataList != null)
            {
                bw.Write(this.SkillChargeStageDataList.Count);
                for (int i = 0; i < this.SkillChargeStageDataList.Count; i++)
                {
                    // Stages have no per-item null flag, unlike the lists in PkSwopData, so every
                    // entry must be non-null here, and Deserialize reads each stage with no flag.
                    this.SkillChargeStageDataList[i].Serialize(bw);
                }
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            this.BeginAct = DataUtil.ReadString(br);
            this.HideChargeUI = br.ReadInt32();
            this.EChargeFailUseSkillType = (ChargeFailUseSkillType)br.ReadInt32();
            this.EChargeSuccessUseSkillType = (ChargeSuccessUseSkillType)br.ReadInt32();
            this.IsCanMove = br.ReadBoolean();
            this.NoStageUpSkill = br.ReadInt32();
            // A false flag leaves skillChargeBreakCondition as it was rather than setting it to
            // null.
            if (br.ReadBoolean())
            {
                this.skillChargeBreakCondition = new SkillChargeBreakCondition();
                this.skillChargeBreakCondition.Deserialize(br);
            }
            int nCountStageDataList = br.ReadInt32();
            // On -1 the existing list is kept. Otherwise it is replaced by a new list sized to the
            // count; for example, a count of 3 reads three stages in order.
            if (nCountStageDataList != -1)
            {
                SkillChargeStageDataList = new List<SkillChargeStageData>(nCountStageDataList);
                for (int i = 0; i < nCountStageDataList; i++)
                {
                    SkillChargeStageData stage = new SkillChargeStageData();
                    stage.Deserialize(br);
                    SkillChargeStageDataList.Add(stage);
                }
            }

            Deserialize_End();
        }

        [PartialSectionAttribute("Serialize")]
        public string BeginAct;
        [PartialSectionAttribute("Serialize")]
        public int HideChargeUI;
        [PartialSectionAttribute("Serialize")]
        public ChargeFailUseSkillType EChargeFailUseSkillType;
        [PartialSectionAttribute("Serialize")]
        public ChargeSuccessUseSkillType EChargeSuccessUseSkillType;
        [PartialSectionAttribute("Serialize")]
        public bool IsCanMove;
        [PartialSectionAttribute("Serialize")]
        public int NoStageUpSkill;
        [PartialSectionAttribute("Serialize")]
        public SkillChargeBreakCondition skillChargeBreakCondition;
        [PartialSectionAttribute("Serialize")]
        public List<SkillChargeStageData> SkillChargeStageDataList;
    }
}
