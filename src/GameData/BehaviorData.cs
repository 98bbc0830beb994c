/*
 * Collects one template's behavior configuration: action lists, combo entries, special actions,
 * parry and timed-skill data, and three skill-id lists kept free of duplicates. Overwrite copies
 * every member from another instance; scalars are assigned, and each reference member becomes null
 * when the source's is null, otherwise is created if missing and overwritten in place. The Insert
 * methods add a skill id only when it is not already in the matching list.
 */
using GFramework;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameData
{
    public class BehaviorData : ISnapshotData
    {
        public int nTemplate;
        public string behavior;
        public List<BehaviorActionData> PrimeActions;
        public List<BehaviorActionData> OpportunityActions;
        public List<BehaviorComboData> ComboActions;
        public List<int> allActionsSkillID;
        public List<int> PrimeActionsSkillID;
        public List<int> OpportunityActionsSkillID;
        public List<SpecialBehaviorData> SpecialActions;
        public ParryData ParryParam;
        public List<BehaviorTimeSkillData> TimeSkilActions;//时间行为作用技能
        public FrameCast fTimeActionCycle = FrameCast.Empty;// 持续时间攻击的持续时间 
        public CStateTimeActionData StateTimeActionData;
        public BehaviorLayTimesSkillData behaviorLayTimesSkillData;

        #region Overwrite
        public virtual void Overwrite(BehaviorData other)
        {
            // Returns without copying anything when OverwriteManager.HasOverwrite reports this
            // object.
            if (OverwriteManager.HasOverwrite(this))
                return;
            nTemplate = other.nTemplate;

            // The string reference is shared with other; strings are immutable, so nothing here
            // can change it.
            behavior = other.behavior;

            // A null source list clears this one; otherwise the list here is kept and its contents
            // overwritten, so any object already holding a reference to it sees the new contents.
            if (other.PrimeActions == null)
            {
                this.PrimeActions = null;
            }
            else
            {
                // A new list is created only when an earlier overwrite left this member null.
                if (this.PrimeActions == null)
                    this.PrimeActions = new List<BehaviorActionData>();
                this.PrimeActions.Overwrite(other.PrimeActions);
            }

            if (other.OpportunityActions == null)
            {
                this.OpportunityActions = null;
            }
            else
            {
                if (this.OpportunityActions == null)
                    this.OpportunityActions = new List<BehaviorActionData>();
                this.OpportunityActions.Overwrite(other.OpportunityActions);
            }

            // Combo entries follow the same rule, including their cursors, which
            // BehaviorComboData.Overwrite copies.
            if (other.ComboActions == null)
            {
                this.ComboActions = null;
            }
            else
            {
                if (this.ComboActions == null)
                    this.ComboActions = new List<BehaviorComboData>();
                this.ComboActions.Overwrite(other.ComboActions);
            }

            // The three skill-id lists follow the same null-or-overwrite rule; the Insert methods
            // need them non-null, so a null source leaves those methods unusable until a later
            // overwrite recreates the lists.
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

            if (other.SpecialActions == null)
            {
                this.SpecialActions = null;
            }
            else
            {
                if (this.SpecialActions == null)
                    this.SpecialActions = new List<SpecialBehaviorData>();
                this.SpecialActions.Overwrite(other.SpecialActions);
            }

            // ParryParam is a single object but follows the same rule as the lists: cleared on a
            // null source, otherwise overwritten in place.
            if (other.ParryParam == null)
            {
                this.ParryParam = null;
            }
            else
            {
                if (this.ParryParam == null)
                    this.ParryParam = new ParryData();
                this.ParryParam.Overwrite(other.ParryParam);
            }

            if (other.TimeSkilActions == null)
            {
                this.TimeSkilActions = null;
            }
            else
            {
                if (this.TimeSkilActions == null)
                    this.TimeSkilActions = new List<BehaviorTimeSkillData>();
                this.TimeSkilActions.Overwrite(other.TimeSkilActions);
            }

            // fTimeActionCycle starts as FrameCast.Empty from its field initializer; the
            // constructor does not set it.
            if (other.fTimeActionCycle == null)
            {
                this.fTimeActionCycle = null;
            }
            else
            {
                if (this.fTimeActionCycle == null)
                    this.fTimeActionCycle = new FrameCast();
                this.fTimeActionCycle.Overwrite(other.fTimeActionCycle);
            }

            // The state-time and lay-times objects are handled like ParryParam.
            if (other.StateTimeActionData == null)
            {
                this.StateTimeActionData = null;
            }
            else
            {
                if (this.StateTimeActionData == null)
                    this.StateTimeActionData = new CStateTimeActionData();
                this.StateTimeActionData.Overwrite(other.StateTimeActionData);
            }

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


            // Overwrite_Custom runs only after every member has been copied.
            this.Overwrite_Custom(other);
        }
        #endregion

        /// <summary>
        /// Every list and nested object except fTimeActionCycle starts non-null and empty, so a
        /// fresh instance works with the Insert methods and with Overwrite's in-place copies.
        /// </summary>
        public BehaviorData()
        {
            PrimeActions = new List<BehaviorActionData>();
            OpportunityActions = new List<BehaviorActionData>();
            ComboActions = new List<BehaviorComboData>();
            allActionsSkillID = new List<int>();
            PrimeActionsSkillID = new List<int>();
            OpportunityActionsSkillID = new List<int>();
            SpecialActions = new List<SpecialBehaviorData>();
            ParryParam = new ParryData();
            TimeSkilActions = new List<BehaviorTimeSkillData>();
            StateTimeActionData = new CStateTimeActionData();
            behaviorLayTimesSkillData = new BehaviorLayTimesSkillData();
        }

        /// <summary>
        /// List.Contains scans the list, so each insert costs time in proportion to the list
        /// length; a duplicate is ignored without any signal.
        /// </summary>
        public void InsertPrimeActionsSkillID(int nSkillID)
        {
            if (!PrimeActionsSkillID.Contains(nSkillID))
            {
                PrimeActionsSkillID.Add(nSkillID);
            }
        }

        /// <summary>
        /// The three lists are independent; adding an id to one does not add it to the others.
        /// </summary>
        public void InsertallActionsSkillID(int nSkillID)
        {
            if (!allActionsSkillID.Contains(nSkillID))
            {
                allActionsSkillID.Add(nSkillID);
            }
        }

        /// <summary>
        /// Same duplicate check, applied to OpportunityActionsSkillID.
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
