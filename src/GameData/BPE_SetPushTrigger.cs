/*
 * Parses four entries into a trigger offset on the x–z plane and an area size along x and z.
 */
using GFramework;
using System;
using ProtoBuf;

namespace GameData
{
    public class BPE_SetPushTrigger : BornParamEventBase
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



        public LSVector triggerOffset { get; private set; }
        public int triggerAreaX { get; private set; }
        public int triggerAreaZ { get; private set; }

        public BPE_SetPushTrigger(eBornParamEvent eventType, string paramStr) :base(eventType)
        {
            string[] strList = paramStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Any count other than exactly four leaves all three properties at their defaults.
            if(strList.Length == 4)
            {
                int offsetX;
                int.TryParse(strList[0], out offsetX);
                int offsetZ;
                int.TryParse(strList[1], out offsetZ);
                // The first two entries are multiplied by 10000 and y is fixed at 0; "2;3;5;6"
                // gives offset (20000, 0, 30000) and an area of 5 by 6.
                triggerOffset = new LSVector(offsetX * 10000, 0, offsetZ * 10000);
                // offsetX is reused as scratch; a failed parse skips the assignment, so that area
                // size stays 0.
                if(int.TryParse(strList[2], out offsetX))
                {
                    triggerAreaX = offsetX;
                }
                if(int.TryParse(strList[3], out offsetX))
                {
                    triggerAreaZ = offsetX;
                }
            }
        }
    }
}
