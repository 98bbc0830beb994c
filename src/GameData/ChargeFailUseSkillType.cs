/*
 * Two choices after a failed charge: None is 0 and UseSaveSkill is 1.
 */
namespace GameData
{
	public enum ChargeFailUseSkillType
	{
		None,
		UseSaveSkill
	}
}
