namespace GameData
{
	/// <summary>
	/// How an item icon shows beside a socketed stone (EquipTemplateData.IconNeedState).
	/// </summary>
	public enum MasterItemIcon
	{
		NoNeed,
		CanRef,
		Highlight
	}
}
