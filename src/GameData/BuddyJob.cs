/*
 * Seven job values, numbered 0 to 6, with All at 0.
 */
namespace GameData
{
	public enum BuddyJob
	{
		All,
		Soldier,
		Tank,
		Magician,
		Assassins,
		Assist,
		Shooter
	}
}
