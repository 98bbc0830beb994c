/*
 * Holds a wing effect name and colour for one level and streams them after the base data.
 * ParseClass turns a configuration string into a list of such entries.
 */
using System.IO;
using System.Collections.Generic;
using System;
using static GameData.XplCommon;

namespace GameData
{
    public class WingEffectClass : DataStructure
    {
        #region Serialize
        [PartialSection("Serialize")]
        public int nLevel = 0;
        [PartialSection("Serialize")]
        public string strWingEffect = string.Empty;
        [PartialSection("Serialize")]
        public LColor cWingEffectColor;
        #endregion

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nLevel);
            DataUtil.Write(bw, strWingEffect);
            DataUtil.Write(bw, cWingEffectColor);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            nLevel = br.ReadInt32();
            strWingEffect = DataUtil.ReadString(br);
            cWingEffectColor = DataUtil.ReadColor(br);
            Deserialize_End();
        }


        /// <summary>
        /// Format: entries split by '|', each 'level;effect' with an optional ';r;g;b' in 0-255.
        /// Example: "1;fxA|2;fxB;255;0;0" gives level 1 with fxA and the default colour, and level
        /// 2 with fxB and colour (1,0,0).
        /// </summary>
        public static List<WingEffectClass> ParseClass(string str)
        {
            List<WingEffectClass> arrClass = new List<WingEffectClass>();
            string[] arrStr = str.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);    //以|为分割符进行分割
            for(int n = 0; n < arrStr.Length; n++)
            {
                // Empty parts are dropped, so "1;;fxA" still reads fxA as the effect, and a lone
                // "fxA" is skipped.
                string[] arrTemp = arrStr[n].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);   //以;为分割符进行分割
                if (arrTemp.Length > 1)
                {
                    int i = 0;
                    // Entries whose level is not an integer are skipped without error.
                    bool b = int.TryParse(arrTemp[0], out i);
                    if (b)
                    {
                        WingEffectClass cType = new WingEffectClass();
                        cType.nLevel = i;
                        cType.strWingEffect = arrTemp[1];
                        //颜色的配置
                        if (arrTemp.Length > 4)
                        {
                            // With fewer than five parts the colour stays at its default.
                            // float.Parse uses the current culture and throws on non-numeric
                            // values.
                            cType.cWingEffectColor = new LColor(float.Parse(arrTemp[2]) / 255.0f, float.Parse(arrTemp[3]) / 255.0f, float.Parse(arrTemp[4]) / 255.0f);
                        }
                        arrClass.Add(cType);
                    }
                }
            }
            return arrClass;
        }
    }
}
