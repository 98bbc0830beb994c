/*
 * Extends an entity template with a commander type, optional summon AI settings, and three lists
 * of units to spawn: soldiers, summons and dead monsters. Serialize and Deserialize persist these
 * after the base template, using a presence flag for the summon AI data, -1 for a null list and a
 * per-element bool for null entries. PreLoad first preloads the commander's own template. It then
 * resolves each listed template ID through the entity template store, so everything the commander
 * may spawn is preloaded along with it.
 */
using System.Collections.Generic;
using System.IO;
using Tableload;

namespace GameData
{
    public class CommanderTplData : EntityTplData
    {
        [PartialSection("Serialize")]
        public CommanderType commanderType;//指挥官类型
        /// <summary>
        /// 仅在 legacy 刷怪或古物士兵模式下使用
        /// </summary>
        [PartialSection("Serialize")]
        public SummonAIData summonAIData;
        /// <summary>
        /// 仅在士兵模式下使用
        /// </summary>
        [PartialSection("Serialize")]
        public List<SoliderArrayUnit> listSingleUnit;//士兵列表
        [PartialSection("Serialize")]
        public List<SSummonInfo> listSummonInfo;//怪物列表
        [PartialSection("Serialize")]
        public List<DeadMonsUnit> listDeadMonsInfo;//DeadMons怪物信息

