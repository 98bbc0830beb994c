using System;

/// <summary>
/// Math helpers of the lock-step data.
/// </summary>
public static class LMathf
{
    public static int Abs(int value)
    {
        return Math.Abs(value);
    }
}
