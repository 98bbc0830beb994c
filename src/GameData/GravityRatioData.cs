/*
 * Keeps a table of gravity ratios scaled to integers and picks a ratio for a given gravity value.
 * LoadGameData fills both collections from the loaded gravity table, after Initialize has created
 * them. Serialize and Deserialize store both collections in a fixed order. GetGravityRatio reads
 * them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using System.Linq;

namespace GameData
{
    public class GravityRatioData : StaticData
    {
        [PartialSection("Serialize")]
		public Dictionary<int, int> m_dictGravityRatios;
		[PartialSection("Serialize")]
		public List<int> m_GravityValueList;

        /// <summary>
        /// Writes the dictionary as a count and key/value pairs, then the list as a count and
        /// values, each replaced by -1 when null. Deserialize reads them back in the same order.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter writer = DataLayer.Instance.GetStreamWriter();
            if (writer == null)
                return;
            if (m_dictGravityRatios != null)
            {
                writer.Write(m_dictGravityRatios.Count);
                foreach (var kv in m_dictGravityRatios)
                {
                    writer.Write(kv.Key);
                    writer.Write(kv.Value);
                }
            }

            else
            {
                writer.Write(-1);
            }
            if (m_GravityValueList != null)
            {
                writer.Write(m_GravityValueList.Count);
                for (int i = 0; i < m_GravityValueList.Count; i++)
                {
                    writer.Write(m_GravityValueList[i]);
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
            int dic_Ttreasures_Count = reader.ReadInt32();
            if (dic_Ttreasures_Count != -1)
            {
                m_dictGravityRatios = new Dictionary<int, int>(dic_Ttreasures_Count);
                for (int i = 0; i < dic_Ttreasures_Count; i++)
                {
                    Int32 dic_shoubai_key = reader.ReadInt32();
                    Int32 dic_shoubai_value = reader.ReadInt32();
                    m_dictGravityRatios.Add(dic_shoubai_key, dic_shoubai_value);
                }
            }
            int m_GravityValueList_Count = reader.ReadInt32();
            if (m_GravityValueList_Count != -1)
            {
                m_GravityValueList = new List<int>();
                for (int i = 0; i < m_GravityValueList_Count; i++)
                {
                    int m_GravityValueList_value = reader.ReadInt32();
                    m_GravityValueList.Add(m_GravityValueList_value);
                }
            }
            Deserialize_End();
        }

        public override bool Initialize()
        {
            // LoadGameData appends to these collections and does not create them, so this must run
            // before it.
            m_dictGravityRatios = new Dictionary<int, int>();
            m_GravityValueList = new List<int>();
            return true;
        }

        public override void LoadGameData()
        {
            Dictionary<int, Tableload.StrucCTblGravityRatio> GravityTable = tablemgr.Instance.g_oTblGravityRatio.m_hTblGravityRatio;
            Dictionary<int, Tableload.StrucCTblGravityRatio>.Enumerator tempGravityEnum = GravityTable.GetEnumerator();
            while (tempGravityEnum.MoveNext())
            {
                m_GravityValueList.Add(tempGravityEnum.Current.Value.m_nGravityValue);
                // For example, a ratio string of "0.25" is stored as 2500.
                m_dictGravityRatios.Add(tempGravityEnum.Current.Key, (int)(float.Parse(tempGravityEnum.Current.Value.m_strRatio) * 10000));
            }
        }

        /// <summary>
        /// Returns the ratio for the first list value at or above gravityValue, or for the last
        /// value when none qualifies. That value is used as the dictionary key, so each gravity
        /// value must also be a table key or the indexer throws. For example, a list of 100, 200,
        /// 300 with gravityValue 150 uses key 200, and 500 uses 300. An empty list throws at the
        /// final index.
        /// </summary>
        public int GetGravityRatio(int gravityValue)
        {
            for (int i=0; i<m_GravityValueList.Count; i++)
            {
                if (m_GravityValueList[i] >= gravityValue)
                {
                    return m_dictGravityRatios[m_GravityValueList[i]];
                }
            }
            return m_dictGravityRatios[m_GravityValueList[m_GravityValueList.Count - 1]];
        }

        public override void Finalized()
        {
            m_GravityValueList.Clear();
            m_dictGravityRatios.Clear();
        }
    }
}
