namespace GameData
{
	/// <summary>
	/// Recovers recoverPt every recoverStepTime, up to maxPt.
	/// </summary>
	public class SkillPt
	{
		public int recoverStepTime;//多久恢复一次
		public int recoverPt;//恢复多少额度
		public int maxPt;//最大额度
	}
}
