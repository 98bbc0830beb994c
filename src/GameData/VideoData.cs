/*
 * Holds the duration, video asset, skill icon names and sound name for a video and streams them
 * after the base data, with a presence flag before the duration. The static Clear property hands
 * out a freshly built instance with every field at its empty value.
 */
using System.IO;
using static GameData.XplCommon;

namespace GameData
{
    public class VideoData : DataStructure
    {
        #region Serialize
        [PartialSection("Serialize")]
        public FrameCast nDurationTime = FrameCast.Empty;	//持续时间
        [PartialSection("Serialize")]
        public string strVideoAsset = string.Empty;	        //视频动作名
        [PartialSection("Serialize")]
        public string strAtlasSkillName = string.Empty;	//显示Atlas技能图标名
        [PartialSection("Serialize")]
        public string strSpriteSkillName = string.Empty;	//显示Sprite技能图标名
        [PartialSection("Serialize")]
        public string strUniteSkillSound = string.Empty;	//合体技语音
        #endregion

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            // The duration gets a bool flag because it is an object. If the flag is false,
            // Deserialize keeps the FrameCast.Empty set by the field initializer.
            if(nDurationTime != null)
            {
                bw.Write(true);
                nDurationTime.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            // The four strings follow in declaration order.
            DataUtil.Write(bw, strVideoAsset);
            DataUtil.Write(bw, strAtlasSkillName);
            DataUtil.Write(bw, strSpriteSkillName);
            DataUtil.Write(bw, strUniteSkillSound);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            if(br.ReadBoolean())
            {
                nDurationTime = new FrameCast();
                nDurationTime.Deserialize(br);
            }

            strVideoAsset = DataUtil.ReadString(br);
            strAtlasSkillName = DataUtil.ReadString(br);
            strSpriteSkillName = DataUtil.ReadString(br);
            strUniteSkillSound = DataUtil.ReadString(br);
            Deserialize_End();
        }

		/// <summary>
		/// Each read of Clear constructs a new VideoData and does not reset any existing instance.
		/// </summary>
		public static VideoData Clear
		{
			get
			{
                VideoData data = new VideoData();
                data.nDurationTime = FrameCast.Empty;
                data.strVideoAsset = string.Empty;
                data.strAtlasSkillName = string.Empty;
                data.strSpriteSkillName = string.Empty;
                data.strUniteSkillSound = string.Empty;
                return data;
            }
		}
	}
}
