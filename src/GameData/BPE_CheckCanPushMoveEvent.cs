/*
 * Reads a single trigger template id from the parameter string of a born-param event.
 */
using GFramework;
using System;
using ProtoBuf;

namespace GameData
{
    public class BPE_CheckCanPushMoveEvent : BornParamEventBase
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



        public int triggerTemplateId { get; private set; }
        public BPE_CheckCanPushMoveEvent(eBornParamEvent eventType, string paramStr) :base(eventType)
        {
            string[] strList = paramStr.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Any count other than exactly one entry leaves triggerTemplateId at 0.
            if (strList.Length == 1)
            {
                // int.Parse throws on a non-numeric entry.
                triggerTemplateId = int.Parse(strList[0]);
            }
        }
    }

}
