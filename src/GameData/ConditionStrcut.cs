/*
 * Holds a condition type code and a condition value as two ints.
 */
namespace GameData
{
	public struct ConditionStrcut
	{
		public int nConditionType;

		public int nCondition;
	}
}
