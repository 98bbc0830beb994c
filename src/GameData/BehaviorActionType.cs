/*
 * Three action kinds, numbered 0 to 2, with None as the default.
 */
namespace GameData
{
	public enum BehaviorActionType
	{
		None,
		Prime,
		Opportunity
	}
}
