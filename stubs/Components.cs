// Stand-in for the Unity engine's 2D components and services; it simulates no physics and draws nothing.
namespace UnityEngine;

public class SerializeField : Attribute;

public class Collider2D : Component
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new(1, 1);

    // Axis-aligned boxes around the objects' positions.
    internal bool Overlaps(Vector2 center, Vector2 extent)
    {
        Vector2 own = transform.position;
        return Math.Abs(own.x - center.x) * 2 < size.x + extent.x && Math.Abs(own.y - center.y) * 2 < size.y + extent.y;
    }
}

public class Rigidbody2D : Component
{
    public Vector2 linearVelocity;
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class Animator : Component
{
    readonly Dictionary<string, bool> bools = new();

    public void SetBool(string name, bool value) => bools[name] = value;

    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public record WaitForSeconds(float seconds);

public static class Physics2D
{
    /// <summary>
    /// The angle is ignored here; Unity rotates the box by it.
    /// </summary>
    public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask) =>
        Engine.Active<BoxCollider2D>().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Overlaps(point, size));
}

public static class Gizmos
{
    public static Color color;
    public static (Color color, Vector3 center, Vector3 size)? drawn { get; internal set; }

    public static void DrawWireCube(Vector3 center, Vector3 size) => drawn = (color, center, size);
}

public static class Time
{
    public static float deltaTime { get; internal set; }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static bool quitRequested { get; internal set; }

    /// <summary>
    /// The request is only recorded here; Unity closes the running player.
    /// </summary>
    public static void Quit() => quitRequested = true;
}
