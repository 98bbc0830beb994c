/*
 * Holds a scene id and two asset names and moves them through a binary stream after the base data,
 * reading them back in the order they were written: id, scene asset, timeline asset.
 */
using GameData;
using System;
using System.IO;

namespace GameData
{    
    public class PerformSceneData : DataStructure
    {
        [PartialSection("Serialize")]
        public int nSceneId;
        /// <summary>
        /// 场景prefeb资源名称
        /// </summary>
        [PartialSection("Serialize")]
        public String sceneAssetId = "";
        /// <summary>
        /// 场景时间轴资源名称
        /// </summary>
        [PartialSection("Serialize")]
        public String timelineAssetId = "";

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nSceneId);
            // Both strings go through DataUtil, so Deserialize must read them with
            // DataUtil.ReadString.
            DataUtil.Write(bw, sceneAssetId);
            DataUtil.Write(bw, timelineAssetId);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nSceneId = br.ReadInt32();
            sceneAssetId = DataUtil.ReadString(br);
            timelineAssetId = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
}
