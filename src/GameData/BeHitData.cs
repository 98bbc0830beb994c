/*
 * Holds the attacker, executor and skill details of a hit, and Overwrite copies each field from
 * another instance unless OverwriteManager.HasOverwrite(this) is true, then calls
 * Overwrite_Custom.
 */
using GFramework;

namespace GameData 
{
    public class BeHitData : ISnapshotData
    {
        public long uiAttackerID;
        public long uiExecutorID;
        public int nSkillID;
        public int nSkillSort;
        public GameData.eSkillKind SkillKind;

        public virtual void Overwrite(BeHitData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            this.uiAttackerID = other.uiAttackerID;
            this.uiExecutorID = other.uiExecutorID;
            this.nSkillID = other.nSkillID;
            this.nSkillSort = other.nSkillSort;
            this.SkillKind = other.SkillKind;
            Overwrite_Custom(other);
        }
    }
}
