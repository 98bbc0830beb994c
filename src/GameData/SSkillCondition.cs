/*
 * Stores the state IDs a skill may be used in as a bit set, plus a jump-attack check flag.
 * SetUsableState fills the bits from a template's usage-condition flags, and CanUseInState tests
 * one ID. Serialize and Deserialize write a count (or -1 for null), then one bool per bit, then
 * the flag.
 */
using System.Collections;
using System.IO;
using static GameData.XplSkillTemplateNew;

namespace GameData
{
    public class SSkillCondition : DataStructure
    {
		[PartialSectionAttribute("Serialize")]
		public BitArray UsAbleState;
		[PartialSectionAttribute("Serialize")]
		public bool bNeedPreJumpAttackCheck;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			// -1 stands for a null bit set. A non-null set writes its length, which is 255 when
			// SetUsableState built it, and then each bit as a bool.
			if (UsAbleState != null)
			{
				bw.Write(UsAbleState.Count);
				for (int i = 0; i < UsAbleState.Count; ++i)
				{
					bw.Write(UsAbleState[i]);
				}
			}
			else
			{
				bw.Write(-1);
			}
			bw.Write(bNeedPreJumpAttackCheck);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			int length = br.ReadInt32();
			// On -1, UsAbleState is not assigned, so it keeps whatever this instance already held.
			if (length != -1)
			{
				UsAbleState = new BitArray(length, false);
				for (int i = 0; i < length; ++i)
				{
					UsAbleState[i] = br.ReadBoolean();
				}
			}
			bNeedPreJumpAttackCheck = br.ReadBoolean();
			Deserialize_End();
		}


		public static SSkillCondition Clear
		{
			get
			{
				SSkillCondition SkillCD = new SSkillCondition();
				SkillCD.UsAbleState = null;
				SkillCD.bNeedPreJumpAttackCheck = false;
				return SkillCD;
			}
		}

		/// <summary>
		/// A null condition leaves the current bits untouched. Otherwise a new 255-bit set is
		/// built: for example, m_bRunningUse sets bits 6 and 7, and bits 4, 60, 61 and 68 are set
		/// whatever the flags are.
		/// </summary>
		public void SetUsableState(StructSkillTemplateNew.UsageCondition usageCondition)
		{
			if (usageCondition == null) return;
			UsAbleState = new BitArray(255, false);
			for (int i = 0; i <= 7; ++i)
			{
				UsAbleState.Set(i, false);
			}
			if (usageCondition.m_bIdleUse)
			{
				UsAbleState.Set(2, true);
				UsAbleState.Set(109, true);
			}
			if (usageCondition.m_bWalkingUse)
			{
				UsAbleState.Set(3, true);
			}
			if (usageCondition.m_bRunningUse)
			{
				UsAbleState.Set(6, true);
				UsAbleState.Set(7, true);
			}
			if (usageCondition.m_bJumpingUse)
			{
				UsAbleState.Set(5, true);
			}
			if (usageCondition.m_bJumpAttackingUse)
			{
				UsAbleState.Set(47, true);
			}
			if (usageCondition.m_bStandUp)
			{
				UsAbleState.Set(13, true);
			}
			if (usageCondition.m_bBeAttackNormal)
			{
				UsAbleState.Set(26, true);
			}
			if (usageCondition.m_bBeAttackThrow)
			{
				UsAbleState.Set(30, true);
			}
			UsAbleState.Set(4, true);
			UsAbleState.Set(68, true);
			UsAbleState.Set(61, true);
			UsAbleState.Set(60, true);
		}

		public bool CanUseInState(int nStateID)
		{
			// Returns false when there is no bit set. BitArray.Get throws
			// ArgumentOutOfRangeException for IDs outside 0 to Count-1.
			if (UsAbleState != null && UsAbleState.Get(nStateID)) return true;
			return false;
		}
	}
}
