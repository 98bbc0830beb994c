/*
 * Serves buff templates and builds their display text, filling in level-dependent placeholders in
 * descriptions. Within this class, m_dictAllBuff is filled only by Deserialize, because
 * ParseBuffData does nothing. Serialize writes the dictionary to the DataLayer stream as a count,
 * then a key, a presence flag and a payload per entry, with -1 for a null dictionary. The name and
 * description getters all go through GetBuffTemp and return "" for unknown IDs.
 */
using ProtoBuf;

namespace GameData
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using Tableload;

    public class BuffData : StaticData
    {
        //所有Buff静态数据
        [PartialSection("Serialize")]
        private Dictionary<int, BuffTemp> m_dictAllBuff;

        public override void Serialize()
        {
            System.IO.BinaryWriter bwWriter = GameData.DataLayer.Instance.GetStreamWriter();
            if (bwWriter == null)
                return;
            if (m_dictAllBuff != null)
            {
                bwWriter.Write(m_dictAllBuff.Count);
                foreach (var buffEntry in m_dictAllBuff)
                {
                    bwWriter.Write(buffEntry.Key);
                    if (buffEntry.Value != null)
                    {
                        bwWriter.Write(true);
                        buffEntry.Value.Serialize(bwWriter);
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
            int buffCount = brReader.ReadInt32();
            if (buffCount != -1)
            {
                m_dictAllBuff = new Dictionary<int, BuffTemp>(buffCount);
                for (int i = 0; i < buffCount; i++)
                {
                    int key = brReader.ReadInt32();
                    BuffTemp value = null;
                    if (brReader.ReadBoolean())
                    {
                        value = new BuffTemp();
                        value.Deserialize(brReader);
                    }
                    m_dictAllBuff.Add(key, value);
                }
            }
            Deserialize_End();
        }

        public override bool Initialize()
        {
            return true;
        }

        public override void Finalized()
        {

        }
        //加载数据-----------------------------
        public override void LoadGameData()
        {
            //解析Bufff静态数据
            ParseBuffData();
        }

        //解析Buff数据
        void  ParseBuffData()
        {

        }

        //根据Buffid 返回BuffTemplate-------------------
        public BuffTemp GetBuffTemp(int nBuffID)
        {
            BuffTemp buffTemp = null;
            // Leaves buffTemp null for an unknown ID.
            m_dictAllBuff.TryGetValue(nBuffID,out buffTemp);
            return buffTemp;

        }
        
        /// <summary>
        /// 获取描述
        /// </summary>
        /// <param name="nBuffID"></param>
        /// <returns></returns>
        public string GetBuffDes(int nBuffID)
        {
            // An unknown id returns "", as the level-aware overload below does.
            BuffTemp pData = GetBuffTemp(nBuffID);
            return pData == null ? "" : pData.strLanguageDescription;
        }

        public string GetBuffName(int nBuffID)
        {
            BuffTemp pData = GetBuffTemp(nBuffID);
            return pData == null ? "" : pData.strLanguageName;
        }
        //获取Buff展示描述
        public string GetBuffShowDes(int nBuffID)
        {
            BuffTemp pData = GetBuffTemp(nBuffID);
            return pData == null ? "" : pData.strShowDescription;
        }

        /// <summary>
        /// 获取描述
        /// </summary>
        /// <param name="nBuffID"></param>
        /// <param name="lv"></param>
        /// <returns></returns>
        public string GetBuffDes(int nBuffID,int lv)
        {
            BuffTemp pData = GetBuffTemp(nBuffID);

            if (pData == null)
                return "";
            string text = pData.strLanguageDescription;
            string result = "";

            if (!string.IsNullOrEmpty(text))
            {
                int startIndex = 0;

                int pos;
                // A placeholder is "#", one opening character, a key and "}". Text before each
                // placeholder is copied, GetDesAttr supplies the key's value, and scanning resumes
                // after the "}". For example, "Heal #{5} HP" becomes "Heal ", then the text for
                // key "5", then " HP".
                startIndex = text.IndexOf('#');
                string textKey;
                // The attribute values for this level are computed once and shared by every
                // numeric placeholder in the text.
                Dictionary<int, int> attrDict = pData.ParseAttr(pData.listAttr, pData.listAttrAdd, lv);
                while (startIndex != -1)
                {
                    result += text.Substring(0, startIndex);
                    text = text.Substring(startIndex, text.Length - startIndex);
                    pos = text.IndexOf('}');
                    // The key is the text between the two characters after '#' and the first '}'.
                    textKey = text.Substring(2, pos - 2);

                    result += GetDesAttr(textKey, pData, attrDict, lv);
                    text = text.Substring(pos + 1, text.Length - pos - 1);

                    startIndex = text.IndexOf('#');
                }
                result += text;
            }
            return result;
        }
        /// <summary>
        /// 获取Buff的自身参数--来源BuffTemplate--剩余3个需要计算
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="buffTemp"></param>
        /// <returns></returns>
        public string GetDesAttr(string strKey,BuffTemp buffTemp,Dictionary<int,int>m_dictAttr,int lv)
        {
            int attrID = 0;
            string desValue = "";
            int attrValue = 0;
            double r = 1;
            // A numeric key names an attribute. Any other key is compared against the ParseField
            // names, and a key that matches none produces "".
            if (int.TryParse(strKey, out attrID))
            {
                // An attribute that is missing from this level's dictionary yields "".
                if (m_dictAttr.TryGetValue(attrID, out attrValue))
                {
                    AttrExchangeData exData = DataLayer.Instance.attrExchangeData;
                    if (exData != null)
                        r = exData.GetItemExchangeRatio(attrID);
                    // Ratios below 1 first scale the raw value up by 100. Example: value 5, ratio
                    // 0.01 and nDefaultAdd 1 give 500 * 1 * 0.01 = 5. The product is truncated to
                    // an int and shown as its absolute value. Without exchange data the ratio
                    // stays 1.
                    if (r < 1)
                        attrValue *= 100;
                    desValue = LMathf.Abs((int)(attrValue * buffTemp.nDefaultAdd * r)).ToString();
                }
            }
            else
            {
                if (strKey.Equals(ParseField.CD))
                {
                    //冷却时间
                    desValue = buffTemp.rvInterCD.GetValue(lv).ToString();
                }
                else if (strKey.Equals(ParseField.GapTime))
                {
                    //间隔时间
                    desValue = buffTemp.rvInterval.GetValue(lv).ToString();
                }
                else if (strKey.Equals(ParseField.DurTime))
                {
                    float value = buffTemp.rvDuration.GetValue(lv);
                    // The per-level increment is added to that level's duration. The total is in
                    // frames, so dividing by LS_FRAME_RATE gives seconds shown with at most two
                    // decimals; for example, 45 frames at a frame rate of 30 show as "1.5".
                    value += buffTemp.rvDurationAdd.nValue.Value * lv;
                    desValue = ((1.0f * value / LSDefine.LS_FRAME_RATE)).ToString("0.##");
                }
            }
            return desValue;
        }
    }
}
