/*
 * Three choices after a successful charge, numbered 0 to 2, with Force as the default.
 */
namespace GameData
{
	public enum ChargeSuccessUseSkillType
	{
		Force,
		ReleaseKey,
		Save
	}
}
