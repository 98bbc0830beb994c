/*
 * Assigns integer codes to task condition kinds. Some members have explicit values, so the
 * numbering has gaps, and each implicit member is one more than the member before it.
 */
namespace JalreRia
{
	public enum TaskConditionType
	{
		NONE = 0,
		KILL_MONSTER,
		PASS_STAGE,
		PASS_DAILY_COPY,
		CLIMBING_TOWER,
		/// <summary>
		/// The explicit 6 leaves 5 unassigned, so HERO_UPGRADE_STAR through USE_ITEM take 7 to 15.
		/// </summary>
		HERO_UPGRADE_LEVEL = 6,
		HERO_UPGRADE_STAR,
		HERO_BREAK_COUNT,
		GET_ITEM_COUNT,
		INTERACTIVE_NPC,
		COMPLETE_TASKID,
		GO_POS,
		PLAY_ARCADE,
		PLAY_MAIN_STAGE,
		USE_ITEM,
		/// <summary>
		/// This jumps to 23 and leaves 16 to 22 unassigned. The implicit run that follows ends at
		/// PlayerInfo_Title = 72, so inserting a member anywhere after this shifts every later
		/// code.
		/// </summary>
		SOME_BUDDY_UPGRADE_SOME_STAR = 23,
		PLAY_TOP_RANK_LIST_PVP,
		PLAY_2V2_FREEDOM_MATCH,
		Boss_War,
		PLAY_RESOURCE_COPY,
		DRAW_TEN_CARD,
		DRAW_CARD_TOTAL,
		COPY_WEST_NUM,
		COPY_WEST_NUM_WITH_ID,
		Play_tower_times,
		Pass_tower,
		has_Spell,
		has_equip,
		spell_Awake,
		has_Skill,
		equip_stone_level,
		quick_pass,
		get_engagy,
		goldStone_buyItem,
		BUY_CARD,
		PASS_ELITE_COPY,
		BUY_CARD_limit,
		BUY_CARD_limit_for_card,
		collection_active_hero,
		collection_active_hero_Level,
		team_hero_num,
		equip_Forge,
		equip_stone,
		finish_cangbaodong,
		finish_wuzhuangguan,
		finish_runningHero,
		finish_fiveElement,
		finish_fumoku,
		equip_spell,
		hero_starUp,
		hero_starUp_times,
		fiveElement_levelUp,
		westTeam,
		collection_levelUp,
		DO_ELITE_COPY,
		Pay_Total_Num,
		Demon_LeveUp,
		Guild_Join,
		Guild_BossFight,
		Guild_Donate,
		Guild_Level,
		Guild_Treasure,
		Collection_Level,
		PlayerInfo_PlayerHead,
		PlayerInfo_Title
	}
}
