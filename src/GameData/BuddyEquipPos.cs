/*
 * Eight equip positions, numbered 1 to 8; the default, 0, names no position.
 */
namespace GameData
{
	public enum BuddyEquipPos
	{
		Equip_TouBu_Pos = 1,
		Equip_KaiJia_Pos,
		Equip_ZhanXue_Pos,
		Equip_BingShu_Pos,
		Equip_ShiPin_Pos,
		Equip_WuQi_Pos,
		Equip_YuLiu1_Pos,
		Equip_YuLiu2_Pos
	}
}
