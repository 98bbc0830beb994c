/*
 * Describes a city scene: its id and type, nested map data, the ids of its jump points and of the
 * functions it contains, and small map settings. Serialize writes them after the base fields, with
 * CitySceneMapData's own stream nested inside, and Deserialize reads them back in the same order.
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
    public class CitySceneInfo : DataStructure
	{
        [PartialSection("Serialize")]
        public int nSceneId;
        /// 主城场景类型（系统相关）
        [PartialSection("Serialize")]
        public SceneDefine sceneType = SceneDefine.Home;
        /// 场景地图数据
        [PartialSection("Serialize")]
        public CitySceneMapData citySceneMapData = new CitySceneMapData();
        /// 场景跳转点列表
        [PartialSection("Serialize")]
        public List<int> CityJumpPointId = new List<int>();
        /// 场景包含玩法的列表
        [PartialSection("Serialize")]
        public List<int> CityFunIDList = new List<int>();
        //是否使用小地图
        [PartialSection("Serialize")]
        public bool useSmallMap = false;

        //指引箭头图片
        [PartialSection("Serialize")]
        public string smallMapPic = "";

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
        bw.Write(nSceneId);
                    bw.Write((int)sceneType);
        // Writes a presence flag, then the map data. On read, a false flag leaves the field as it
        // was, which on a new instance is the initializer's empty CitySceneMapData.
        if (citySceneMapData != null)
        {
        bw.Write(true);
        citySceneMapData.Serialize(bw);
        }
        else
        {
        bw.Write(false);
        }
        // Int lists are written as a count followed by raw Int32 values with no per-element flag,
        // since ints cannot be null; -1 marks a null list.
        if (CityJumpPointId != null)
        {
        bw.Write(CityJumpPointId.Count);
        for (int i = 0; i < CityJumpPointId.Count; i++)
        {
        bw.Write(CityJumpPointId[i]);
        }
        }
        else
        {
        bw.Write(-1);
        }
        if (CityFunIDList != null)
        {
        bw.Write(CityFunIDList.Count);
        for (int i = 0; i < CityFunIDList.Count; i++)
        {
        bw.Write(CityFunIDList[i]);
        }
        }
        else
        {
        bw.Write(-1);
        }
        bw.Write(useSmallMap);
        DataUtil.Write(bw, smallMapPic);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
                nSceneId = br.ReadInt32();
                sceneType = (SceneDefine)br.ReadInt32();
            if (br.ReadBoolean())
            {
                citySceneMapData = new CitySceneMapData();
                citySceneMapData.Deserialize(br);
            }
            var CityJumpPointIdLength = br.ReadInt32();
            // A count of -1 keeps the existing list (the empty initializer on a new instance). Any
            // other count builds a new list of that many ints, so 0 yields an empty list.
            if (CityJumpPointIdLength != -1)
                {
                    CityJumpPointId = new List<int>();
            for (int i = 0; i < CityJumpPointIdLength; i++)
		    {
            Int32 jumpPointId = br.ReadInt32();
            CityJumpPointId.Add(jumpPointId);
		    }
            }
            var CityFunIDListLength = br.ReadInt32();
            if (CityFunIDListLength != -1)
                {
                    CityFunIDList = new List<int>();
            for (int i = 0; i < CityFunIDListLength; i++)
		    {
            Int32 funId = br.ReadInt32();
            CityFunIDList.Add(funId);
		    }
            }
                // These two fields come last in the stream, after both id lists.
                useSmallMap = br.ReadBoolean();
                smallMapPic = DataUtil.ReadString(br);

            Deserialize_End();
        }
    }
}
