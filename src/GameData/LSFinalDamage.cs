/*
 * Carries the outcome of one damage calculation as long counters and two bool flags, with no logic
 * beyond copying state. Overwrite copies every field from another instance and then calls
 * Overwrite_Custom. It changes nothing when OverwriteManager.HasOverwrite reports this instance.
 * VerifyOverwrite compares the same fields and reports each difference to
 * OverwriteManager.PushErrorOverwrite. A new field needs a line in both methods, or it will be
 * neither copied nor checked.
 */
using System;
using GFramework;

namespace GameData
{
    public class LSFinalDamage : ISnapshotData
    {
        public long nFinalDamage = 0;

        public long nFiveDamage = 0;
        public long nHuoDamage = 0;
        public long nBingDamage = 0;

        public long nLeiDamage = 0;
        public long nDuDamage = 0;
        public long nGuangDamage = 0;
        public long nAnDamage = 0;

        public long nSuckBlood = 0;

        public long nReboundDamage = 0;

        public long nYingzhiRate = 0;

        public bool bCritical = false;
        public bool bForbear = false;
        
        /// <summary>
        /// Int64 is the same type as long, so this field is compared and copied like the other
        /// counters.
        /// </summary>
        public Int64 nRestraint = 0;

        //原始伤害
        public Int64 nOrigAllDamage = 0;

        public virtual void Overwrite(LSFinalDamage other)
        {
            if (OverwriteManager.HasOverwrite(this)) { return; }
            // These are plain value copies, because no field of this class holds a reference, so
            // the two instances share nothing afterwards.
            nFinalDamage = other.nFinalDamage;
            nFiveDamage = other.nFiveDamage;
            nHuoDamage = other.nHuoDamage;
            nBingDamage = other.nBingDamage;
            nLeiDamage = other.nLeiDamage;
            nDuDamage = other.nDuDamage;
            nGuangDamage = other.nGuangDamage;
            nAnDamage = other.nAnDamage;
            nSuckBlood = other.nSuckBlood;
            nReboundDamage = other.nReboundDamage;
            nYingzhiRate = other.nYingzhiRate;
            bCritical = other.bCritical;
            bForbear = other.bForbear;
            nRestraint = other.nRestraint;
            nOrigAllDamage = other.nOrigAllDamage;
            // Runs after all fields are set, so it sees the copied values.
            Overwrite_Custom(other);
        }

        /// <summary>
        /// It only reports; it assigns no field of either instance.
        /// </summary>
        public virtual void VerifyOverwrite(string path, LSFinalDamage other)
        {
            // Each mismatch is reported on its own. The label is path plus a dash and the field
            // name, e.g. path "hit" gives "hit-nFinalDamage". This instance's value and then the
            // other's follow as text.
            if (nFinalDamage != other.nFinalDamage) { OverwriteManager.PushErrorOverwrite($"{path}-nFinalDamage", nFinalDamage.ToString(), other.nFinalDamage.ToString()); }
            if (nFiveDamage != other.nFiveDamage) { OverwriteManager.PushErrorOverwrite($"{path}-nFiveDamage", nFiveDamage.ToString(), other.nFiveDamage.ToString()); }
            if (nHuoDamage != other.nHuoDamage) { OverwriteManager.PushErrorOverwrite($"{path}-nHuoDamage", nHuoDamage.ToString(), other.nHuoDamage.ToString()); }
            if (nBingDamage != other.nBingDamage) { OverwriteManager.PushErrorOverwrite($"{path}-nBingDamage", nBingDamage.ToString(), other.nBingDamage.ToString()); }
            if (nLeiDamage != other.nLeiDamage) { OverwriteManager.PushErrorOverwrite($"{path}-nLeiDamage", nLeiDamage.ToString(), other.nLeiDamage.ToString()); }
            if (nDuDamage != other.nDuDamage) { OverwriteManager.PushErrorOverwrite($"{path}-nDuDamage", nDuDamage.ToString(), other.nDuDamage.ToString()); }
            if (nGuangDamage != other.nGuangDamage) { OverwriteManager.PushErrorOverwrite($"{path}-nGuangDamage", nGuangDamage.ToString(), other.nGuangDamage.ToString()); }
            if (nAnDamage != other.nAnDamage) { OverwriteManager.PushErrorOverwrite($"{path}-nAnDamage", nAnDamage.ToString(), other.nAnDamage.ToString()); }
            if (nSuckBlood != other.nSuckBlood) { OverwriteManager.PushErrorOverwrite($"{path}-nSuckBlood", nSuckBlood.ToString(), other.nSuckBlood.ToString()); }
            if (nReboundDamage != other.nReboundDamage) { OverwriteManager.PushErrorOverwrite($"{path}-nReboundDamage", nReboundDamage.ToString(), other.nReboundDamage.ToString()); }
            if (nYingzhiRate != other.nYingzhiRate) { OverwriteManager.PushErrorOverwrite($"{path}-nYingzhiRate", nYingzhiRate.ToString(), other.nYingzhiRate.ToString()); }
            // Bools print through ToString as "True" or "False".
            if (bCritical != other.bCritical) { OverwriteManager.PushErrorOverwrite($"{path}-bCritical", bCritical.ToString(), other.bCritical.ToString()); }
            if (bForbear != other.bForbear) { OverwriteManager.PushErrorOverwrite($"{path}-bForbear", bForbear.ToString(), other.bForbear.ToString()); }
            if (nRestraint != other.nRestraint) { OverwriteManager.PushErrorOverwrite($"{path}-nRestraint", nRestraint.ToString(), other.nRestraint.ToString()); }
            if (nOrigAllDamage != other.nOrigAllDamage) { OverwriteManager.PushErrorOverwrite($"{path}-nOrigAllDamage", nOrigAllDamage.ToString(), other.nOrigAllDamage.ToString()); }
        }
    }
}
