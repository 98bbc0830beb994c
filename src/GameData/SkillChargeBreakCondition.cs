/*
 * Pairs a charge break type with an integer parameter and stores both as Int32 values, the type
 * first.
 */
using System.IO;

namespace GameData
{
    public class SkillChargeBreakCondition : DataStructure
    {
        public SkillChargeBreakCondition()
            : base()
        {
        }


        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // The enum is stored by its numeric value, so renumbering SkillChargeBreakType members
            // changes how existing data is read.
            bw.Write((int)this.ESkillChargeBreakType);
            bw.Write(this.breakParam);

        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            this.ESkillChargeBreakType = (SkillChargeBreakType)br.ReadInt32();
            this.breakParam = br.ReadInt32();

            Deserialize_End();
        }

        [PartialSectionAttribute("Serialize")]
        public SkillChargeBreakType ESkillChargeBreakType;
        [PartialSectionAttribute("Serialize")]
        public int breakParam;
    }
}
