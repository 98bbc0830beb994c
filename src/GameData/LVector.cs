using System;

/// <summary>
/// Float 3D vector of the data files (positions, scales, offsets in world units).
/// </summary>
[Serializable]
public struct LVector3
{
    public float x;
    public float y;
    public float z;

    public LVector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static LVector3 zero { get { return new LVector3(0f, 0f, 0f); } }

    public static LVector3 one { get { return new LVector3(1f, 1f, 1f); } }

    public override string ToString()
    {
        return string.Format("({0},{1},{2})", x, y, z);
    }
}

/// <summary>
/// Float 2D vector; it widens to an LVector3 with z = 0.
/// </summary>
[Serializable]
public struct LVector2
{
    public float x;
    public float y;

    public LVector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static LVector2 zero { get { return new LVector2(0f, 0f); } }

    public static explicit operator LVector3(LVector2 v)
    {
        return new LVector3(v.x, v.y, 0f);
    }
}

/// <summary>
/// Float 4D vector.
/// </summary>
[Serializable]
public struct LVector4
{
    public float x;
    public float y;
    public float z;
    public float w;
}
