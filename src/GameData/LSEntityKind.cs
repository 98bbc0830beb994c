namespace GameData
{
    /// <summary>
    /// jumpPoint = 7 matches where it would fall anyway, so character through summon are 0 to 6.
    /// </summary>
    public enum LSEntityKind
    {
        character,
        /// <summary> 怪物
        /// </summary>
        monster,
        /// <summary> 可破坏物
        /// </summary>
        brokenitem,
        /// <summary> 擂台
        /// </summary>
        pit,
        /// <summary> 操纵者
        /// </summary>
        ruder,
 
         /// <summary> 指挥者
        /// </summary>
        commander,
       
         /// <summary> 召唤物
        /// </summary>
        summon,

        ///<summary>传送点实体
        ///</summary>
        jumpPoint = 7,

        /// <summary>
        /// Counts on from jumpPoint, so aura is 8 and scene_manager is 16.
        /// </summary>
        aura,
        /// <summary> 子弹
        /// </summary>
        missile,

        /// <summary> 子弹载体
        /// </summary>
        missileLauncher,
        /// <summary> NPC实体
        /// </summary>
        npc,

        /// <summary> 掉落物
        /// </summary>
        dropitem,

        vehicle,

        soul,

        scene_manager

    }
}
