/*
 * Describes one video phrase: the result flag, the alive hero counts of both sides and the text.
 * These are streamed after the base data as three 4-byte ints and a string.
 */
using System.IO;

namespace GameData
{
    public class VideoTag : DataStructure
    {
        #region Serialize
        /// <summary>
        /// VideoLanguage sets this to 1 only for a "win" attribute, and VideoTagLanguage matches on
        /// it exactly.
        /// </summary>
        [PartialSection("Serialize")]
		public int result;     //结果0失败, 1胜利
        [PartialSection("Serialize")]
        public int self_alive_hero_num;//已方剩余英雄数量
        [PartialSection("Serialize")]
        public int enemy_alive_hero_num;//敌方剩余英雄数量
        [PartialSection("Serialize")]
        public string desc;	         //语录描述
        #endregion

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(result);
            bw.Write(self_alive_hero_num);
            bw.Write(enemy_alive_hero_num);
            DataUtil.Write(bw, desc);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            result = br.ReadInt32();
            self_alive_hero_num = br.ReadInt32();
            enemy_alive_hero_num = br.ReadInt32();
            desc = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
}
