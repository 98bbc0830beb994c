/*
 * Defines the container for match broadcast texts and the game event record, with their binary
 * format. Mobalanguage groups rule tips, tower defense tips keyed by int, kill tips keyed by int,
 * one quick news object and a list of game events. Serialize writes these five parts in a fixed
 * order and Deserialize reads them back in that order. Each collection is written as a count, or
 * -1 for null, followed by a presence flag per element. So null elements come back as null, and a
 * null collection leaves its field unassigned. Clear empties the collections so a loader can
 * refill them.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    //ÓÎÏ·»î¶¯
    public class Mobalanguage_GameEvent : DataStructure
    {
        [PartialSection("Serialize")]
        public string type;
        [PartialSection("Serialize")]
        public string desc;
        [PartialSection("Serialize")]
        public string voice;
        [PartialSection("Serialize")]
        public float lastTime;

        /// <summary>
        /// Writes the three strings through DataUtil and lastTime as a 4-byte float, matching
        /// ReadSingle in Deserialize.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, type);
            DataUtil.Write(bw, desc);
            DataUtil.Write(bw, voice);
            bw.Write(lastTime);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            type = DataUtil.ReadString(br);
            desc = DataUtil.ReadString(br);
            voice = DataUtil.ReadString(br);
            lastTime = br.ReadSingle();
            Deserialize_End();
        }
    }

    //MobaÓïÑÔ
    public class Mobalanguage : DataStructure
    {
        //¹æÔòÌáÊ¾	
        [PartialSection("Serialize")]
        public List<Mobalanguage_RuleTips> lstRules;
        //·ÀÊØ¼¼ÄÜÌáÊ¾	
        [PartialSection("Serialize")]
        public Dictionary<int, Mobalanguage_TowerDefenseTips> dictTowerTips;

        //»÷É±ÌáÊ¾	
        [PartialSection("Serialize")]
        public Dictionary<int, Mobalanguage_KillTips> dictKillTips;

        //ÓéÀÖÐÂÎÅ	
        [PartialSection("Serialize")]
        public Mobalanguage_Quicknews quickNews;

        //ÓÎÏ·»î¶¯
        [PartialSection("Serialize")]
        public List<Mobalanguage_GameEvent> lstGameEvents;
        /// <summary>
        /// Writes the five parts in the order rules, tower tips, kill tips, quick news, game
        /// events. There are no markers between them, so reordering either method corrupts every
        /// part that follows. Example: lstRules holding one tip and one null writes 2, true, the
        /// tip's bytes, false.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            if (lstRules != null)
            {
                bw.Write(lstRules.Count);
                for (int i = 0; i < lstRules.Count; ++i)
                {
                    if (lstRules[i] != null)
                    {
                        bw.Write(true);
                        lstRules[i].Serialize(bw);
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

            if (dictTowerTips != null)
            {
                bw.Write(dictTowerTips.Count);
                foreach (var item in dictTowerTips)
                {
                    // Dictionary keys are written as plain Int32 values, each ahead of its
                    // presence flag.
                    bw.Write(item.Key);
                    if (item.Value != null)
                    {
                        bw.Write(true);
                        item.Value.Serialize(bw);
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

            if (dictKillTips != null)
            {
                bw.Write(dictKillTips.Count);
                foreach (var item in dictKillTips)
                {
                    bw.Write(item.Key);
                    if (item.Value != null)
                    {
                        bw.Write(true);
                        item.Value.Serialize(bw);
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
            // quickNews has no count; a single flag tells whether its payload follows.
            if (quickNews != null)
            {
                bw.Write(true);
                quickNews.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }


            if (lstGameEvents != null)
            {
                bw.Write(lstGameEvents.Count);
                for (int i = 0; i < lstGameEvents.Count; ++i)
                {
                    if (lstGameEvents[i] != null)
                    {
                        bw.Write(true);
                        lstGameEvents[i].Serialize(bw);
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

        /// <summary>
        /// A count of -1 leaves the matching field untouched, so on a new instance it stays null,
        /// while a count of 0 produces an empty collection.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            int count = br.ReadInt32();
            if (count != -1)
            {
                lstRules = new List<Mobalanguage_RuleTips>();
                for (int i = 0; i < count; ++i)
                {
                    Mobalanguage_RuleTips info = null;
                    if (br.ReadBoolean())
                    {
                        info = new Mobalanguage_RuleTips();

                        info.Deserialize(br);

                    }
                    lstRules.Add(info);
                }
            }
            int towerTipCount = br.ReadInt32();
            if (towerTipCount != -1)
            {
                // Dictionaries are pre-sized to the stored count; a repeated key in the stream
                // makes Add throw ArgumentException.
                dictTowerTips = new Dictionary<int, Mobalanguage_TowerDefenseTips>(towerTipCount);
                for (int i = 0; i < towerTipCount; ++i)
                {
                    int key = br.ReadInt32();
                    Mobalanguage_TowerDefenseTips info = null;
                    if (br.ReadBoolean())
                    {
                        info = new Mobalanguage_TowerDefenseTips();

                        info.Deserialize(br);
                    }
                    dictTowerTips.Add(key, info);
                }
            }


            int killTipCount = br.ReadInt32();
            if (killTipCount != -1)
            {
                dictKillTips = new Dictionary<int, Mobalanguage_KillTips>(killTipCount);
                for (int i = 0; i < killTipCount; ++i)
                {
                    int key = br.ReadInt32();
                    Mobalanguage_KillTips info = null;
                    if (br.ReadBoolean())
                    {
                        info = new Mobalanguage_KillTips();

                        info.Deserialize(br);
                    }
                    dictKillTips.Add(key, info);
                }
            }

            // When the flag is false, quickNews keeps its current value rather than being set to
            // null.
            bool reslut = br.ReadBoolean();
            if (reslut)
            {
                quickNews = new Mobalanguage_Quicknews();
                quickNews.Deserialize(br);
            }



            int gameEventCount = br.ReadInt32();
            if (gameEventCount != -1)
            {
                lstGameEvents = new List<Mobalanguage_GameEvent>();
                for (int i = 0; i < gameEventCount; ++i)
                {
                    Mobalanguage_GameEvent info = null;
                    if (br.ReadBoolean())
                    {
                        info = new Mobalanguage_GameEvent();

                        info.Deserialize(br);

                    }
                    lstGameEvents.Add(info);
                }
            }
            Deserialize_End();
        }

        /// <summary>
        /// Empties the four collections in place, keeping the same instances, and sets quickNews to
        /// null; collections that were null stay null. The MobaBroadcastLan section loaders then
        /// replace these collections with new ones.
        /// </summary>
        public void Clear()
        {
            if (lstRules != null)
                lstRules.Clear();
            if (dictTowerTips != null)
                dictTowerTips.Clear();
            if (dictKillTips != null)
                dictKillTips.Clear();
            if (lstGameEvents != null)
                lstGameEvents.Clear();

            quickNews = null;
        }

    }
}
