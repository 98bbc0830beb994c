/*
 * Holds a sort list and a display duration for rage tips, with no logic.
 */
using System.Collections.Generic;

namespace GameData
{
	public class UIRageTipsData
	{
		public List<int>			listSort;
		public float				fDurationTime;

	}
}
