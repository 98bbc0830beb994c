/*
 * Holds the localization table for the current language, a LanguageKey built from
 * Config.LanguageLower, and turns identifiers that start with "key_" into translated text.
 * LoadGameData builds the table from game data, and Deserialize builds it from the binary stream.
 * RefreshLanguageData sets a flag so that Deserialize rebuilds the table even when one already
 * exists. The lookups read the key object's dictLanKeyValue and dictLanUIKeyValue dictionaries,
 * and the formatting helpers go through GetLanguageText, so one of the load paths must run before
 * any lookup or m_languageKey is still null.
 */
namespace GameData
{
    using System;
    using System.Collections.Generic;
    using System.Text;

#region 多语言数据
/// <summary>
    /// 多语言数据
    /// </summary>
    public class LanguageData : StaticData
    {
        /// <summary>
        /// Once RefreshLanguageData sets this flag, nothing here clears it, so every later
        /// Deserialize also rebuilds the table.
        /// </summary>
        bool bRefresh = false;
        LanguageKey m_languageKey;
        public LanguageKey LanguageKeyData
        {
            get { return m_languageKey; }
        }
        public override bool Initialize()
        {
            return true;
        }
        public override void LoadGameData()
        {
            LoadLanguage(false);
        }
        /// <summary>
        /// 刷新多语言数据
        /// </summary>
        public void RefreshLanguageData()
        {
            bRefresh = true;
            Deserialize();
        }
        /// <summary>
        /// Writes the current table as binary under bineryDir in three steps: create the target,
        /// serialize, then save the stream. m_languageKey must already be loaded.
        /// </summary>
        public override void SerializeSingle(string bineryDir)
        {
            m_languageKey.CreateBinery(bineryDir);
            m_languageKey.Serialize();
            m_languageKey.SaveStreamData();
        }
        /// <summary>
        /// Builds a table only when none exists or bSwitch is true; otherwise the call does
        /// nothing. With formStream true the table is read from binary through LoadBinery(true);
        /// with false it runs Initialize and then LoadGameData.
        /// </summary>
        private void LoadLanguage(bool formStream,bool bSwitch = false)
        {
            if (m_languageKey == null || bSwitch)
            {
                m_languageKey = new LanguageKey(Config.LanguageLower);
                if (formStream)
                {
                    m_languageKey.LoadBinery(true);
                }
                else
                {
                    m_languageKey.Initialize();
                    m_languageKey.LoadGameData();
                }
            }
        }
        public override void Deserialize()
        {
            LoadLanguage(true, bRefresh);
        }
        /// <summary>
        /// 拼接字符串，当参数中存在key_开头的字符会进行本地化转换
        /// </summary>
        /// <param name="args">参数列表</param>
        /// <returns>返回转换后或者本身不进行修改的字符</returns>
        public string AppendString(params object[] args)
        {
            // The capacity is a guess of eight characters per argument, so three arguments reserve
            // 24.
            StringBuilder sb = new StringBuilder(args.Length*8);
            for (int i = 0; i < args.Length; i++)
            {
                string str = args[i].ToString();
                // Uses Contains, not StartsWith. Text such as "a key_x" is matched here, but
                // GetLanguageText returns it unchanged because it does not start with the prefix,
                // so it is logged as missing and appended as is.
                if (str.Contains("key_"))
                {
                    string temp = GetLanguageText(str);
                    // GetLanguageText hands the key back on a miss, so the prefix still being
                    // present is how a missing translation is detected.
                    if (temp.Contains("key_"))
                    {
                        LSLog.LogError("配置表中未找到多语言key:" + temp);
                    }
                    str = temp;
                }
                sb.Append(str);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 格式化字符串当text 以key_开头的id结尾将其替换为对应的多语言字段
        /// 否则直接替换特定字段
        /// </summary>
        public string FormatLabel(string text, params object[] args)
        {
            // This prefix test is case-sensitive, while GetLanguageText lowercases, so "KEY_x" is
            // not translated here. The translated text, or the raw text, then receives args
            // through its {0}-style placeholders.
            if (text.StartsWith("key_"))
            {
                string temp = GetLanguageText(text);
                if (temp.Contains("key_"))
                {
                    LSLog.LogError("配置表中未找到多语言key:" + temp);
                }
                text = temp;
            }
            text = string.Format(text, args);
            return text;
        }

        /// <summary>
        /// 格式化字符串当text 以key_开头的id结尾将其替换为对应的多语言字段
        /// 否则直接替换特定字段 最多支持六个参数
        /// </summary>
        public string FormatLabel(string text, List<object> args)
        {
            // Spreads the list into the params overload for 1 to 6 items; for example, two items
            // become FormatLabel(text, a, b). An empty list or one with more than six items
            // returns an empty string without formatting.
            int c = args.Count;
            if (c == 1)
                return FormatLabel(text, args[0]);
            if (c == 2)
                return FormatLabel(text, args[0], args[1]);
            if (c == 3)
                return FormatLabel(text, args[0], args[1], args[2]);
            if (c == 4)
                return FormatLabel(text, args[0], args[1], args[2], args[3]);
            if (c == 5)
                return FormatLabel(text, args[0], args[1], args[2], args[3], args[4]);
            if (c == 6)
                return FormatLabel(text, args[0], args[1], args[2], args[3], args[4], args[5]);
            return "";
        }

        /// <summary>
        /// Searches dictLanKeyValue first and then dictLanUIKeyValue. It returns false only for a
        /// prefixed key that neither dictionary holds. A key without the prefix is logged but still
        /// returns true with an empty value, and a found but empty value is logged and returns
        /// true.
        /// </summary>
        public bool GetLanguageTextValue(string key, out string value)
        {
            value = string.Empty;
            if (key.ToLower().StartsWith("key_"))
            {
                if (!m_languageKey.dictLanKeyValue.TryGetValue(key, out value))
                {
                    if (!m_languageKey.dictLanUIKeyValue.TryGetValue(key, out value))
                    {
                        value = string.Empty;
                        LSLog.LogError("配置表中未找到多语言value:" + key);
                        return false;
                    }
                }
            }
            else
            {
                LSLog.LogError("多语言key格式不正确,为使用关键词key_开头：" + key);
            }
            if (string.IsNullOrEmpty(value))
            {
                LSLog.LogError("多语言翻译内容为空：" + key);
            }
            return true;
        }

        /// <summary>
        /// Checks only dictLanKeyValue, using a case-insensitive prefix test with a case-sensitive
        /// lookup. It returns the key itself when the prefix is absent or the key is not found, and
        /// returns "" when the stored value is null.
        /// </summary>
        public string GetLanguageText(string key)
        {
            string value = "";
            if (key.ToLower().StartsWith("key_"))
            {
                if (m_languageKey.dictLanKeyValue.TryGetValue(key, out value))
                {
                    if (value == null)
                    {
                        LSLog.LogError("配置表中未找到多语言value:" + key);
                        return "";
                    }
                    return value;
                }
            }
            return key;
        }
        /// <summary>
        /// The same logic as GetLanguageText, but it reads only the UI dictionary,
        /// dictLanUIKeyValue.
        /// </summary>
        public string GetLanguageUIText(string key)
        {
            string value = "";
            if (key.ToLower().StartsWith("key_"))
            {
                if (m_languageKey.dictLanUIKeyValue.TryGetValue(key, out value))
                {
                    if (value == null)
                    {
                        LSLog.LogError("配置表中未找到多语言value:" + key);
                        return "";
                    }
                    return value;
                }
            }
            return key;
        }
    }

#endregion
}
