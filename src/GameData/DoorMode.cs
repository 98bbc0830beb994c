namespace GameData
{
	/// <summary>
	/// Door modes (DoorInfo.nMode, the Door table's Mode column).
	/// </summary>
	public enum DoorMode
	{
		EDMWorldSwitch = 1
	}
}
