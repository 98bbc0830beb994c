/*
 * Holds one attribute effect entry (index, atrributeID, effect amount) that can be copied from
 * another instance or reset to the values it starts with.
 */
using GFramework;
using ProtoBuf;

namespace GameData
{
    public class AtrributeEffect : ISnapshotData
    {
        public int index;
        public int atrributeID;
        public float effect;

        #region Overwrite
        /// <summary>
        /// Returns without copying when OverwriteManager.HasOverwrite reports this object;
        /// otherwise copies all three fields and then calls Overwrite_Custom.
        /// </summary>
        public virtual void Overwrite(AtrributeEffect other)
        {
            if (OverwriteManager.HasOverwrite(this))
                return;

            index = other.index;
            atrributeID = other.atrributeID;
            effect = other.effect;

            this.Overwrite_Custom(other);
        }
        public AtrributeEffect()
        {
            index = -1;
            atrributeID = 0;
            effect = 0.0f;
        }
        /// <summary>
        /// Sets the same values as the constructor, index -1 included.
        /// </summary>
        public void ClearEffects()
        {
            index = -1;
            atrributeID = 0;
            effect = 0.0f;
        }
        #endregion

    }
}
