/*
 * Parses a semicolon-separated list of buff ids into an int array for a born-param event.
 */
using GFramework;
using System;
using ProtoBuf;

namespace GameData
{
    public class BPE_BornWithBuff : BornParamEventBase
    {
        #region Overwrite
        public override void Overwrite(BornParamEventBase other)
        {
            if (OverwriteManager.HasOverwrite(this))
                return;


            base.Overwrite(other);
            this.Overwrite_Custom(other);
        }
        #endregion



        public int[] buffList { get; private set; }
        public BPE_BornWithBuff(eBornParamEvent eventType, string paramStr) :base(eventType)
        {
            // Empty entries are dropped, so "3;;7;" yields two entries.
            string[] strList = paramStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            buffList = new int[strList.Length];
            for (int i = 0; i < strList.Length; i++)
            {
                // An entry that fails to parse is stored as 0, since TryParse sets its output to 0
                // on failure.
                int.TryParse(strList[i], out buffList[i]);
            }
        }

    }
}