        /// <summary>
        /// The enum is written as an int and Deserialize casts it back, so renumbering
        /// CommanderType changes what stored data means.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write((int)commanderType);
            if (summonAIData != null)
            {
                bw.Write(true);
                summonAIData.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            // Each list is written in the same shape: its count, then for each element a bool and,
            // when true, the element's own data.
            if (listSingleUnit != null)
            {
                bw.Write(listSingleUnit.Count);
                for (int i = 0; i < listSingleUnit.Count; i++)
                {
                    if (listSingleUnit[i] != null)
                    {
                        bw.Write(true);
                        listSingleUnit[i].Serialize(bw);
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
            if (listSummonInfo != null)
            {
                bw.Write(listSummonInfo.Count);
                for (int i = 0; i < listSummonInfo.Count; i++)
                {
                    if (listSummonInfo[i] != null)
                    {
                        bw.Write(true);
                        listSummonInfo[i].Serialize(bw);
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
            if (listDeadMonsInfo != null)
            {
                bw.Write(listDeadMonsInfo.Count);
                for (int i = 0; i < listDeadMonsInfo.Count; i++)
                {
                    if (listDeadMonsInfo[i] != null)
                    {
                        bw.Write(true);
                        listDeadMonsInfo[i].Serialize(bw);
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
        /// A false summon flag leaves summonAIData as it was, null on a fresh instance. A -1 count
        /// leaves a list as the constructor made it, so the list is empty rather than null after
        /// reading data written from a null list.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            commanderType = (CommanderType)br.ReadInt32();
            if(br.ReadBoolean())
            {
                summonAIData = new SummonAIData();
                summonAIData.Deserialize(br);
            }
            // Lists are read in the order they were written, soldiers, then summons, then dead
            // monsters, and each count must be read before its elements.
            int length = br.ReadInt32();
            if (length != -1)
            {
                listSingleUnit = new List<SoliderArrayUnit>();
                for (int i = 0; i < length; i++)
                {
                    SoliderArrayUnit item = null;
                    if (br.ReadBoolean())
                    {
                        item = new SoliderArrayUnit();
                        item.Deserialize(br);
                    }
                    listSingleUnit.Add(item);
                }
            }
            int summonInfoCount = br.ReadInt32();
            if (summonInfoCount != -1)
            {
                listSummonInfo = new List<SSummonInfo>();
                for (int i = 0; i < summonInfoCount; i++)
                {
                    SSummonInfo item = null;
                    if (br.ReadBoolean())
                    {
                        item = new SSummonInfo();
                        item.Deserialize(br);
                    }
                    listSummonInfo.Add(item);
                }
            }
            int deadMonsCount = br.ReadInt32();
            if(deadMonsCount != -1)
            {
                listDeadMonsInfo = new List<DeadMonsUnit>();
                for (int i = 0; i < deadMonsCount; i++)
                {
                    DeadMonsUnit item = null;
                    if (br.ReadBoolean())
                    {
                        item = new DeadMonsUnit();
                        item.Deserialize(br);
                    }
                    listDeadMonsInfo.Add(item);
                }
            }
            Deserialize_End();
        }


        /// <summary>
        /// Starting with empty lists lets PreLoad read Count on a freshly built template without
        /// null checks.
        /// </summary>
        public CommanderTplData() : base()
        {
            listSingleUnit = new List<SoliderArrayUnit>();
            listSummonInfo = new List<SSummonInfo>();
            listDeadMonsInfo = new List<DeadMonsUnit>();
        }
        /// <summary>
        /// The base call passes envir, matchType and IsWatchEntity but not IsUIEntity or colorSeq,
        /// so those take their defaults in the base method.
        /// </summary>
        public override void PreLoad(IPreLoad preLoad, eUseEnvir envir = eUseEnvir.none, MatchType matchType = MatchType.MTP_None, bool IsWatchEntity = false, bool IsUIEntity = false, int colorSeq = 0)
        {
            base.PreLoad(preLoad, envir, matchType, IsWatchEntity);

            EntityTempData tempData = DataLayer.Instance.entityTempData;
            // A soldier template not already in the store is built with ParseMonsterData and then
            // preloaded.
            int nSingleCount = listSingleUnit.Count;
            for (int i = 0; i < nSingleCount; i++)
            {
                EntityTplData tempInfo = tempData.GetEntityTempByID(listSingleUnit[i].TemplateID);
                if (tempInfo != null)
                {
                    tempInfo.PreLoad(preLoad, envir, matchType);
                }
                else
                {
                    tempInfo = tempData.ParseMonsterData(listSingleUnit[i].TemplateID);
                    tempInfo.PreLoad(preLoad, envir, matchType);
                }
            }
            // Summon entries found in the store are preloaded with their own colorSeq. Otherwise
            // the ID is checked against the item table. With a row, the ID is looked up again as a
            // DropedTplData and preloaded if that lookup succeeds; without one, an error is logged
            // and the loop moves on.
            int nSummonCount = listSummonInfo.Count;
            for (int i = 0; i < nSummonCount; i++)
            {
                EntityTplData tempInfo = tempData.GetEntityTempByID(listSummonInfo[i].nSummonTemplateID);
                if (tempInfo != null)
                {
                    tempInfo.PreLoad(preLoad, envir, matchType, false, false, listSummonInfo[i].colorSeq);
                    continue;
                }

                StrucCTblItem itemTbl = tablemgr.Instance.g_oTblItem.Get(listSummonInfo[i].nSummonTemplateID);
                if (itemTbl != null)
                {
                    DropedTplData itemInfo = tempData.GetEntityTempByID(listSummonInfo[i].nSummonTemplateID) as DropedTplData;
                    if (itemInfo != null)
                    {
                        itemInfo.PreLoad(preLoad, envir, matchType);
                    }
                }
                else
                {
                    LSLog.LogError("EntityTplData is null templateid:" + listSummonInfo[i].nSummonTemplateID);
                }
            }
            // Dead-monster templates are only looked up, never parsed, and a missing one is logged
            // and skipped.
            int nDeadMonsCount = listDeadMonsInfo.Count;
            for (int i = 0; i < nDeadMonsCount; i++)
            {
                EntityTplData tempInfo = tempData.GetEntityTempByID(listDeadMonsInfo[i].TemplateID);
                if (tempInfo != null)
                {
                    tempInfo.PreLoad(preLoad, envir, matchType);
                    continue;
                }
                LSLog.LogError("EntityTplData is null templateid:" + listDeadMonsInfo[i].TemplateID);
            }
        }
    }
}
