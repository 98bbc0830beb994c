/*
 * Four attribute categories, numbered 0 to 3; UnDinfe, at 0, is the default.
 */
namespace GameData
{
	public enum AttrType
	{
		UnDinfe,
		Base,
		Advance,
		Hurt
	}
}
