/*
 * Holds four speed values for an aura's push and reads them from a semicolon-separated config
 * string.
 */
using System;

namespace GameData
{ 
	/// <summary>
	/// 按照3层 包围盒 来设计光环施加的力
	/// </summary>
	public class AuraForce
	{
		/// <summary>
		/// 光环中心施加的力
		/// </summary>
		public float fCenterSpeed;
		public float fSpeedX;
		public float fSpeedY;
		public float fSpeedZ;

		/// <summary>
		/// Builds a new all-zero instance on every read, so callers may change the result freely.
		/// </summary>
		public static AuraForce zero{
			get{
				AuraForce force = new AuraForce();
				force.fCenterSpeed = 0;
				force.fSpeedX = 0;
				force.fSpeedY = 0;
				force.fSpeedZ = 0;
				return force; 
			}
		}

		public void ParseData(string strData)
		{
			if (string.IsNullOrEmpty(strData))
			{
				fCenterSpeed = 0;
				fSpeedX = 0;
				fSpeedY = 0;
				fSpeedZ = 0;
				return;
			}
			string[] arr = strData.Split(';');
			// With fewer than four parts, the raw string is logged and the current values are left
			// untouched; any parts after the fourth are ignored.
			if (arr.Length < 4)
			{
				LSLog.LogError(strData);
				return;
			}
			fCenterSpeed = float.Parse(arr[0]);
			fSpeedX = float.Parse(arr[1]);
			fSpeedY = float.Parse(arr[2]);
			fSpeedZ = float.Parse(arr[3]);
		}
	}
}
