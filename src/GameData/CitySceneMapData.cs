/*
 * Holds the assets and bounds for a city scene map: scene id, music and ambient sound names, asset
 * ids for the map, pick data and camera, left and right bounds for walking and for the camera, and
 * a list of SceneAmbient entries. Serialize writes them after the base fields, and CitySceneInfo
 * nests this stream inside its own. Deserialize must read them in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using GFramework;

namespace GameData
{
	/// <summary>
	/// auto generated
	/// </summary>
    public class CitySceneMapData : DataStructure
	{
        [PartialSection("Serialize")]
        public int nSceneId;
        /// 背景音乐
        [PartialSection("Serialize")]
        public string strBGM;
        /// 环境音效
        [PartialSection("Serialize")]
        public string strSoundAmb;
        /// 地图模型ID
        [PartialSection("Serialize")]
        public string strBaseAssetID;
        /// 逻辑地图ID
        [PartialSection("Serialize")]
        public string strPickDataAssetID;
        /// 相机模型ID
        [PartialSection("Serialize")]
        public string strCameraAssetID;
        /// 主角左边界
        [PartialSection("Serialize")]
        public int nWalkBoundLeft;
        /// 主角右边界
        [PartialSection("Serialize")]
        public int nWalkBoundRight;
        /// 相机左边界
        [PartialSection("Serialize")]
        public int nCameraBoundLeft;
        /// 相机右边界
        [PartialSection("Serialize")]
        public int nCameraBoundRight;

        /// 环境
        [PartialSection("Serialize")]
        public List<SceneAmbient> ambientList;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
        bw.Write(nSceneId);
        DataUtil.Write(bw, strBGM);
        DataUtil.Write(bw, strSoundAmb);
        DataUtil.Write(bw, strBaseAssetID);
        DataUtil.Write(bw, strPickDataAssetID);
        DataUtil.Write(bw, strCameraAssetID);
        // Bounds are plain ints written left then right, with the walk pair before the camera
        // pair; Deserialize reads them in the same sequence.
        bw.Write(nWalkBoundLeft);
        bw.Write(nWalkBoundRight);
        bw.Write(nCameraBoundLeft);
        bw.Write(nCameraBoundRight);
            // Ambient list layout: the count, or -1 when null, then for each element a presence
            // flag followed by that SceneAmbient's data.
            if (ambientList != null)
        {
        bw.Write(ambientList.Count);
        for (int i = 0; i < ambientList.Count; i++)
		{
        if (ambientList[i] != null)
        {
        bw.Write(true);
        ambientList[i].Serialize(bw);
        }
        else
        {
        bw.Write(false);
        }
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
                nSceneId = br.ReadInt32();
                strBGM = DataUtil.ReadString(br);
                strSoundAmb = DataUtil.ReadString(br);
                strBaseAssetID = DataUtil.ReadString(br);
                strPickDataAssetID = DataUtil.ReadString(br);
                strCameraAssetID = DataUtil.ReadString(br);
                nWalkBoundLeft = br.ReadInt32();
                nWalkBoundRight = br.ReadInt32();
                nCameraBoundLeft = br.ReadInt32();
                nCameraBoundRight = br.ReadInt32();
            var ambientListLength = br.ReadInt32();
            // ambientList has no initializer, so -1 leaves it null on a new instance, while 0
            // yields an empty list. Elements whose flag is false stay as null entries.
            if (ambientListLength != -1)
                {
                    ambientList = new List<SceneAmbient>();
            for (int i = 0; i < ambientListLength; i++)
		    {
            SceneAmbient ambient = null;
            if (br.ReadBoolean())
                    {
                        ambient = new SceneAmbient();
                        ambient.Deserialize(br);
                    }
                    ambientList.Add(ambient);
		    }
            }

            // Called once all fields, including the ambient list, have been read.
            Deserialize_End();
        }
    }
}
