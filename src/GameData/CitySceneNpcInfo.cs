/*
 * Holds one city-scene NPC's placement record and writes it to or rebuilds it from a binary
 * stream. The record covers its template, name, position, two pairs of trigger radii, HUD text and
 * voice strings, and a talk offset. Serialize and Deserialize each let the base class handle its
 * own part first, then walk the same fields in the same order, so that shared order defines the
 * byte layout.
 */
using System.IO;
namespace GameData
{
    public class CitySceneNpcInfo : DataStructure
    {
        [PartialSection("Serialize")]
        public int nId; // 此id暂时没用上
        [PartialSection("Serialize")]
        public int nTemplateId; // 模板id
        [PartialSection("Serialize")]
        public string strName = ""; // npc名
        [PartialSection("Serialize")]
        public LSVector vecPos; // npc位置
        [PartialSection("Serialize")]
        public int nTriggerAreaX; // 触发碰撞半径x
        [PartialSection("Serialize")]
        public int nTriggerAreaY; // 触发碰撞半径y
        [PartialSection("Serialize")]
        public int nHudTriggerAreaX; // hud的碰撞半径x
        [PartialSection("Serialize")]
        public int nHudTriggerAreaY; // hud的碰撞半径y
        [PartialSection("Serialize")]
        public string strHudCont = ""; // hud的内容
        [PartialSection("Serialize")]
        public string strHudVoice = ""; // hud的语音播放串
        [PartialSection("Serialize")]
        public LSVector talkOffsetPos; // 说话的偏移位置

        /// <summary>
        /// Ints go straight through BinaryWriter as 4 bytes each, while strings and vectors go
        /// through DataUtil, whose matching readers Deserialize uses.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(nId);
            bw.Write(nTemplateId);
            DataUtil.Write(bw, strName);
            DataUtil.Write(bw, vecPos);
            bw.Write(nTriggerAreaX);
            bw.Write(nTriggerAreaY);
            bw.Write(nHudTriggerAreaX);
            bw.Write(nHudTriggerAreaY);
            DataUtil.Write(bw, strHudCont);
            DataUtil.Write(bw, strHudVoice);
            DataUtil.Write(bw, talkOffsetPos);
        }

        /// <summary>
        /// Reads fields in exactly the order Serialize wrote them; adding, removing or reordering a
        /// field in one method but not the other shifts every later read.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
			
            nId = br.ReadInt32();
            nTemplateId = br.ReadInt32();
            strName = DataUtil.ReadString(br);
            vecPos = DataUtil.ReadLSVector(br);
            nTriggerAreaX = br.ReadInt32();
            nTriggerAreaY = br.ReadInt32();
            nHudTriggerAreaX = br.ReadInt32();
            nHudTriggerAreaY = br.ReadInt32();
            strHudCont = DataUtil.ReadString(br);
            strHudVoice = DataUtil.ReadString(br);
            talkOffsetPos = DataUtil.ReadLSVector(br);
            Deserialize_End();
        }
        
    }
}
