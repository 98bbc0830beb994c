/*
 * Parses a move target of two floats, a trigger template id and, when six entries are given, an
 * integer x, y, z trigger offset.
 */
using GFramework;
using System;
using ProtoBuf;

namespace GameData
{
    public class BPE_SetTiggerMoveEvent : BornParamEventBase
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



        public float moveToX { get; private set; }
        public float moveToY { get; private set; }
        public int triggerTemplateId { get; private set; }
        public LSVector triggerOffset { get; private set; }

        public BPE_SetTiggerMoveEvent(eBornParamEvent eventType, string paramStr) :base(eventType)
        {
            string[] strList = paramStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Fewer than three entries leaves every property at its default.
            if (strList.Length >= 3)
            {
                // float.Parse and int.Parse throw on malformed text, unlike the TryParse calls
                // used for the offset.
                moveToX = float.Parse(strList[0]);
                moveToY = float.Parse(strList[1]);
                triggerTemplateId = int.Parse(strList[2]);
                // The offset is read only with exactly six entries; four or five entries leave it
                // unset and the extra entries are ignored.
                if(strList.Length == 6)
                {
                    int x;
                    int.TryParse(strList[3], out x);
                    int y;
                    int.TryParse(strList[4], out y);
                    int z;
                    int.TryParse(strList[5], out z);
                    triggerOffset = new LSVector(x, y, z);
                }
            }
        }
    }

}
