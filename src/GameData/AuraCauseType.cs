/*
 * Four aura sources, from FromAura at 0 to FromAbility at 3.
 */
namespace GameData
{
	public enum AuraCauseType
	{
		FromAura,
		FromItem,
		FromSkill,
		FromAbility
	}
}
