/*
 * Seven talent kinds, numbered 0 to 6, with Buff_Duration at 0.
 */
namespace GameData
{
	public enum CopyItemTalentType
	{
		Buff_Duration,
		Buff_Attr,
		Attr,
		CD,
		UseCount,
		Damage,
		Skill_Replace
	}
}
