// Stand-in for the Unity engine's vectors, rotations, colours and layer masks.
namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 up => new(0, 1);

    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 v, float d) => new(v.x * d, v.y * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

/// <summary>
/// The record's == is exact here; Unity's == on vectors treats vectors within a tiny distance as
/// equal.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 left => new(-1, 0, 0);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
        a + new Vector3(b.x - a.x, b.y - a.y, b.z - a.z) * Math.Clamp(t, 0, 1);
}

/// <summary>
/// == is likewise exact here, while Unity's == compares quaternions by whether their dot product is
/// near 1.
/// </summary>
public record struct Quaternion(float x, float y, float z, float w)
{
    public static Quaternion identity => new(0, 0, 0, 1);

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    // The engine's order: around z, then x, then y.
    public static Quaternion Euler(float x, float y, float z) => Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);

    static Quaternion Turn(float degrees, float ax, float ay, float az)
    {
        var (sin, cos) = MathF.SinCos(degrees * MathF.PI / 360);
        return new(ax * sin, ay * sin, az * sin, cos);
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        t = Math.Clamp(t, 0, 1);
        var dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        if (dot < 0)
        {
            (b, dot) = (new(-b.x, -b.y, -b.z, -b.w), -dot);
        }
        var angle = MathF.Acos(Math.Min(dot, 1));
        if (angle < 1e-5f)
        {
            return b;
        }
        float sa = MathF.Sin((1 - t) * angle) / MathF.Sin(angle), sb = MathF.Sin(t * angle) / MathF.Sin(angle);
        return new(a.x * sa + b.x * sb, a.y * sa + b.y * sb, a.z * sa + b.z * sb, a.w * sa + b.w * sb);
    }
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color red => new(1, 0, 0, 1);
    public static Color green => new(0, 1, 0, 1);
}

public record struct LayerMask(int value)
{
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new(value);
}
