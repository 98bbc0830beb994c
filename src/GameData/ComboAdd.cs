/*
 * Pairs a combo count with an energy amount, both plain ints.
 */
namespace GameData
{
	public struct ComboAdd
	{
		public int nComboNum;

		public int nAddEnergy;
	}
}
