/*
 * Base for born-param events, keeping the event type given at construction; subclasses may change
 * it through the protected setter.
 */
using GFramework;
using ProtoBuf;

namespace GameData
{
    public class BornParamEventBase : ISnapshotData
    {
        #region Overwrite
        public virtual void Overwrite(BornParamEventBase other)
        {
            if (OverwriteManager.HasOverwrite(this))
                return;

            // eventType is not copied; Overwrite only runs the check and the custom hook.
            this.Overwrite_Custom(other);
        }
        #endregion

        public eBornParamEvent eventType { get; protected set; }
        public BornParamEventBase(eBornParamEvent eventType)
        {
            this.eventType = eventType;
        }
    }
}
