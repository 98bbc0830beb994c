/*
 * Turns the monster drop table into per-buddy drop descriptions and keeps them in one dictionary
 * keyed by buddy ID, which GetBuddyDropInfo reads. Initialize creates the dictionary and parses
 * the table. Serialize and Deserialize save and restore it through the DataLayer stream as a
 * count, then a key, a presence flag and a payload per entry, with -1 for a null dictionary.
 */
namespace GameData
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using Tableload;

    public class BuddyDropData : StaticData
    {
        [PartialSection("Serialize")]
        private Dictionary<int, BuddyDropInfo> BuddyDropDict;


        public override void Serialize()
        {
            System.IO.BinaryWriter bwWriter = GameData.DataLayer.Instance.GetStreamWriter();
            if (bwWriter == null)
                return;
            if (BuddyDropDict != null)
            {
                bwWriter.Write(BuddyDropDict.Count);
                foreach (var dropEntry in BuddyDropDict)
                {
                    bwWriter.Write(dropEntry.Key);
                    if (dropEntry.Value != null)
                    {
                        bwWriter.Write(true);
                        dropEntry.Value.Serialize(bwWriter);
                    }
                    else
                        bwWriter.Write(false);
                }
            }
            else
            {
                bwWriter.Write(-1);
            }
        }

        public override void Deserialize()
        {
            System.IO.BinaryReader brReader = GameData.DataLayer.Instance.GetStreamReader();
            int dropCount = brReader.ReadInt32();
            // On -1 the dictionary is left unchanged, which means null unless Initialize has
            // already run.
            if (dropCount != -1)
            {
                BuddyDropDict = new Dictionary<int, BuddyDropInfo>(dropCount);
                for (int i = 0; i < dropCount; i++)
                {
                    int key = brReader.ReadInt32();
                    BuddyDropInfo value = null;
                    if (brReader.ReadBoolean())
                    {
                        value = new BuddyDropInfo();
                        value.Deserialize(brReader);
                    }
                    BuddyDropDict.Add(key, value);
                }
            }
            Deserialize_End();
        }

        public override bool Initialize()
        {
            // The dictionary must exist before parsing, because parsing adds to it. The method
            // returns whatever the base Initialize returns.
            BuddyDropDict = new Dictionary<int, BuddyDropInfo>();
            ParseBuddyDrop();
            return base.Initialize();
            
        }

        public override void Finalized()
        {
            base.Finalized();
        }

        /// <summary>
        /// Nothing happens here, because the drop table is parsed in Initialize.
        /// </summary>
        public override void LoadGameData()
        {

        }

        public BuddyDropInfo GetBuddyDropInfo(int buddyId)
        {
            // Returns null for a buddy that has no drop rows.
            if (BuddyDropDict.ContainsKey(buddyId))
            {
                return BuddyDropDict[buddyId];
            }

            return null;
        }

        void ParseBuddyDrop()
        {
            Dictionary<int, List<StrucCTblMonsterDrop>>.Enumerator iter =
                tablemgr.Instance.g_oTblMonsterDrop.m_hTblMonsterDrop.GetEnumerator();
            while (iter.MoveNext())
            {
                var tblInfoList = iter.Current.Value;
                //创建英雄掉落信息
                BuddyDropInfo buddyDropInfo = new BuddyDropInfo();
                // The source map key is the buddy ID, and source keys are unique, so the final Add
                // into BuddyDropDict never meets a duplicate key.
                buddyDropInfo.BuddyID = iter.Current.Key;
                for (int i = 0; i < tblInfoList.Count; i++)
                {
                    BuddyDropUnit buddyDropUnit = new BuddyDropUnit();

                    //读取unitId
                    buddyDropUnit.unitId = tblInfoList[i].m_nIndex;

                    //读取伙伴掉落次数
                    buddyDropUnit.times = tblInfoList[i].m_nTimes;

                    //读取关卡信息，格式1,1
                    string[] unitAry = tblInfoList[i].m_strStage.Replace("\"", "").Split(',');
                    // Double quotes are stripped before splitting. Any result other than exactly
                    // two parts leaves stageKey and stageValue at their defaults.
                    if (unitAry != null && unitAry.Length == 2)
                    {
                        buddyDropUnit.stageKey = int.Parse(unitAry[0]);
                        buddyDropUnit.stageValue = int.Parse(unitAry[1]);
                    }

                    //读取掉落头像和概率，格式 121,1|122,2|123,3，总概率为6
                    unitAry = tblInfoList[i].m_strDropItems.Replace("\"", "").Split('|');
                    // Empty segments, and pairs that do not split into exactly two parts, are
                    // skipped. probability adds up every parsed weight, so a repeated item ID
                    // keeps only its last weight in dropItems while both weights still count
                    // toward the total.
                    if (unitAry != null)
                    {
                        var length = unitAry.Length;
                        buddyDropUnit.probability = 0;
                        buddyDropUnit.dropItems = new Dictionary<int, int>(length);
                        foreach (var ary in unitAry)
                        {
                            if (string.IsNullOrEmpty(ary))
                                continue;

                            string[] aryItem = ary.Split(',');
                            if (aryItem != null && aryItem.Length == 2)
                            {
                                int itemId = int.Parse(aryItem[0]);
                                int value = int.Parse(aryItem[1]);

                                buddyDropUnit.dropItems[itemId] = value;
                                buddyDropUnit.probability += value;
                            }
                        }
                    }

                    //读取掉落数量，格式 0,1000
                    unitAry = tblInfoList[i].m_strCountRange.Replace("\"", "").Split(',');
                    // For "0,1000", countMin becomes 0 and countMax becomes 1000. Any other shape
                    // leaves both at their defaults.
                    if (unitAry != null && unitAry.Length == 2)
                    {
                        buddyDropUnit.countMin = int.Parse(unitAry[0]);
                        buddyDropUnit.countMax = int.Parse(unitAry[1]);
                    }

                    //读取掉落位置，格式-20,20|25,70|-30,20
                    unitAry = tblInfoList[i].m_strDropRange.Replace("\"", "").Split('|');
                    // Each of the three pairs is the min,max range for one axis. For example,
                    // "-20,20|25,70|-30,20" gives x from -20 to 20, y from 25 to 70 and z from -30
                    // to 20. Any number of segments other than three leaves the ranges untouched.
                    if (unitAry != null && unitAry.Length == 3)
                    {
                        var minPos = LSDataHelper.ParseLSVector2(unitAry[0], ',');
                        var maxPos = LSDataHelper.ParseLSVector2(unitAry[1], ',');
                        var randomPos = LSDataHelper.ParseLSVector2(unitAry[2], ',');
                        buddyDropUnit.rangeMin.x = minPos.x;
                        buddyDropUnit.rangeMax.x = minPos.y;
                        buddyDropUnit.rangeMin.y = maxPos.x;
                        buddyDropUnit.rangeMax.y = maxPos.y;
                        buddyDropUnit.rangeMin.z = randomPos.x;
                        buddyDropUnit.rangeMax.z = randomPos.y;
                    }
                    //添加到掉落数组
                    buddyDropInfo.BuddyDropUnitDict.Add(buddyDropUnit.unitId, buddyDropUnit);
                }

                BuddyDropDict.Add(buddyDropInfo.BuddyID, buddyDropInfo);
            }
            iter.Dispose();
        }
    }
}
