/*
 * Seven use types, numbered 1 to 7; Skill is an alias equal to CopyItem_UseType_Skill, which is 2.
 */
namespace GameData
{
	public enum CopyItemUseType
	{
		CopyItem_UseType_Recover = 1,
		CopyItem_UseType_Skill,
		CopyItem_UseType_Callup,
		CopyItem_UseType_PawnStructure,
		CopyItem_UseType_Buff,
		CopyItem_UseType_TakeOut,
		CopyItem_UseType_GodWeapon,
		Skill = CopyItem_UseType_Skill
	}
}
