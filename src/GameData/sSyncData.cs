/*
 * A sync record holding a type, a timeout, an active flag and common data, with a property that
 * gives a reset value.
 */
using protocol;

namespace GameData
{
	public struct sSyncData
	{
		public eSyncType type;
		public float fOutTime;
		public bool bActive;
		public SyncCommonData coData;
		
		/// <summary>
		/// Each get builds a new value with every field reset. Every field must be assigned before
		/// the local struct can be returned.
		/// </summary>
		public static sSyncData Clear
		{
			get
			{
				sSyncData data;
				data.type = eSyncType.None;
				data.fOutTime = 0f;
				data.bActive = false;
				data.coData = null;
				return data;
			}
		}
	}
}
