/*
 * Stores three action indexes for a hit target's skill-state switch, written and read as three
 * ints after the base data.
 */
using System.IO;

namespace GameData
{
    public class BeAttackSwitchSkillData : DataStructure
    {
        [Serialize]
        public int CommonSkillEndActionIndex;//普通技能状态结束是下标
        [Serialize]
        public int NormalSkillBeginActionIndex;//受击方切换普通状态开始动作下标
        [Serialize]
        public int SwitchSkillBeginActionIndex;//受击方切换异常状态开始动作下标

        /// <summary>
        /// The field order must stay the same as in Deserialize.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(CommonSkillEndActionIndex);
            bw.Write(NormalSkillBeginActionIndex);
            bw.Write(SwitchSkillBeginActionIndex);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            CommonSkillEndActionIndex = br.ReadInt32();
            NormalSkillBeginActionIndex = br.ReadInt32();
            SwitchSkillBeginActionIndex = br.ReadInt32();
            Deserialize_End();
        }


        /// <summary>
        /// Builds a new object on every access with all three indexes at zero, so a caller can
        /// change the result without affecting other callers.
        /// </summary>
        public static BeAttackSwitchSkillData Clear
        {
            get
            {
                BeAttackSwitchSkillData data = new BeAttackSwitchSkillData();
                data.CommonSkillEndActionIndex = 0;
                data.NormalSkillBeginActionIndex = 0;
                data.SwitchSkillBeginActionIndex = 0;
                return data;
            }
        }
    }
}
