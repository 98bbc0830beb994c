/*
 * Builds a list of DelegateTaskTemplate records from table rows and writes or reads that list
 * through the shared DataLayer binary stream. LoadGameData fills the list from the table.
 * Serialize and Deserialize carry it through the stream as a count (-1 for a null list), then a
 * presence flag and a payload for each entry. GetDelegateTaskTpl then looks an entry up by copy
 * ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Tableload;

namespace GameData
{
    public class DelegateTaskData : StaticData
    {
        //-------------------------------
        //            序列化
        //-------------------------------
        #region

        [PartialSectionAttribute("Serialize")]
        protected List<DelegateTaskTemplate> delegateTaskTplList = new List<DelegateTaskTemplate>();
        /// <summary>
        /// Stream layout is an Int32 count, then for each entry a bool and, when it is true, the
        /// entry's own payload; a null list writes only -1. Deserialize must read in exactly this
        /// order. When DataLayer has no writer, nothing is written.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter writer = DataLayer.Instance.GetStreamWriter();
            if (writer == null)
                return;
            if (delegateTaskTplList != null)
            {
                writer.Write(delegateTaskTplList.Count);
                for (int i = 0; i < delegateTaskTplList.Count; ++i)
                {
                    if (delegateTaskTplList[i] != null)
                    {
                        writer.Write(true);
                        delegateTaskTplList[i].Serialize(writer);
                    }
                    else
                        writer.Write(false);
                }
            }
            else
            {
                writer.Write(-1);
            }
        }
        public override void Deserialize()
        {
            BinaryReader reader = DataLayer.Instance.GetStreamReader();
            // A count of -1 leaves the current list as it was. Any other count replaces it with a
            // fresh list, and each slot whose flag was false holds null, so the indices match the
            // writer's.
            int delegateTaskTplListCount = reader.ReadInt32();
            if (delegateTaskTplListCount != -1)
            {
                delegateTaskTplList = new List<DelegateTaskTemplate>();
                for (int i = 0; i < delegateTaskTplListCount; ++i)
                {
                    DelegateTaskTemplate tmp_delegateTaskTpl;
                    bool bdelegateTaskTpl = reader.ReadBoolean();
                    if (bdelegateTaskTpl)
                    {
                        tmp_delegateTaskTpl = new DelegateTaskTemplate();
                        tmp_delegateTaskTpl.Deserialize(reader);
                    }
                    else
                    {
                        tmp_delegateTaskTpl = null;
                    }
                    delegateTaskTplList.Add(tmp_delegateTaskTpl);
                }
            }

            Deserialize_End();
        }
        #endregion

        #region InterfaceMethod

        /// <summary>
        /// Scans the list in order, so when two entries share a copy ID the first one wins. Returns
        /// null when none matches.
        /// </summary>
        public DelegateTaskTemplate GetDelegateTaskTpl(int copyID)
        {
            for (int i = 0; i < delegateTaskTplList.Count; i++)
            {
                if (delegateTaskTplList[i].nCopyID == copyID)
                {
                    return delegateTaskTplList[i];
                }
            }
            return null;
        }

        #endregion

        #region Initialize&LoadGameData

        public override bool Initialize()
        {
            return true;
        }

        public override void LoadGameData()
        {
            ParseDelegateTaskTbl();
        }

        #endregion

        #region DataParser

        /// <summary>
        /// Appends one template per table row without clearing first, so calling it twice would
        /// hold each row twice. Prize strings go through DataUtil.GetDoubleIntValue, and the time
        /// string goes through GetDoubleIntList.
        /// </summary>
        private void ParseDelegateTaskTbl()
        {
            foreach (KeyValuePair<int, StrucCTblDelegateTask> pair in tablemgr.Instance.g_oTblDelegateTask.m_hTblDelegateTask)
            {
                DelegateTaskTemplate tpl = new DelegateTaskTemplate();
                tpl.nCopyID = pair.Value.m_nCopyID;
                tpl.firstPrize = DataUtil.GetDoubleIntValue(pair.Value.m_strFirstPrize);
                tpl.secondPrize = DataUtil.GetDoubleIntValue(pair.Value.m_strSecondPrize);
                tpl.thirdPrize = DataUtil.GetDoubleIntValue(pair.Value.m_strThirdPrize);
                tpl.nMaxBuddyCount = pair.Value.m_nMaxBuddyCnt;
                tpl.nSpecialBuddyID = pair.Value.m_nSpecialBuddyId;
                tpl.fSpecialBuddyRatio = pair.Value.m_nRatio;
                tpl.time_vip_list = DataUtil.GetDoubleIntList(pair.Value.m_strTime);
                tpl.nSpecialBoxID = pair.Value.m_nExtraPrize;
                delegateTaskTplList.Add(tpl);
            }
        }

        #endregion
    }
}
