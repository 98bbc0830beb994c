/*
 * Two kinds starting at 1: ONECE_TIME is 1 and DURATION is 2.
 */
namespace GameData
{
	public enum BuffStatisticType
	{
		ONECE_TIME = 1,
		DURATION
	}
}
