using System.Reflection;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

// The engine's state is static: the tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        Engine.Clear();
        GameManager.Instance = null;
    }

    static GameObject Make(string tag = "Untagged", float x = 0, float y = 0, bool trigger = false)
    {
        var made = new GameObject(tag) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        made.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return made;
    }

    // Adds a script and sets its serialized fields as the inspector would.
    static T Add<T>(GameObject on, params (string field, object value)[] fields) where T : Component, new()
    {
        var added = on.AddComponent<T>();
        foreach (var (field, value) in fields)
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(added, value);
        return added;
    }

    // Moves a collider into another, for a frame.
    static void Enter(GameObject mover, GameObject into)
    {
        mover.transform.position = into.transform.position;
        Engine.Frame();
    }

    static void Play(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
        {
            Engine.Frame();
        }
    }

    static void Hold(string key, float seconds)
    {
        Keyboard.Press("<Keyboard>/" + key);
        Play(seconds);
        Keyboard.Release("<Keyboard>/" + key);
    }

    // A manager, a ground box on layer 8 and the player standing on it.
    static GameObject Player()
    {
        new GameObject("Manager").AddComponent<GameManager>();
        var ground = Make("Ground", 0, -0.5f);
        ground.layer = 8;
        ground.GetComponent<BoxCollider2D>().size = new Vector2(100, 1);
        var player = Make("Player", 0, 0.5f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        Add<IsGroundedChecker>(player, ("checkerPosition", player.transform), ("checkerSize", new Vector2(0.8f, 1.2f)), ("groundLayer", (LayerMask)(1 << 8)));
        player.AddComponent<PlayerBehavior>();
        player.AddComponent<PlayerAnim>();
        return player;
    }

    [Fact]
    public void Walk()
    {
        var player = Player();
        Hold("d", 1);
        Assert.Equal(3, player.transform.position.x, 0.01);
        Assert.Equal(1, player.transform.localScale.x);
        Hold("a", 0.5f);
        Assert.Equal(1.5, player.transform.position.x, 0.01);
        Assert.Equal(-1, player.transform.localScale.x);
    }

    [Fact]
    public void SecondManagerDestroysItselfAndTheFirstStaysInstance()
    {
        var first = new GameObject("Manager").AddComponent<GameManager>();
        var second = new GameObject("Manager").AddComponent<GameManager>();
        Assert.Same(first, GameManager.Instance);
        Assert.False(second.gameObject);
    }

    [Fact]
    public void TeleportTriggerShiftsThePlayerOnXAndY()
    {
        var trigger = Make(x: 5, trigger: true);
        Add<TeleportPlayerOnTrigger>(trigger, ("teleportDistanceX", 3f), ("teleportDistanceY", 2f));
        var player = Make("Player");
        Enter(player, trigger);
        Assert.Equal(new Vector3(8, 2, 0), player.transform.position);
    }
}
