/// <summary>
/// The colors the UI data uses: white, and the icon colors by quality (white, green, blue, purple,
/// orange, red).
/// </summary>
public static class UseColor
{
    public static LColor white = LColor.white;

    public static LColor[] IconColors = new LColor[]
    {
        new LColor(1f, 1f, 1f),
        new LColor(0f, 1f, 0f),
        new LColor(0f, 0.5f, 1f),
        new LColor(0.7f, 0f, 1f),
        new LColor(1f, 0.5f, 0f),
        new LColor(1f, 0f, 0f),
    };
}
