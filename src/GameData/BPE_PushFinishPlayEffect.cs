/*
 * Parses five semicolon-separated values into an effect id, an audio id and an integer x, y, z
 * trigger offset.
 */
using GFramework;
using System;
using ProtoBuf;

namespace GameData
{
    public class BPE_PushFinishPlayEffect : BornParamEventBase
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



        public string effectID { get; private set; }
        public string audioID { get; private set; }
        public LSVector triggerOffset { get; private set; }
        public BPE_PushFinishPlayEffect(eBornParamEvent eventType, string paramStr) :base(eventType)
        {
            string[] strList = paramStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // With any other number of entries all three properties stay unset.
            if (strList.Length == 5)
            {
                // The first two entries are kept as text without parsing.
                effectID = strList[0];
                audioID = strList[1];
                int x;
                int.TryParse(strList[2], out x);
                int y;
                int.TryParse(strList[3], out y);
                int z;
                int.TryParse(strList[4], out z);
                // Example: "fx;snd;1;2;3" gives offset (1, 2, 3); a coordinate that fails to parse
                // becomes 0.
                triggerOffset = new LSVector(x, y, z);
            }
        }
    }
}
