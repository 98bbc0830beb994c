namespace GameData
{
	/// <summary>
	/// Count is 15, one past the last real action.
	/// </summary>
	public enum BornAction
	{
		Walk,
		Run,
		Jump,
		Skill,
		Airland,
		Provoke,
		Sleep,
		KillSelf,
		Slink,
		TiaoChuan,
		WalkInside,
		Vehicle,
		JumpDown,
		WalkOutside,
		Drop,
		Count
	}
}
