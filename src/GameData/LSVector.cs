using System;
using System.IO;

/// <summary>
/// Lock-step fixed-point vector: the components are whole numbers, positions scaled by 10000
/// (LSDataHelper converts to and from LVector3).
/// </summary>
[Serializable]
public struct LSVector
{
    public long x;
    public long y;
    public long z;

    public LSVector(long x, long y, long z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static LSVector Zero { get { return new LSVector(0, 0, 0); } }

    public static LSVector One { get { return new LSVector(1, 1, 1); } }

    public static LSVector operator -(LSVector a, LSVector b)
    {
        return new LSVector(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static float Magnitude(LSVector v)
    {
        return (float)Math.Sqrt((double)v.x * v.x + (double)v.y * v.y + (double)v.z * v.z);
    }

    /// <summary>
    /// Takes the three values as they are (truncated to whole numbers), so parsing x, y, z back in
    /// leaves the vector unchanged.
    /// </summary>
    public void Parse(float[] values)
    {
        x = (long)values[0];
        y = (long)values[1];
        z = (long)values[2];
    }

    /// <summary>
    /// Reads x, y, z, each stored as the given integer type (Int16, Int32 or Int64).
    /// </summary>
    public static LSVector Parse(BinaryReader reader, TypeCode code)
    {
        LSVector t;
        t.x = ReadComponent(reader, code);
        t.y = ReadComponent(reader, code);
        t.z = ReadComponent(reader, code);
        return t;
    }

    private static long ReadComponent(BinaryReader reader, TypeCode code)
    {
        switch (code)
        {
            case TypeCode.Int16: return reader.ReadInt16();
            case TypeCode.Int32: return reader.ReadInt32();
            case TypeCode.Int64: return reader.ReadInt64();
        }
        throw new ArgumentException("LSVector component type: " + code);
    }

    public override string ToString()
    {
        return string.Format("({0},{1},{2})", x, y, z);
    }
}

/// <summary>
/// Lock-step fixed-point 2D vector.
/// </summary>
[Serializable]
public struct LSVector2
{
    public long x;
    public long y;

    public LSVector2(long x, long y)
    {
        this.x = x;
        this.y = y;
    }

    public static LSVector2 Zero { get { return new LSVector2(0, 0); } }
}
