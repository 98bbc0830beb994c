/// <summary>
/// The lock-step constants: the logic frame rate and the fixed-point ratios.
/// </summary>
public static class LSDefine
{
    // 逻辑帧率
    public const int LS_FRAME_RATE = 30;

    public const int LS_THOUSAND_RATE = 1000;

    public const int LS_TEN_THOUSAND_RATE = 10000;

    // 一次攻击最多段数
    public const int MAX_ATTACK_COUND = 64;

    // 默认重力缩放 (1.0 in the 10000 scale of the acting data)
    public const int GravityDef = 10000;

    /// <summary>
    /// Time to frames at LS_FRAME_RATE (callers divide milliseconds by 1000 after).
    /// </summary>
    public static int TimeToFrame(int time)
    {
        return time * LS_FRAME_RATE;
    }

    public static int MilliSecondToFrame(int milliSecond)
    {
        return milliSecond * LS_FRAME_RATE / LS_THOUSAND_RATE;
    }
}
