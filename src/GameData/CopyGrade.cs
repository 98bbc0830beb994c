/*
 * Grades from None at 0 up through C, B and A to S at 4.
 */
namespace GameData
{
	public enum CopyGrade
	{
		None,
		C,
		B,
		A,
		S
	}
}
