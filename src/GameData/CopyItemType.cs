/*
 * Five item types, numbered 1 to 5; the default, 0, has no name.
 */
namespace GameData
{
	public enum CopyItemType
	{
		CopyItem_Type_Recover = 1,
		CopyItem_Type_Throw,
		CopyItem_Type_Tactics,
		CopyItem_Type_Relic,
		CopyItem_Type_SealedBook
	}
}
