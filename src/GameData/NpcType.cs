namespace GameData
{
    /// <summary>
    /// NPC类型 (HeroTplData.nNPCtype): 1-武将,2-假人,3-哨兵NPC,4-交互NPC,5-新手, then the bosses.
    /// </summary>
    public enum NpcType
    {
        NT_Boss = 6,        // 首领
        NT_MainBoss = 7,    // 主首领
    }
}
