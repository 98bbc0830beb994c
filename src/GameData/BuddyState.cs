/*
 * Five buddy states, numbered 0 to 4, with BuddyState_None as the default.
 */
namespace GameData
{
	public enum BuddyState
	{
		BuddyState_None,
		BuddyState_Recruit,
		BuddyState_OnFight,
		BuddyState_Assistance,
		BuddyState_Replace
	}
}
