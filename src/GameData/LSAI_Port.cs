namespace GameData
{
/// <summary>
/// AI 配置，相关定义，可以方便团队讨论和添加或修改大家相互交流
/// </summary>

public class LSAI_Port
{
    //通过字符串（状态名）查询出 状态的ID
    public static int ConvertStringToStateID(string stateID)
    {
        AIParamData paramData = DataLayer.Instance.aiParamData;
        if (paramData == null || stateID == null)
            return -1;

        return paramData.GetStateIDByString(stateID);
    }

    public static float MathRandom()
    {
        // Random over 0 to 101 (DataUtil.Random excludes the upper bound) divided by 100 gives
        // 0 up to, not including, 1.01.
        return (float)DataUtil.Random(0d, 101d) / 100f;
    }

    public static float MathSymmetricRandom()
    {
        // This maps MathRandom to about -1 to 1, for example 0.5 becomes 0.
        return -1f + 2f * MathRandom();
    }
}
}
