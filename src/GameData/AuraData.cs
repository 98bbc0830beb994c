/*
 * Turns each row of the buff middleware table into an AuraEffTemplate and answers lookups by ID.
 * Initialize must run first, because it creates both dictionaries before calling the two loaders
 * in order. The effect loader parses each row's radius and its semicolon-separated add and remove
 * buff IDs into lists. It then clears the table reference on tablemgr, so a second load would find
 * that table null.
 */
using System.Collections.Generic;
using Tableload;
using System;
namespace GameData
{
    public class AuraData : StaticData
    {
        private Dictionary<int, AuraTemplate> m_dictAuraTemp;
        private Dictionary<int, AuraEffTemplate> m_dictAuraEffTemp;
        public override bool Initialize()
        {            
            m_dictAuraTemp = new Dictionary<int, AuraTemplate>();
            m_dictAuraEffTemp = new Dictionary<int, AuraEffTemplate>();
            LoadAuraData();
            LoadAuraEffData();
            return true;
        }

        public override void Finalized()
        {
        }
        private void LoadAuraData() {
        }
        private void LoadAuraEffData()
        {
            Dictionary<int, StrucCTblBufMiddleWare> dictMiddleWare = tablemgr.Instance.g_oTblBufMiddleWare.m_hTblBufMiddleWare;
            foreach (var temp in dictMiddleWare)
            {
                // The check uses the table key, but the entry is added under m_nBufMWID. A
                // repeated key is logged and skipped, while a repeated m_nBufMWID would make Add
                // throw.
                if (m_dictAuraEffTemp.ContainsKey(temp.Key))
                {
                    LSLog.LogWarning("AuraEffectTemp.txt: ID is already exist:" + temp.Key.ToString());
                    continue;
                }
                AuraEffTemplate tempData = new AuraEffTemplate();
                StrucCTblBufMiddleWare curData = temp.Value;
                tempData.nAuraEffID = curData.m_nBufMWID;
                tempData.eMode = (eTargetType)curData.m_nEffectMode;
                // float.Parse uses the current culture and throws on an empty or malformed radius
                // string.
                tempData.fRadius = float.Parse(curData.m_strRadius);
                tempData.nNeedTarBuffType = curData.m_nNeedTarBuffType;
                // A missile ID of 0 means no missile, so nMissileTempID is left untouched.
                if (curData.m_nMissileID != 0)
                {
                    tempData.nMissileTempID = curData.m_nMissileID;
                }
                // The string "0" means no buffs, so listAddBuff is not created. Otherwise
                // "101;102" becomes [101, 102].
                if (!curData.m_strAddBuffID.Equals("0"))
                {
                    tempData.listAddBuff = new List<int>();
                    string[] id = curData.m_strAddBuffID.Split(';');
                    for (int i = 0; i < id.Length; i++)
                        tempData.listAddBuff.Add(int.Parse(id[i]));
                }
                // Same rule as the add list: "0" skips creating listRemoveBuff.
                if (!curData.m_strRemoveBuffID.Equals("0"))
                {
                    tempData.listRemoveBuff = new List<int>();
                    string[] id = curData.m_strRemoveBuffID.Split(';');
                    for (int i = 0; i < id.Length; i++)
                        tempData.listRemoveBuff.Add(int.Parse(id[i]));
                }
                m_dictAuraEffTemp.Add(tempData.nAuraEffID, tempData);
            }
            // Dropping the table after conversion means this loader cannot run again unless the
            // table is reloaded.
            tablemgr.Instance.g_oTblBufMiddleWare = null;
        }

        public AuraTemplate GetAuraTemp(int nAuraID)
        {
            AuraTemplate temp=null;
            // TryGetValue leaves temp null for an unknown ID, so callers get null instead of an
            // exception.
            m_dictAuraTemp.TryGetValue(nAuraID,out temp);
            return temp;
        }
        public AuraEffTemplate GetAuraEffTemp(int nAuraEffID)
        {
            AuraEffTemplate temp=null;
            m_dictAuraEffTemp.TryGetValue(nAuraEffID,out temp);
            return temp;
        }
    }
}
