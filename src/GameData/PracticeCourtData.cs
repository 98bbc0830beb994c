/*
 * Turns the practice-court monster level table into nested dictionaries (template ID, then level,
 * then attribute, then value) and sets up the five-element names with a reverse lookup from name
 * to index. Initialize builds new containers and then parses. Because parsing nulls the source
 * table, a second run would fail.
 */
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    public class PracticeCourtData : StaticData
    {

        /// <summary>
        /// The outer key is the table key, the middle key is m_nLevel, and the inner dictionary
        /// holds the attribute values of that level.
        /// </summary>
        public Dictionary<int, Dictionary<int, Dictionary<AttrID, int>>> practiceLvAttr;

        public Dictionary<string, int> fiveEleShowDesDic;

        /// <summary>
        /// The index is the element number, from 0 (none) to 5. GetFiveEleDesByIndex and
        /// fiveEleShowDesDic both depend on this order.
        /// </summary>
        public string[] FiveElementShowDes = new string[]
        {
           "无属性",
           "金属性",
           "木属性",
           "水属性",
           "火属性",
           "土属性",
        };

        public override bool Initialize()
        {    
            practiceLvAttr = new Dictionary<int, Dictionary<int, Dictionary<AttrID, int>>>();
            fiveEleShowDesDic = new Dictionary<string, int>();
            ParsePracticeLevelAttrData();
            ParseFiveEleDesData();
            return base.Initialize();
        }

        private void ParsePracticeLevelAttrData()
        {
            practiceLvAttr.Clear();
            Dictionary<int, List<StrucCTblPracticeCourtMonsterLv>> tbMonsterLv = tablemgr.Instance.g_oTblPracticeCourtMonsterLv.m_hTblPracticeCourtMonsterLv;
            foreach (KeyValuePair<int, List<StrucCTblPracticeCourtMonsterLv>> data in tbMonsterLv)
            {
                Dictionary<int, Dictionary<AttrID, int>> idLevelAttrDict = new Dictionary<int, Dictionary<AttrID, int>>();
                foreach (StrucCTblPracticeCourtMonsterLv ele in data.Value)
                {
                    Dictionary<AttrID, int> levAttrDict = new Dictionary<AttrID, int>();
                    // The attribute string becomes key/value pairs that are read as AttrID and
                    // amount. A repeated attribute within a row, or a repeated level within a
                    // template, makes Add throw ArgumentException.
                    List<DoubleIntClass> attrList = DataUtil.GetDoubleIntList(ele.m_strAttribute);
                    for (int i = 0; i < attrList.Count; i++)
                    {
                        int key = attrList[i].nKey;
                        int value = attrList[i].nValue;
                        levAttrDict.Add((AttrID)key, value);
                    }
                    idLevelAttrDict.Add(ele.m_nLevel, levAttrDict);
                }
                practiceLvAttr.Add(data.Key, idLevelAttrDict);
            }
            //强制删掉表格基础数据
            tablemgr.Instance.g_oTblPracticeCourtMonsterLv.m_hTblPracticeCourtMonsterLv = null;
        }

        private void ParseFiveEleDesData()
        {
            // Adds each name with its index. For example, "火属性" maps to 4. Two equal names would
            // make Add throw.
            for (int i = 0; i < FiveElementShowDes.Length; i++)
            {
                fiveEleShowDesDic.Add(FiveElementShowDes[i],i);
            }
        }

        public string GetFiveEleDesByIndex(int fiveEleIndex)
        {
            string desStr = "";
            // Indices outside 0 to 5 give an empty string instead of throwing.
            if (fiveEleIndex >= 0 && fiveEleIndex < FiveElementShowDes.Length)
            {
                desStr = FiveElementShowDes[fiveEleIndex];
            }
            return desStr;
        }

        /// <summary>
        /// 根据ID和等级获取属性表
        /// </summary>
        /// <returns></returns>
        public Dictionary<AttrID, int> GetPariceLevelAttrDict(int tempID,int level,bool isBoss)
        {
            // Both branches of the condition and of the return test and read the same dictionary,
            // so isBoss does not change the result. The method returns null for an unknown
            // template ID, but a known ID with a missing level throws KeyNotFoundException.
            if((isBoss && !practiceLvAttr.ContainsKey(tempID)) || (!isBoss && !practiceLvAttr.ContainsKey(tempID)))
            {
                return null;
            }
            return isBoss ? practiceLvAttr[tempID][level] : practiceLvAttr[tempID][level];
        }
    }
}
