/*
 * Builds per-attribute conversion settings from the item attribute change table and answers
 * display and combat lookups against them. Initialize creates the two dictionaries and borrows the
 * attribute language table. LoadGameData fills the dictionaries once from the table and then
 * releases that table. Serialize and Deserialize mirror all three collections in a fixed order.
 * Lookups by an unknown id fall back to a ratio of 1, a ratio base of 1, a null record or an empty
 * string. Paired overloads convert between int and AttrID and forward, except
 * GetRealValueByAttrID, whose two forms compute differently.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Tableload;

namespace GameData
{
    public class AttrExchangeData : StaticData
    {
        /// <summary>
        /// Every row of the table, keyed by the table key; m_dictAttrAllShow holds the subset whose
        /// type is nonzero.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, AttrChange> m_dictAttrChange = null;
        /// <summary>
        /// After Initialize this is the very same dictionary object as the language data's
        /// AttrLanDic, not a copy; its keys take forms such as AttrProperty5, AttrIcon5 and
        /// AttrNameIcon5.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<string, string> ItemLanDic = null;
        /// <summary>
        /// After ParseAtteChange its values are the same AttrChange objects as those in
        /// m_dictAttrChange; after Deserialize each dictionary holds its own separately read
        /// objects.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, AttrChange> m_dictAttrAllShow = null;
        public override void Serialize()
        {
            BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
            // With no writer the method returns before writing anything, not even the -1 markers.
            if (bw == null)
            {
                return;
            }
            if (m_dictAttrChange != null)
            {
                bw.Write(m_dictAttrChange.Count);
                foreach (KeyValuePair<int, AttrChange> pair in m_dictAttrChange)
                {
                    bw.Write(pair.Key);
                    // Each value is preceded by a bool flag so that a null AttrChange round-trips
                    // as null.
                    if (pair.Value != null)
                    {
                        bw.Write(true);
                        pair.Value.Serialize(bw);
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

            if (ItemLanDic != null)
            {
                bw.Write(ItemLanDic.Count);
                foreach (KeyValuePair<string, string> pair in ItemLanDic)
                {
                    DataUtil.Write(bw, pair.Key);
                    DataUtil.Write(bw, pair.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_dictAttrAllShow != null)
            {
                bw.Write(m_dictAttrAllShow.Count);
                foreach (KeyValuePair<int, AttrChange> pair in m_dictAttrAllShow)
                {
                    bw.Write(pair.Key);
                    if (pair.Value != null)
                    {
                        bw.Write(true);
                        pair.Value.Serialize(bw);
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

        public override void Deserialize()
        {
            BinaryReader br = DataLayer.Instance.GetStreamReader();
            // Sections are read in the order Serialize writes them: attribute changes, language
            // strings, then the all-show subset. Each section starts with a count, or -1 for null.
            int size = br.ReadInt32();
            if (size != -1)
            {
                m_dictAttrChange = new Dictionary<int, AttrChange>(size);
                for (int i = 0; i < size; i++)
                {
                    int key = br.ReadInt32();
                    AttrChange value = null;
                    if (br.ReadBoolean())
                    {
                        value = new AttrChange();
                        value.Deserialize(br);
                    }

                    m_dictAttrChange.Add(key, value);
                }
            }

            int itemLanCount = br.ReadInt32();
            if (itemLanCount != -1)
            {
                ItemLanDic = new Dictionary<string, string>(itemLanCount);
                for (int i = 0; i < itemLanCount; i++)
                {
                    string key = DataUtil.ReadString(br);
                    string value = DataUtil.ReadString(br);
                    ItemLanDic.Add(key, value);
                }
            }
            int allShowCount = br.ReadInt32();
            if (allShowCount != -1)
            {
                m_dictAttrAllShow = new Dictionary<int, AttrChange>(allShowCount);
                for (int i = 0; i < allShowCount; i++)
                {
                    int key = br.ReadInt32();
                    AttrChange value = null;
                    if (br.ReadBoolean())
                    {
                        value = new AttrChange();
                        value.Deserialize(br);
                    }

                    m_dictAttrAllShow.Add(key, value);
                }
            }
            Deserialize_End();
        }
        public override bool Initialize()
        {
            // The dictionaries must exist before LoadGameData, which only adds to them.
            m_dictAttrChange = new Dictionary<int, AttrChange>();
            m_dictAttrAllShow = new Dictionary<int, AttrChange>();
            SetItemLanguage();
            return base.Initialize();
        }

        public override void LoadGameData()
        {
            ParseAtteChange();
        }

        public void SetItemLanguage()
        {
            LanguageXmlData xmlData = DataLayer.Instance.languageXmlData;
            ItemLanDic = xmlData.attrLanageData.AttrLanDic;
        }

        private void ParseAtteChange()
        {
            AttrChange item = null;

            // Runs once: the table reference is set to null at the end, so a second call finds a
            // null table and throws, and re-adding existing keys would also make Add throw.
            foreach (var change_item in tablemgr.Instance.g_oTblItemAttrChange.m_hTblItemAttrChange)
            {
                item = new AttrChange();
                // float.Parse uses the invariant culture, so the parse does not depend on the thread
                // culture's decimal separator.
                item.fRatio = float.Parse(change_item.Value.m_strRatio, CultureInfo.InvariantCulture);
                item.fFightRatio = float.Parse(change_item.Value.m_strfightRatio, CultureInfo.InvariantCulture);

                // ratioBase follows the exact text of m_strRatio, not the parsed number, so 0.01
                // gives 100. Text such as 0.10 parses fine but matches no branch, so it is logged
                // and ratioBase keeps whatever value a new AttrChange starts with.
                if (change_item.Value.m_strRatio == "1")
                {
                    item.ratioBase = 1;
                }
                else if (change_item.Value.m_strRatio == "0.1")
                {
                    item.ratioBase = 10;
                }
                else if (change_item.Value.m_strRatio == "0.01")
                {
                    item.ratioBase = 100;
                }
                else if (change_item.Value.m_strRatio == "0.001")
                {
                    item.ratioBase = 1000;
                }
                else if (change_item.Value.m_strRatio == "0.0001")
                {
                    item.ratioBase = 10000;
                }
                else
                {
                    //　데이터 오류 보고
                    LSLog.LogError(" Error  : 属性比例填写错误 " + change_item.Key.ToString() + "  fRatio：" + item.fRatio);
                }

                // The view rule is two integers separated by a semicolon, so 2;1 gives decimals 2
                // and isPercent true. Fewer than two parts throws IndexOutOfRangeException, and a
                // non-numeric part throws FormatException.
                string[] strList = change_item.Value.m_strViewRule.Split(';');
                item.decimals = int.Parse(strList[0]);
                item.isPercent = int.Parse(strList[1]) == 1;
                item.type = change_item.Value.m_nType;
                item.sort = change_item.Value.m_nSort;
                item.icon = change_item.Value.m_strAttrIcon;
                m_dictAttrChange.Add(change_item.Key, item);
                // Only nonzero types are also listed in m_dictAttrAllShow, and both dictionaries
                // share the same object.
                if (item.type != 0)
                {
                    m_dictAttrAllShow.Add(change_item.Key, item);
                }
            }

            tablemgr.Instance.g_oTblItemAttrChange = null;
        }

        public AttrChange GetItemExchange(int id)
        {
            AttrChange data = null;
            // TryGetValue leaves data null when the id is missing, so callers must check for null.
            m_dictAttrChange.TryGetValue(id, out data);

            return data;
        }

        public AttrChange GetItemExchange(AttrID id)
        {
            return GetItemExchange((int)id);
        }

        public float GetItemExchangeRatio(int id)
        {
            AttrChange value = null;
            // An unknown id yields 1, which leaves a value unchanged when it is multiplied.
            if (m_dictAttrChange.TryGetValue(id, out value))
                return value.fRatio;

            return 1;
        }

        public float GetItemExchangeRatio(AttrID id)
        {
            return GetItemExchangeRatio((int)id);
        }

        public string GetAttrValueView(AttrID attrId, double value, bool isRealNum, bool isAdd)
        {
            return GetAttrValueView((int)attrId, value, isRealNum, isAdd);
        }

        public string GetAttrValueView(int attrId, double value, bool isRealNum, bool isAdd)
        {
            string result = "";

            AttrChange attrInfo = GetItemExchange(attrId);

            if (attrInfo != null)
            {
                double realValue = value;
                // A value that is not already converted goes through GetRealValueByAttrID(int),
                // which rounds it and applies the ratio; percent attributes are then scaled by
                // 100. Example: ratio 0.0001, isPercent, decimals 1, value 1500 and isAdd true
                // give 0.15, then about 15, which GetStrValue formats with 2 before the + prefix
                // and % suffix are added.
                if (!isRealNum)
                {
                    realValue = GetRealValueByAttrID(attrId, value);
                }
                if (attrInfo.isPercent)
                {
                    realValue *= 100;
                }

                string str = realValue.ToString();
                // decimals values 0 to 3 pass 0, 2, 3 or 4 to GetStrValue; any other value keeps
                // the plain ToString text.
                switch (attrInfo.decimals)
                {
                    case 0:
                        str = DataBase.GetStrValue(realValue, 0);
                        break;
                    case 1:
                        str = DataBase.GetStrValue(realValue, 2);
                        break;
                    case 2:
                        str = DataBase.GetStrValue(realValue, 3);
                        break;
                    case 3:
                        str = DataBase.GetStrValue(realValue, 4);
                        break;
                }
                result = (isAdd ? "+" : "") + str + (attrInfo.isPercent ? "%" : "");
            }
            else
            {
                // An unknown id logs an error and returns the empty string.
                LSLog.LogError("Error :   错误的属性ID : " + attrId);
            }

            return result;
        }

        /// <summary>
        /// 속성 변환 후 기본 속성 , 전투 전력 공용
        /// </summary>
        /// <returns></returns>
        public double GetRealValueByAttrID(int attrId, double value)
        {
            // Rounds the input to two decimals, multiplies it by the ratio (1 for unknown ids),
            // then rounds to four decimals, which trims float noise from the ratio. Example:
            // 3.14159 becomes 3.14; times a ratio of 0.1 this gives about 0.3140000047, which
            // rounds to 0.314.
            value = Math.Round(value * 100);
            value = value / 100;
            float ratio = GetItemExchangeRatio(attrId);

            double exValue = value * ratio;
            exValue = Math.Round(exValue * 10000) / 10000.0;
            return exValue;
        }
        public double GetRealValueByAttrID(AttrID attrId, double value)
        {
            // Unlike the int overload, this one applies no rounding, so the two can return
            // different numbers for the same id and value.
            float ratio = GetItemExchangeRatio(attrId);
            return value * ratio;
        }
        /// <summary>
        /// 홈 페이지 전투력 계산에서 EquipList 속성
        /// --유일하다 대응 장비 강화 정제 각성 비율
        /// </summary>
        /// <returns></returns>
        public float GetEquipFightRatio(int id)
        {
            AttrChange value = null;
            // Uses fFightRatio rather than fRatio; unknown ids give 1.
            if (m_dictAttrChange.TryGetValue(id, out value))
                return value.fFightRatio;

            return 1;
        }
        public float GetEquipFightRatio(AttrID id)
        {
            return GetEquipFightRatio((int)id);
        }

        public string GetAttrName(AttrID type, bool isPlayerAddtion = false)
        {
            return GetAttrName((int)type, isPlayerAddtion);
        }

        public string GetAttrName(int type, bool isPlayerAddtion = false)
        {
            string language;
            string itemName = "AttrProperty" + type;
            // A missing key leaves language null and falls to the error branch, as does an empty
            // stored string. A null ItemLanDic, as before Initialize, throws here.
            ItemLanDic.TryGetValue(itemName, out language);

            if (!string.IsNullOrEmpty(language))
            {
                LanguageData languageData = DataLayer.Instance.languageData;
                if (languageData != null)
                {
                    // AppendString is skipped when no language data is loaded, which keeps the raw
                    // stored text.
                    language = languageData.AppendString(language);
                }
                if (isPlayerAddtion)
                {
                    language = PromptData.GetPrompt("AllMember") + language;
                }

                return language;
            }
            else
            {
                LSLog.LogError("Error : " + XmlFile.AttrLang + "  Not  Contains " + itemName);
                return "";
            }
        }

        public AttrChange GetAttrTableIcon(int attrid)
        {
            AttrChange value = null;
            m_dictAttrChange.TryGetValue(attrid, out value);
            return value;
        }


        public string GetAttrIcon(int attrID)
        {
            string attrIcon = string.Empty;

            string itemName = "AttrIcon" + attrID;
            // TryGetValue overwrites the string.Empty start value, so an unknown id returns null,
            // not an empty string.
            ItemLanDic.TryGetValue(itemName, out attrIcon);

            return attrIcon;
        }

        public string GetAttrNameIcon(int attrID)
        {
            string attrIcon = string.Empty;

            string itemName = "AttrNameIcon" + attrID;
            ItemLanDic.TryGetValue(itemName, out attrIcon);

            return attrIcon;
        }

        public int GetAttrRatioBase(AttrID attrId)
        {
            int ratioBase = 1;
            // An unknown id logs a warning and returns 1.
            AttrChange attrInfo = GetItemExchange(attrId);

            if (attrInfo != null)
            {
                ratioBase = attrInfo.ratioBase;
            }
            else
            {
                LSLog.LogWarning("Error : （战斗计算）错误的属性Id : " + (int)attrId);
            }

            return ratioBase;
        }

        /// <summary>
        /// 属性数值转成战斗需要的数据      
        /// </summary>
        public int GetAttrRatioBase(int attrId)
        {
            // Casts to the enum and back, so any int value is passed through unchanged.
            return GetAttrRatioBase((AttrID)attrId);
        }
    }
}
