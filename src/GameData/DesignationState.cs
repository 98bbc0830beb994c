/*
 * Five designation states, numbered 0 to 4, with NotComplete as the default.
 */
namespace GameData
{
	public enum DesignationState
	{
		NotComplete,
		CanActive,
		Activated,
		Wear,
		NotActive
	}
}
