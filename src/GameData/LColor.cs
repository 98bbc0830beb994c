/*
 * LColor keeps float channels and LColor32 keeps byte channels. The implicit conversion divides
 * each byte by 255, so 255 becomes 1.0 and 128 becomes about 0.502.
 */
using System;

/// <summary>
/// Float color, each channel in 0..1.
/// </summary>
[Serializable]
public struct LColor
{
    public float r;
    public float g;
    public float b;
    public float a;

    public LColor(float r, float g, float b)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        // The three-channel constructor makes the colour fully opaque.
        this.a = 1f;
    }

    public LColor(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static LColor white { get { return new LColor(1f, 1f, 1f, 1f); } }

    public static LColor red { get { return new LColor(1f, 0f, 0f, 1f); } }

    public static implicit operator LColor(LColor32 c)
    {
        // Each channel is scaled on its own; for example LColor32(255,0,0,255) becomes the same
        // values as red.
        return new LColor(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public override string ToString()
    {
        // The raw floats are printed, so white shows as RGBA(1,1,1,1).
        return string.Format("RGBA({0},{1},{2},{3})", r, g, b, a);
    }
}

/// <summary>
/// Byte color, each channel in 0..255; it converts to an LColor.
/// </summary>
[Serializable]
public struct LColor32
{
    public byte r;
    public byte g;
    public byte b;
    public byte a;

    public LColor32(byte r, byte g, byte b, byte a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }
}
