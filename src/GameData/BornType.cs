/*
 * Three born types, numbered 0 to 2, then Count at 3, one past the last.
 */
namespace GameData
{
	public enum BornType
	{
		Normal,
		Edge,
		Slink,
		Count
	}
}
