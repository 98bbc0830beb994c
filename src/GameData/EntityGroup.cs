/*
 * Holds a group's four integer settings and an optional list of GroupBehaviorType values, and
 * moves them between instances and a binary stream. Overwrite copies another instance into this
 * one, and VerifyOverwrite reports each field where this instance differs from another. Serialize
 * and Deserialize must write and read the same fields in the same order, base data first. The
 * list's null state survives both paths: Overwrite sets it to null when the source list is null,
 * and the stream marks null with a count of -1.
 */
using System.IO;
using System.Collections.Generic;
using GFramework;

namespace GameData
{
    public class EntityGroup : DataStructure
    {
        [PartialSection("Serialize")]
        public int SurviveGroupId;
        [PartialSection("Serialize")]
        public int GroupType;
        [PartialSection("Serialize")]
        public int SurviveSkillId;
        [PartialSection("Serialize")]
        public int WaitReviveTime;
        [PartialSection("Serialize")]
        public List<GroupBehaviorType> listGroupBehaviorType;

        /// <summary>
        /// Copies every field from other, which must not be null because its fields are read
        /// directly; the whole copy is skipped when DataStructure.HasOverwrite(this) is true.
        /// </summary>
        public virtual void Overwrite(EntityGroup other)
        {
            if (DataStructure.HasOverwrite(this)) return;
            SurviveGroupId = other.SurviveGroupId;
            GroupType = other.GroupType;
            SurviveSkillId = other.SurviveSkillId;
            WaitReviveTime = other.WaitReviveTime;
            if (other.listGroupBehaviorType == null)
            {
                listGroupBehaviorType = null;
            }
            else
            {
                // An existing list instance is kept and filled by the Overwrite extension; a new
                // one is made only when this side has none.
                if (listGroupBehaviorType == null) listGroupBehaviorType = new List<GroupBehaviorType>();
                listGroupBehaviorType.Overwrite(other.listGroupBehaviorType);
            }
            Overwrite_Custom(other);
        }

        public virtual void VerifyOverwrite(string path, EntityGroup other)
        {
            // Each mismatch is pushed on its own, keyed by path plus field name, and checking goes
            // on after it; e.g. path "Root" with GroupType 3 here and 5 in other pushes
            // "Root-GroupType", "3", "5".
            if (SurviveGroupId != other.SurviveGroupId)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-SurviveGroupId", path), SurviveGroupId.ToString(), other.SurviveGroupId.ToString());
            }
            if (GroupType != other.GroupType)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-GroupType", path), GroupType.ToString(), other.GroupType.ToString());
            }
            if (SurviveSkillId != other.SurviveSkillId)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-SurviveSkillId", path), SurviveSkillId.ToString(), other.SurviveSkillId.ToString());
            }
            if (WaitReviveTime != other.WaitReviveTime)
            {
                OverwriteManager.PushErrorOverwrite(string.Format("{0}-WaitReviveTime", path), WaitReviveTime.ToString(), other.WaitReviveTime.ToString());
            }
            if (listGroupBehaviorType == null)
            {
                if (other.listGroupBehaviorType != null) OverwriteManager.PushErrorOverwrite(string.Format("{0}-listGroupBehaviorType", path), "null", "not null");
            }
            else
            {
                GameDataEx_Verify.VerifyOverwrite(listGroupBehaviorType, string.Format("{0}-listGroupBehaviorType", path), other.listGroupBehaviorType);
            }
        }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(SurviveGroupId);
            bw.Write(GroupType);
            bw.Write(SurviveSkillId);
            bw.Write(WaitReviveTime);
            // A null list is written as count -1 and an empty one as 0, so Deserialize can tell
            // them apart; each element is written as its enum value in an int.
            if (listGroupBehaviorType != null)
            {
                bw.Write(listGroupBehaviorType.Count);
                for (int i = 0; i < listGroupBehaviorType.Count; i++)
                {
                    bw.Write((int)listGroupBehaviorType[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            SurviveGroupId = br.ReadInt32();
            GroupType = br.ReadInt32();
            SurviveSkillId = br.ReadInt32();
            WaitReviveTime = br.ReadInt32();
            int listGroupBehaviorTypeCount = br.ReadInt32();
            // Any count other than -1 builds a new list, so a stored 0 gives an empty list; on -1
            // the field is left as it was.
            if (listGroupBehaviorTypeCount != -1)
            {
                listGroupBehaviorType = new List<GroupBehaviorType>();
                for (int i = 0; i < listGroupBehaviorTypeCount; i++)
                {
                    GroupBehaviorType item = (GroupBehaviorType)br.ReadInt32();
                    listGroupBehaviorType.Add(item);
                }
            }
            this.Deserialize_End();
        }

    }

}
