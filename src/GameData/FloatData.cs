namespace GameData
{
	/// <summary>
	/// 浮空数据 (GameConfig key 1921).
	/// </summary>
	public class FloatData
	{
		public int nCriticalValue;
		public int nAddFloat;
		public int nAddRatio;
		public FrameCast floatClearTime;
	}
}
