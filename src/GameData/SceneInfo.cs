/*
 * Holds the data for one stage scene, plus per-difficulty parameter records and extra-condition
 * records, each able to write and read itself in a binary form. SceneInfo writes its scalars
 * first. It then writes each nested object behind a true/false flag and each list or dictionary
 * behind a count, with -1 marking null. Deserialize reads the same sequence, so the two must
 * change together. The constructor creates the empty containers that Deserialize keeps when it
 * meets a null marker. PreLoad hands the loader on to every part, the position dictionary and each
 * placed entity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameData;

namespace GameData
{
    /// <summary>
    /// Fields marked with the Serialize section are written in their declaration order, and only
    /// those fields cross the binary form.
    /// </summary>
    public class SceneInfo : DataStructure
    {
        [PartialSection("Serialize")]
        public int nStageID; //关卡ID
        [PartialSection("Serialize")]
        public int nCameraID; /// 野外关卡暂时没有用到此字段 参数38参数
        [PartialSection("Serialize")]
        public bool isSecretScene = false;
        [PartialSection("Serialize")]
        public HeroBornInfo heroBornInfo; //hero  
        [PartialSection("Serialize")]
        public Dictionary<int, PartInfo> dictPart;//key 分波出兵编号
        [PartialSection("Serialize")]
        public NamePositionDict PositionInfo; /// map position
        [PartialSection("Serialize")]
        public List<NamePositionInfo> LobbyScene_HeroPos; /// 大厅摆放位置
        [PartialSection("Serialize")]
        public Dictionary<int, PlaceEntityInfo> dictPlaceEntityInfo; /// 摆放的实体，道具、OL、子弹、骑兵之类


        /// <summary>
        /// Not created by the constructor, so it is null until Deserialize reads a count other than
        /// -1. While it is null, Serialize writes -1 for it.
        /// </summary>
        [PartialSection("Serialize")]
        public List<List<string>> lstGameEvents;


        /// <summary>
        /// Written and read as bare LSVector values, without a per-element null flag.
        /// </summary>
        [PartialSection("Serialize")]
        public List<LSVector> watchPosList;//靠近镜头的区域


        /// <summary>
        /// Has no Serialize attribute and is neither written nor read by Serialize or Deserialize,
        /// so its value does not survive a round trip through the binary form.
        /// </summary>
        public DyBg_Data DyBgData;//动态背景



        #region Serializer

        /// <summary>
        /// Order: stage ID, camera ID, secret flag, hero birth info, parts, positions, lobby hero
        /// positions, placed entities, game events, watch positions. Deserialize must read in
        /// exactly this order.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nStageID);
            bw.Write(nCameraID);
            bw.Write(isSecretScene);
            // The flag tells Deserialize whether HeroBornInfo data follows, so a null object costs
            // one byte.
            if (heroBornInfo != null)
            {
                bw.Write(true);
                heroBornInfo.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            if (dictPart != null)
            {
                bw.Write(dictPart.Count);
                foreach (KeyValuePair<int, PartInfo> dictPart_kvp in dictPart)
                {
                    // Each entry is the int key, then a flag, then the part's own data when the
                    // flag is true.
                    bw.Write(dictPart_kvp.Key);
                    if (dictPart_kvp.Value != null)
                    {
                        bw.Write(true);
                        dictPart_kvp.Value.Serialize(bw);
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
            // Same flag scheme as heroBornInfo, applied to the position dictionary object.
            if (PositionInfo != null)
            {
                bw.Write(true);
                PositionInfo.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            // A list of nullable objects: count first, then one flag per element, and the
            // element's data only after a true flag.
            if (LobbyScene_HeroPos != null)
            {
                bw.Write(LobbyScene_HeroPos.Count);
                for (int i = 0; i < LobbyScene_HeroPos.Count; i++)
                {
                    if (LobbyScene_HeroPos[i] != null)
                    {
                        bw.Write(true);
                        LobbyScene_HeroPos[i].Serialize(bw);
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
            if (dictPlaceEntityInfo != null)
            {
                bw.Write(dictPlaceEntityInfo.Count);
                foreach (KeyValuePair<int, PlaceEntityInfo> dictPlaceEntityInfo_kvp in dictPlaceEntityInfo)
                {
                    bw.Write(dictPlaceEntityInfo_kvp.Key);
                    if (dictPlaceEntityInfo_kvp.Value != null)
                    {
                        bw.Write(true);
                        dictPlaceEntityInfo_kvp.Value.Serialize(bw);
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
            // Two levels of counts: the outer count, then for each inner list its own count or -1,
            // then its strings.
            if (lstGameEvents != null)
            {
                bw.Write(lstGameEvents.Count);
                for (int i = 0; i < lstGameEvents.Count; i++)
                {
                    if (lstGameEvents[i] != null)
                    {
                        bw.Write(lstGameEvents[i].Count);
                        for (int j = 0; j < lstGameEvents[i].Count; j++)
                        {
                            DataUtil.Write(bw, lstGameEvents[i][j]);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            // No per-element flag here; each position is written directly by DataUtil.Write.
            if (watchPosList != null)
            {
                bw.Write(watchPosList.Count);
                for (int i = 0; i < watchPosList.Count; i++)
                {
                    DataUtil.Write(bw, watchPosList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
        }




        /// <summary>
        /// Reads the fields in the order Serialize wrote them. When a flag is false or a count is
        /// -1, the field keeps its current value, so a new instance keeps the object or container
        /// the constructor made.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nStageID = br.ReadInt32();
            nCameraID = br.ReadInt32();
            isSecretScene = br.ReadBoolean();
            // A false flag means no HeroBornInfo data follows and nothing is consumed for it
            // beyond the flag.
            if (br.ReadBoolean())
            {
                heroBornInfo = new HeroBornInfo();
                heroBornInfo.Deserialize(br);
            }
            else
            {
            }
            // The count is read before anything else in this section, so its meaning depends on
            // the reader being exactly at the dictPart section.
            int count = br.ReadInt32();
            if (count != -1)
            {
                dictPart = new Dictionary<int, PartInfo>(count);
                for (int i = 0; i < count; i++)
                {
                    int key_dictPart = br.ReadInt32();
                    PartInfo value_dictPart = null;
                    if (br.ReadBoolean())
                    {
                        value_dictPart = new PartInfo();
                        value_dictPart.Deserialize(br);
                    }
                    else
                    {
                    }
                    // A false flag stores null under that key rather than skipping the key.
                    dictPart.Add(key_dictPart, value_dictPart);
                }
            }
            else
            {
            }
            // Replaces the constructor's NamePositionDict only when data follows; otherwise the
            // existing object stays.
            if (br.ReadBoolean())
            {
                PositionInfo = new NamePositionDict();
                PositionInfo.Deserialize(br);
            }
            else
            {
            }
            count = br.ReadInt32();
            if (count != -1)
            {
                LobbyScene_HeroPos = new List<NamePositionInfo>();
                for (int i = 0; i < count; i++)
                {
                    // Null entries are still added, so each position keeps the index it was
                    // written at.
                    NamePositionInfo value_LobbyScene_HeroPos_i = null;
                    if (br.ReadBoolean())
                    {
                        value_LobbyScene_HeroPos_i = new NamePositionInfo();
                        value_LobbyScene_HeroPos_i.Deserialize(br);
                    }
                    else
                    {
                    }
                    LobbyScene_HeroPos.Add(value_LobbyScene_HeroPos_i);
                }
            }
            else
            {
            }
            count = br.ReadInt32();
            if (count != -1)
            {
                dictPlaceEntityInfo = new Dictionary<int, PlaceEntityInfo>(count);
                for (int i = 0; i < count; i++)
                {
                    int key_dictPlaceEntityInfo = br.ReadInt32();
                    PlaceEntityInfo value_dictPlaceEntityInfo = null;
                    if (br.ReadBoolean())
                    {
                        value_dictPlaceEntityInfo = new PlaceEntityInfo();
                        value_dictPlaceEntityInfo.Deserialize(br);
                    }
                    else
                    {
                    }
                    dictPlaceEntityInfo.Add(key_dictPlaceEntityInfo, value_dictPlaceEntityInfo);
                }
            }
            else
            {
            }
            count = br.ReadInt32();
            if (count != -1)
            {
                lstGameEvents = new List<List<string>>();
                for (int i = 0; i < count; i++)
                {
                    // An inner count of -1 adds a null entry, which keeps the outer list's length
                    // equal to the written count.
                    List<string> value_lstGameEvents_i = null;
                    int count_lstGameEvents_i = br.ReadInt32();
                    if (count_lstGameEvents_i != -1)
                    {
                        value_lstGameEvents_i = new List<string>();
                        for (int j = 0; j < count_lstGameEvents_i; j++)
                        {
                            string value_lstGameEvents_i_j;
                            value_lstGameEvents_i_j = DataUtil.ReadString(br);
                            value_lstGameEvents_i.Add(value_lstGameEvents_i_j);
                        }
                    }
                    else
                    {
                    }
                    lstGameEvents.Add(value_lstGameEvents_i);
                }
            }
            else
            {
            }
            count = br.ReadInt32();
            if (count != -1)
            {
                watchPosList = new List<LSVector>();
                for (int i = 0; i < count; i++)
                {
                    LSVector value_watchPosList_i;
                    // Read without a flag, matching the bare values Serialize writes.
                    value_watchPosList_i = DataUtil.ReadLSVector(br);
                    watchPosList.Add(value_watchPosList_i);
                }
            }
            else
            {
            }

            // Runs after every field has been read, so it sees the complete scene.
            Deserialize_End();
        }



        #endregion

        /// <summary>
        /// Leaves nCameraID at 0 and leaves lstGameEvents and DyBgData null. Every other reference
        /// field starts as an empty object or container rather than null.
        /// </summary>
        public SceneInfo()
        {
            nStageID = 0;
            isSecretScene = false;
            // Capacity 0 allocates no buckets until the first entry is added.
            dictPart = new Dictionary<int, PartInfo>(0);
            heroBornInfo = new HeroBornInfo();
            PositionInfo = new NamePositionDict();
            LobbyScene_HeroPos = new List<NamePositionInfo>(0);
            dictPlaceEntityInfo = new Dictionary<int, PlaceEntityInfo>();
            watchPosList = new List<LSVector>();
        }
        /// <summary>
        /// Passes load and envir to each part, to the position dictionary and to each placed
        /// entity; only the parts also receive matchType.
        /// </summary>
        public void PreLoad(IPreLoad load, eUseEnvir envir, MatchType matchType)
        {
            // Unlike the two fields below, dictPart is not checked for null, so it must be set
            // when PreLoad runs, as it is after construction.
            foreach (var v in this.dictPart)
            {
                v.Value.PreLoad(load,envir, matchType);
            }

            if (PositionInfo != null)
            {
                PositionInfo.PreLoad(load, envir);
            }

            if (dictPlaceEntityInfo != null)
            {
                foreach (var v in dictPlaceEntityInfo)
                {
                    v.Value.PreLoad(load, envir);
                }
            }
        }

    }
    /// <summary>
    /// A difficulty parameter set: a name, a level and 25 integer modifiers. Fields noted as 万分比
    /// are in parts per ten thousand, so 1500 means 15%; fields noted as 固定值 hold plain fixed
    /// values.
    /// </summary>
    public class sCopyDiffParamTbl : DataStructure
    {
        [PartialSection("Serialize")]
        public string name;//难度名字
        [PartialSection("Serialize")]
        public int level;//难度等级1-3级
        [PartialSection("Serialize")]
        public int normalAttackParam;//普攻技能攻击增强    万分比
        [PartialSection("Serialize")]
        public int normalDefenseParam;//普攻技能伤害减伤  万分比
        [PartialSection("Serialize")]
        public int HPParam;//生命值增幅
        [PartialSection("Serialize")]
        public int baojiLevelParam;//暴击等级参数  固定值
        [PartialSection("Serialize")]
        public int renxingLevelParam;//韧性等级参数  固定值
        [PartialSection("Serialize")]
        public int mingzhongLevelParam;//命中等级参数  固定值
        [PartialSection("Serialize")]
        public int shanbiLevelParam;//闪避等级参数  固定值
        [PartialSection("Serialize")]
        public int baojihurtParam;//暴击伤害增幅  万分比
        [PartialSection("Serialize")]
        public int baojihurtignoreParam;//暴击减免增幅  万分比
        [PartialSection("Serialize")]
        public int definitelyhurtParam;//必杀伤害增幅  万分比
        [PartialSection("Serialize")]
        public int definitelyhurtignoreParam;//必杀减免增幅  万分比
        [PartialSection("Serialize")]
        public int twoLevelParam;//双等级参数  固定值
        [PartialSection("Serialize")]
        public int advantageAttrHurtParam;//优势系伤害参数
        [PartialSection("Serialize")]
        public int weakAttrHurtParam;//劣势系伤害参数
        [PartialSection("Serialize")]
        public int otherAttrHurtParam;//其他系伤害参数
        [PartialSection("Serialize")]
        public int advantageAttrDefenceParam;//优势系受伤害参数
        [PartialSection("Serialize")]
        public int weakAttrDefenceParam;//劣势系受伤害参数
        [PartialSection("Serialize")]
        public int otherAttrDefenceParam;//其他系受伤害参数
        [PartialSection("Serialize")]
        public int advantageAttrHurtRateParam;//优势系伤害系数
        [PartialSection("Serialize")]
        public int weakAttrHurtRateParam;//劣势系伤害系数
        [PartialSection("Serialize")]
        public int otherAttrHurtRateParam;//其他系伤害系数
        [PartialSection("Serialize")]
        public int advantageAttrIgnoreRateParam;//优势系免伤系数
        [PartialSection("Serialize")]
        public int weakAttrIgnoreRateParam;//劣势系免伤系数
        [PartialSection("Serialize")]
        public int otherAttrIgnoreRateParam;//其他系免伤系数

        #region Serializer

        /// <summary>
        /// Layout after the base data: name, then the 25 integers as 32-bit values in field order,
        /// which is 100 bytes in all after the name.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, name);
            bw.Write(level);
            bw.Write(normalAttackParam);
            bw.Write(normalDefenseParam);
            bw.Write(HPParam);
            bw.Write(baojiLevelParam);
            bw.Write(renxingLevelParam);
            bw.Write(mingzhongLevelParam);
            bw.Write(shanbiLevelParam);
            bw.Write(baojihurtParam);
            bw.Write(baojihurtignoreParam);
            bw.Write(definitelyhurtParam);
            bw.Write(definitelyhurtignoreParam);
            bw.Write(twoLevelParam);
            bw.Write(advantageAttrHurtParam);
            bw.Write(weakAttrHurtParam);
            bw.Write(otherAttrHurtParam);
            bw.Write(advantageAttrDefenceParam);
            bw.Write(weakAttrDefenceParam);
            bw.Write(otherAttrDefenceParam);
            bw.Write(advantageAttrHurtRateParam);
            bw.Write(weakAttrHurtRateParam);
            bw.Write(otherAttrHurtRateParam);
            bw.Write(advantageAttrIgnoreRateParam);
            bw.Write(weakAttrIgnoreRateParam);
            bw.Write(otherAttrIgnoreRateParam);
        }

        /// <summary>
        /// Reads the fields in the same order as Serialize. Swapping two lines here would silently
        /// swap two modifiers, because all the values share the same int type.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            name = DataUtil.ReadString(br);
            level = br.ReadInt32();
            normalAttackParam = br.ReadInt32();
            normalDefenseParam = br.ReadInt32();
            HPParam = br.ReadInt32();
            baojiLevelParam = br.ReadInt32();
            renxingLevelParam = br.ReadInt32();
            mingzhongLevelParam = br.ReadInt32();
            shanbiLevelParam = br.ReadInt32();
            baojihurtParam = br.ReadInt32();
            baojihurtignoreParam = br.ReadInt32();
            definitelyhurtParam = br.ReadInt32();
            definitelyhurtignoreParam = br.ReadInt32();
            twoLevelParam = br.ReadInt32();
            advantageAttrHurtParam = br.ReadInt32();
            weakAttrHurtParam = br.ReadInt32();
            otherAttrHurtParam = br.ReadInt32();
            advantageAttrDefenceParam = br.ReadInt32();
            weakAttrDefenceParam = br.ReadInt32();
            otherAttrDefenceParam = br.ReadInt32();
            advantageAttrHurtRateParam = br.ReadInt32();
            weakAttrHurtRateParam = br.ReadInt32();
            otherAttrHurtRateParam = br.ReadInt32();
            advantageAttrIgnoreRateParam = br.ReadInt32();
            weakAttrIgnoreRateParam = br.ReadInt32();
            otherAttrIgnoreRateParam = br.ReadInt32();
            Deserialize_End();
        }

        #endregion

        /// <summary>
        /// Each get builds a new instance, so a caller can change the result without affecting
        /// later callers. The result has an empty name, level 1 and every modifier set to 0.
        /// </summary>
        public static sCopyDiffParamTbl Clear
        {
            get
            {
                sCopyDiffParamTbl paramTbl = new sCopyDiffParamTbl();
                paramTbl.name = "";
                paramTbl.level = 1;
                paramTbl.normalAttackParam = 0;
                paramTbl.normalDefenseParam = 0;
                paramTbl.HPParam = 0;
                paramTbl.baojiLevelParam = 0;
                paramTbl.renxingLevelParam = 0;
                paramTbl.mingzhongLevelParam = 0;
                paramTbl.shanbiLevelParam = 0;
                paramTbl.baojihurtParam = 0;
                paramTbl.baojihurtignoreParam = 0;
                paramTbl.definitelyhurtParam = 0;
                paramTbl.definitelyhurtignoreParam = 0;
                paramTbl.twoLevelParam = 0;
                paramTbl.advantageAttrHurtParam = 0;
                paramTbl.weakAttrHurtParam = 0;
                paramTbl.otherAttrHurtParam = 0;
                paramTbl.advantageAttrDefenceParam = 0;
                paramTbl.weakAttrDefenceParam = 0;
                paramTbl.otherAttrDefenceParam = 0;
                paramTbl.advantageAttrHurtRateParam = 0;
                paramTbl.weakAttrHurtRateParam = 0;
                paramTbl.otherAttrHurtRateParam = 0;
                paramTbl.advantageAttrIgnoreRateParam = 0;
                paramTbl.weakAttrIgnoreRateParam = 0;
                paramTbl.otherAttrIgnoreRateParam = 0;
                return paramTbl;
            }
        }
    }

    /// <summary>
    /// Pairs a trigger condition kind with its integer parameter, written as two 32-bit values
    /// after the base data.
    /// </summary>
    public class sCopyExtraCondData:DataStructure
    {
        [PartialSection("Serialize")]
        public eCopyExtraType cond;//触发条件
        [PartialSection("Serialize")]
        public int nTimeValue;//触发参数

        #region Serializer

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // The enum is stored as its underlying int, so renumbering eCopyExtraType members
            // changes how existing data is read.
            bw.Write((int)cond);
            bw.Write(nTimeValue);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            // The cast does not check that the value is a defined eCopyExtraType member, so any
            // int read from the stream is kept as it is.
            cond = (eCopyExtraType)br.ReadInt32();
            nTimeValue = br.ReadInt32();
            Deserialize_End();
        }

        #endregion
    }
}
