/*
 * Two behavior names: Default is 0 and Berserk is 1.
 */
namespace GameData
{
	public enum BehaviorName
	{
		Default,
		Berserk
	}
}
