/*
 * Holds one combined-skill entry made of an index, three skill ids and two icon strings. These are
 * streamed after the base data in declaration order, and Deserialize mirrors Serialize before it
 * calls Deserialize_End.
 */
using System.IO;
using static GameData.XplCommon;

namespace GameData
{
    public class UniteSkillData : DataStructure
    {
        #region Serialize

        [PartialSection("Serialize")]
        public int Index;

        [PartialSection("Serialize")]
        public int WaitSkillId;

        [PartialSection("Serialize")]
        public int MainSkillId;

        [PartialSection("Serialize")]
        public int SubSkillId;

        [PartialSection("Serialize")]
        public string Icon;

        [PartialSection("Serialize")]
        public string IconAtlas;
        
        #endregion

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(Index);
            bw.Write(WaitSkillId);
            bw.Write(MainSkillId);
            bw.Write(SubSkillId);
            DataUtil.Write(bw, Icon);
            DataUtil.Write(bw, IconAtlas);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            Index = br.ReadInt32();
            WaitSkillId = br.ReadInt32();
            MainSkillId = br.ReadInt32();
            SubSkillId = br.ReadInt32();
            Icon = DataUtil.ReadString(br);
            IconAtlas = DataUtil.ReadString(br);
            Deserialize_End();
        }

        /// <summary>
        /// Builds and returns a new instance each call rather than emptying an existing one. Index
        /// is set to 0, which is already its default, the skill ids stay 0 and the icon strings
        /// stay null.
        /// </summary>
        public static UniteSkillData Clear()
        {
            UniteSkillData clearData = new UniteSkillData();
            clearData.Index = 0;
            return clearData;
        }
    }
}
