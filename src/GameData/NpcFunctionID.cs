namespace GameData
{
	/// <summary>
	/// Npc功能ID
	/// </summary>
    public enum NpcFunctionID{
        /// <summary>
        /// Only member, so every value of this type is 0.
        /// </summary>
        NFI_Scenario,
    }
}
