/*
 * Adds a model name, a box size and offset, and a skill file name to the entity template data,
 * appending them after the base fields in the binary layout. The constructor starts the inherited
 * skill dictionary empty, and the two overrides answer box queries straight from the stored
 * vectors.
 */
using System.IO;
using System.Collections.Generic;

namespace GameData
{
	/// Ä£ÐÍÄ£°å
	public class ModelTplData : EntityTplData
	{
        [PartialSection("Serialize")]
        public string strModelName;
        [PartialSection("Serialize")]
        public LSVector vecBoxSize;
        [PartialSection("Serialize")]
        public LSVector vecBoxOffset;
        [PartialSection("Serialize")]
        public string strSkillFile;

        /// <summary>
        /// Base fields are written first, so these four follow them in the stream, and Deserialize
        /// must read them after base.Deserialize.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, strModelName);
            DataUtil.Write(bw, vecBoxSize);
            DataUtil.Write(bw, vecBoxOffset);
            DataUtil.Write(bw, strSkillFile);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            strModelName = DataUtil.ReadString(br);
            vecBoxSize = DataUtil.ReadLSVector(br);
            vecBoxOffset = DataUtil.ReadLSVector(br);
            strSkillFile = DataUtil.ReadString(br);
            Deserialize_End();
        }

        public ModelTplData()
        {
            dicListSkill = new Dictionary<int, List<int>>();
        }

        public override LSVector GetBoxSize()
        {
            return vecBoxSize;
        }

        public override LSVector GetBoxOffSet()
        {
            return vecBoxOffset;
        }
    }
}
