/*
 * Turns a numeric parameter string into a push speed scaled by the ratio of two LSDefine rates.
 */
using GFramework;
using ProtoBuf;

namespace GameData
{
    public class BPE_SetPushSpeed : BornParamEventBase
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



        public int speed { get; private set; }
        public BPE_SetPushSpeed(eBornParamEvent eventType, string paramStr) :base(eventType)
        {
            int Speed = 0;
            // If parsing fails Speed stays 0, so speed ends up 0.
            int.TryParse(paramStr, out Speed);
            // Multiplying before dividing means integer division truncates only the final result.
            speed = Speed * LSDefine.LS_TEN_THOUSAND_RATE / LSDefine.LS_THOUSAND_RATE;
        }
    }
}
