/*
 * String helpers shared across game data: localisation lookups through LanguageData or PromptData,
 * a display-width count, parsers for "key;value|key;value" config strings, and KeyFrame formatting
 * and copying. The language helpers share one static LanguageData field. The first call to
 * GetLanguageText or GetLanguageStr fetches it from DataLayer, and later calls fetch again while
 * it stays null.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using GameData;
using GFramework;

namespace GameData
{
    public static class DataExtension
    {
        /// <summary>
        /// 获取语言对应的字符
        /// </summary>
        /// <param name="prompt"></param>
        /// <returns></returns>
        public static string GetLanguageText(this string prompt)
        {
            // languageData is loaded on first use, as in GetLanguageStr.
            if (null == languageData)
                languageData = DataLayer.Instance.languageData;
            // Without language data, the key itself is returned unchanged.
            if (null == languageData)
                return prompt;
            return languageData.GetLanguageText(prompt);
        }

        public static string GetLanguage(this string prompt)
        {
            return PromptData.GetPrompt(prompt);
        }




        private static LanguageData languageData;
        public static string GetLanguageStr(this string str)
        {
            if (null == languageData)
            {
                languageData = DataLayer.Instance.languageData;
            }
            if (null != languageData)
                str = languageData.AppendString(str);

            return str;

        }


        /// <summary>
        /// 汉字的len长度为2
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetStringLength(this string str)
        {
            // Counts non-ASCII characters as width 2. ASCII encoding turns each of them into '?'
            // (63), which is counted twice: "a中" gives bytes 'a','?' and a length of 3. A real '?'
            // in the text is also counted as 2.
            if (string.IsNullOrEmpty(str))
                return 0;

            var bStr = Encoding.ASCII.GetBytes(str);
            if (null == bStr)
                return 0;

            int len = bStr.Length;
            int length = 0;
            for (int i = 0; i < len; i++)
            {
                if (bStr[i] == 63)
                    length++;
                length++;
            }

            return length;
        }

        //string to Dictionary<int,int>
        public static Dictionary<int, int> ParseIntIntDict(this string str)
        {
            // Parses "1;10|2;20|1;5" into {1:5, 2:20}. Pairs without exactly two parts are
            // skipped, a repeated key keeps its last value, and a non-numeric part makes int.Parse
            // throw.
            Dictionary<int, int> intIntDict = new Dictionary<int, int>();
            string[] parStrArr = str.Split(new char[] { '|' });
            for (int i = 0, parCount = parStrArr.Length; i < parCount; ++i)
            {
                string[] onepar = parStrArr[i].Split(new char[] { ';' });
                if (onepar != null && onepar.Length == 2)
                {
                    if (!intIntDict.ContainsKey(int.Parse(onepar[0])))
                        intIntDict.Add(int.Parse(onepar[0]), int.Parse(onepar[1]));
                    else
                        intIntDict[int.Parse(onepar[0])] = int.Parse(onepar[1]);
                }
            }
            return intIntDict;
        }
        //string to KeyValuePair<int,int>[]
        public static List<KeyValuePair<int, int>> ParseIntIntListKeyValue(this string str)
        {
            // Unlike ParseIntIntDict, this keeps every pair in input order, duplicates included,
            // so "1;10|1;5" gives two entries.
            List<KeyValuePair<int, int>> listKeyValue = new List<KeyValuePair<int, int>>();
            string[] parStrArr = str.Split(new char[] { '|' });
            for (int i = 0, parCount = parStrArr.Length; i < parCount; ++i)
            {
                string[] onepar = parStrArr[i].Split(new char[] { ';' });
                if (onepar != null && onepar.Length == 2)
                {
                    KeyValuePair<int, int> pairInfo;
                    int key = int.Parse(onepar[0]);
                    int value = int.Parse(onepar[1]);
                    pairInfo = new KeyValuePair<int, int>(key, value);
                    listKeyValue.Add(pairInfo);
                }
            }
            return listKeyValue;
        }

        //string to ItemDataClass
        public static List<ItemDataClass> ParseItemDataClassList(this string str)
        {
            return ItemDataClass.ParseReward(str);
        }

        #region 公共函数

        public static string KeyFrameToString(this KeyFrame frame)
        {
            // Writes one labelled line per field, covering the frame's index, rotation and box
            // geometry.
            return string.Format(
@"frameIndex:{0}
 rotation:{1}
 _center:{2}
 _realScale:{3}
  _extents:{4}
 _xAxis:{5}
 _yAxis:{6}
",
                    frame.frameIndex,
                    frame.rotation.ToString(),
                    frame._center.ToString(),
                    frame._realScale.ToString(),
                    frame._extents.ToString(),
                    frame._xAxis.ToString(),
                    frame._yAxis.ToString()
               );
        }

        public static KeyFrame Copy(this KeyFrame frame, KeyFrame other)
        {
            // Copies all seven fields from other onto frame and returns frame, so the call can be
            // used inline.
            frame.rotation = other.rotation;
            frame.frameIndex = other.frameIndex;
            frame._center = other._center;
            frame._realScale = other._realScale;
            frame._extents = other._extents;
            frame._xAxis = other._xAxis;
            frame._yAxis = other._yAxis;
            return frame;
        }

        #endregion

    }
}
