/*
 * Holds one template's AI behaviour: skill lists, combo actions, condition events, timeline skills
 * and lay-times skill data. Overwrite copies another instance into this one field by field, unless
 * OverwriteManager already reports an overwrite for this object. For each reference field it
 * follows the source's null state and fills the existing list or object where it can, then runs
 * Overwrite_Custom. The constructor gives every reference field an empty value, and the two Insert
 * methods add a skill ID only when it is absent.
 */
using GFramework;
using System.Collections.Generic;

namespace GameData
{
    /// <summary>
    /// AI behaviour of one template as the BTBehavior table gives it: skill lists, combos,
    /// condition events and timeline skills (BTBehaviorConfigData).
    /// </summary>
    public class BTBehaviorData : ISnapshotData
    {
        public int nTemplate;
        public string behavior;
        public List<BehaviorActionData> PrimeSkills;
        public List<BehaviorActionData> PowerfullSkills;
        public List<BTBehaviorComboData> ComboActions;
        /// <summary>
        /// InsertallActionsSkillID keeps the IDs it adds unique; the list itself does not enforce
        /// it.
        /// </summary>
        public List<int> allActionsSkillID;
        public List<int> PrimeActionsSkillID;
        public List<int> OpportunityActionsSkillID;
        public List<ConditionEventData> ConditionEventList;
        public List<AITimelineSkillData> TimelineSkillList;
        /// <summary>
        /// Timeline skill interval, in frames.
        /// </summary>
        public int TimelineSkillInterval;
        public BehaviorLayTimesSkillData behaviorLayTimesSkillData;

        #region Overwrite
        public virtual void Overwrite(BTBehaviorData other)
        {
            // When this holds, nothing is copied, not even the value fields, and Overwrite_Custom
            // is skipped as well.
            if (OverwriteManager.HasOverwrite(this))
                return;
            nTemplate = other.nTemplate;

            behavior = other.behavior;

            // Value fields are assigned straight across; the reference fields below follow a null
            // rule instead.
            TimelineSkillInterval = other.TimelineSkillInterval;

            // Each reference field follows the same rule: a null source makes this field null,
            // otherwise a missing target is created first so the element-wise Overwrite has a list
            // to fill. For example, a null source PrimeSkills leaves ours null even if it held 3
            // entries.
            if (other.PrimeSkills == null)
            {
                this.PrimeSkills = null;
            }
            else
            {
                // The existing list instance is kept rather than replaced, so other holders of it
                // see the copied contents.
                if (this.PrimeSkills == null)
                    this.PrimeSkills = new List<BehaviorActionData>();
                this.PrimeSkills.Overwrite(other.PrimeSkills);
            }

            if (other.PowerfullSkills == null)
            {
                this.PowerfullSkills = null;
            }
            else
            {
                if (this.PowerfullSkills == null)
                    this.PowerfullSkills = new List<BehaviorActionData>();
                this.PowerfullSkills.Overwrite(other.PowerfullSkills);
            }

            if (other.ComboActions == null)
            {
                this.ComboActions = null;
            }
            else
            {
                if (this.ComboActions == null)
                    this.ComboActions = new List<BTBehaviorComboData>();
                this.ComboActions.Overwrite(other.ComboActions);
            }

            if (other.allActionsSkillID == null)
            {
                this.allActionsSkillID = null;
            }
            else
            {
                if (this.allActionsSkillID == null)
                    this.allActionsSkillID = new List<int>();
                this.allActionsSkillID.Overwrite(other.allActionsSkillID);
            }

            if (other.PrimeActionsSkillID == null)
            {
                this.PrimeActionsSkillID = null;
            }
            else
            {
                if (this.PrimeActionsSkillID == null)
                    this.PrimeActionsSkillID = new List<int>();
                this.PrimeActionsSkillID.Overwrite(other.PrimeActionsSkillID);
            }

            if (other.OpportunityActionsSkillID == null)
            {
                this.OpportunityActionsSkillID = null;
            }
            else
            {
                if (this.OpportunityActionsSkillID == null)
                    this.OpportunityActionsSkillID = new List<int>();
                this.OpportunityActionsSkillID.Overwrite(other.OpportunityActionsSkillID);
            }

            if (other.ConditionEventList == null)
            {
                this.ConditionEventList = null;
            }
            else
            {
                if (this.ConditionEventList == null)
                    this.ConditionEventList = new List<ConditionEventData>();
                this.ConditionEventList.Overwrite(other.ConditionEventList);
            }

            if (other.TimelineSkillList == null)
            {
                this.TimelineSkillList = null;
            }
            else
            {
                if (this.TimelineSkillList == null)
                    this.TimelineSkillList = new List<AITimelineSkillData>();
                this.TimelineSkillList.Overwrite(other.TimelineSkillList);
            }

            // A single object rather than a list, but it follows the same null rule and copies
            // through its own Overwrite.
            if (other.behaviorLayTimesSkillData == null)
            {
                this.behaviorLayTimesSkillData = null;
            }
            else
            {
                if (this.behaviorLayTimesSkillData == null)
                    this.behaviorLayTimesSkillData = new BehaviorLayTimesSkillData();
                this.behaviorLayTimesSkillData.Overwrite(other.behaviorLayTimesSkillData);
            }

            // Runs last, after every field of this class has been copied.
            this.Overwrite_Custom(other);
        }
        #endregion

        /// <summary>
        /// Every list and the lay-times object start empty, so the Insert methods work on a new
        /// instance; after an Overwrite from a source with null fields, those fields are null here
        /// too.
        /// </summary>
        public BTBehaviorData()
        {
            PrimeSkills = new List<BehaviorActionData>();
            PowerfullSkills = new List<BehaviorActionData>();
            ComboActions = new List<BTBehaviorComboData>();
            allActionsSkillID = new List<int>();
            PrimeActionsSkillID = new List<int>();
            OpportunityActionsSkillID = new List<int>();
            ConditionEventList = new List<ConditionEventData>();
            TimelineSkillList = new List<AITimelineSkillData>();
            behaviorLayTimesSkillData = new BehaviorLayTimesSkillData();
        }

        /// <summary>
        /// Adds only IDs that are not already present.
        /// </summary>
        public void InsertallActionsSkillID(int nSkillID)
        {
            // A linear Contains scan: inserting 5 twice leaves one 5, and each insert costs time
            // in proportion to the list's length.
            if (!allActionsSkillID.Contains(nSkillID))
            {
                allActionsSkillID.Add(nSkillID);
            }
        }

        /// <summary>
        /// Same de-duplication as InsertallActionsSkillID.
        /// </summary>
        public void InsertOpportunityActionsSkillID(int nSkillID)
        {
            if (!OpportunityActionsSkillID.Contains(nSkillID))
            {
                OpportunityActionsSkillID.Add(nSkillID);
            }
        }
    }
}
