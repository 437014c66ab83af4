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

    // Sets a serialized field as the inspector would.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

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
        var checker = player.AddComponent<IsGroundedChecker>();
        Set(checker, "checkerPosition", player.transform);
        Set(checker, "checkerSize", new Vector2(0.8f, 1.2f));
        Set(checker, "groundLayer", (LayerMask)(1 << 8));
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
}
