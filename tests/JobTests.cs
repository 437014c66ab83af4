using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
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

    static GameObject Make(string tag, float x = 0, float y = 0)
    {
        var made = new GameObject(tag) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        // Every made object gets a trigger collider, so any two of them that overlap in a frame
        // raise OnTriggerEnter2D on both.
        made.AddComponent<BoxCollider2D>().isTrigger = true;
        return made;
    }

    // Moves a collider into another, for a frame.
    static void Enter(GameObject mover, GameObject into)
    {
        // An entry is raised only in the frame a pair starts to overlap; a mover already inside
        // the box raises nothing until it has left it in an earlier frame.
        mover.transform.position = into.transform.position;
        Engine.Frame();
    }

    static void Play(int frames)
    {
        for (int frame = 0; frame < frames; frame++)
            Engine.Frame();
    }

    /// <summary>
    /// With the default of zero frames, the key is pressed and released between frames; performed
    /// events still fire, because they run at the press.
    /// </summary>
    static void Hold(string key, int frames = 0)
    {
        Keyboard.Press("<Keyboard>/" + key);
        Play(frames);
        Keyboard.Release("<Keyboard>/" + key);
    }

    GameObject ground;

    // A manager, a ground box on layer 8 and the player standing on it.
    GameObject Player()
    {
        new GameObject("Manager").AddComponent<GameManager>();
        ground = Make("Ground", 0, -0.5f);
        ground.layer = 8;
        var player = Make("Player", 0, 0.5f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        Engine.SetFields(player.AddComponent<IsGroundedChecker>(), ("checkerPosition", player.transform), ("checkerSize", new Vector2(0.8f, 1.2f)), ("groundLayer", (LayerMask)(1 << 8)));
        player.AddComponent<PlayerBehavior>();
        player.AddComponent<PlayerAnim>();
        Engine.Frame();
        return player;
    }

    [Fact]
    public void Walk()
    {
        var player = Player();
        // 60 frames of D at 1/60 s reach x 3, a pace of 3 units per second; 30 frames of A then
        // bring the player back 1.5 units to x 1.5 and turn its scale to -1.
        Hold("d", 60);
        Assert.Equal(3, player.transform.position.x, 0.01);
        Assert.Equal(1, player.transform.localScale.x);
        Hold("a", 30);
        Assert.Equal(1.5, player.transform.position.x, 0.01);
        Assert.Equal(-1, player.transform.localScale.x);
    }

    [Fact]
    public void TeleportTriggerShiftsThePlayerOnXAndY()
    {
        var trigger = Make("Trigger", 5);
        Engine.SetFields(trigger.AddComponent<TeleportPlayerOnTrigger>(), ("teleportDistanceX", 3f), ("teleportDistanceY", 2f));
        var player = Make("Player");
        Enter(player, trigger);
        Assert.Equal(new Vector3(8, 2, 0), player.transform.position);
    }

    [Fact]
    public void JumpAddsFourOnlyWhenTheGroundLayerIsUnderfoot()
    {
        var body = Player().GetComponent<Rigidbody2D>();
        Hold("space");
        Assert.Equal(4, body.linearVelocity.y);
        // Off layer 8, the ground falls outside the checker's mask of 256.
        ground.layer = 0;
        Hold("space");
        Assert.Equal(4, body.linearVelocity.y);
        ground.layer = 8;
        // Pressing space after the player has been destroyed must not throw.
        GameObject.Destroy(body.gameObject);
        Hold("space");
        Assert.Equal(4, body.linearVelocity.y);
    }

    [Fact]
    public void AnimatorRunsWhileAKeyIsHeldAndJumpsOffTheGround()
    {
        var player = Player();
        var animator = player.GetComponent<Animator>();
        Hold("a", 1);
        Assert.True(animator.GetBool("isRunning"));
        Assert.False(animator.GetBool("isJumping"));
        // At y 5, the checker box spans y 4.4 to 5.6, far above the ground's top at 0; no key is
        // held either.
        player.transform.position = new Vector3(0, 5, 0);
        Play(1);
        Assert.False(animator.GetBool("isRunning"));
        Assert.True(animator.GetBool("isJumping"));
    }

    [Fact]
    public void GizmoIsRedOnTheGroundGreenInTheAirAndNoneWithoutAChecker()
    {
        var player = Player();
        Engine.Select(player);
        Assert.Equal(Color.red, Gizmos.drawn?.color);
        player.transform.position = new Vector3(0, 5, 0);
        Engine.Select(player);
        Assert.Equal(Color.green, Gizmos.drawn?.color);
        var bare = new GameObject("Bare");
        bare.AddComponent<IsGroundedChecker>();
        Engine.Select(bare);
        Assert.Null(Gizmos.drawn);
    }

    /// <summary>
    /// 151 frames take about 2.52 s, which at the pace the asserted spots imply, about 2 units per
    /// second, reaches a turning point 5 units away; the extra frame stays inside the 0.1
    /// tolerance. 302 further frames cover the 10 units to the other turning point.
    /// </summary>
    static void AssertTurnsAt<T>(float start, float first, float second) where T : Component, new()
    {
        var walker = new GameObject("Walker");
        walker.transform.position = new Vector3(start, 0, 0);
        var sprite = walker.AddComponent<SpriteRenderer>();
        walker.AddComponent<T>();
        Play(151);
        Assert.Equal(first, walker.transform.position.x, 0.1);
        Assert.True(sprite.flipX);
        Play(302);
        Assert.Equal(second, walker.transform.position.x, 0.1);
        Assert.False(sprite.flipX);
    }

    [Fact]
    public void ChickenTurnsAtMinusFiveThenAtFive() => AssertTurnsAt<GalinhaScript>(0, -5, 5);

    [Fact]
    public void PatrolTurnsFiveRightOfItsStartThenFiveLeft() => AssertTurnsAt<PatrollingObject>(2, 7, -3);

    [Fact]
    public void MenuLoadsStartAndQuits()
    {
        var menu = new GameObject("Menu").AddComponent<MenuInicial>();
        menu.Jogar();
        Assert.Equal("Start", SceneManager.lastLoaded);
        menu.Sair();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RespawnMovesThePlayerToItsDestinationIfItHasOne()
    {
        var destination = new GameObject("Destination").transform;
        destination.position = new Vector3(9, 9, 0);
        var respawn = Make("Trigger");
        Engine.SetFields(respawn.AddComponent<Respawn>(), ("teleportDestination", destination));
        var without = Make("Trigger", 20);
        without.AddComponent<Respawn>();
        var player = Make("Player", 40);
        // Without a destination, Respawn leaves the player where Enter put it, at x 20.
        Enter(player, without);
        Assert.Equal(20, player.transform.position.x);
        Enter(player, respawn);
        Assert.Equal(destination.position, player.transform.position);
    }

    [Fact]
    public void TriggersIgnoreWhatIsNotThePlayerAndTheSceneChangerLoadsItsScene()
    {
        var trigger = Make("Trigger", 5);
        Engine.SetFields(trigger.AddComponent<Respawn>(), ("teleportDestination", new GameObject("Destination").transform));
        Engine.SetFields(trigger.AddComponent<SceneChanger>(), ("sceneToLoad", "Fase2"));
        Engine.SetFields(trigger.AddComponent<TeleportPlayerOnTrigger>(), ("teleportDistanceX", 3f));
        trigger.AddComponent<SmoothRotateAndMoveOnPlayerTrigger>();
        // Tagged Other, this mover sets off none of the four components: it stays where it
        // entered, the trigger keeps its place and no scene loads.
        var other = Make("Other", 40);
        Enter(other, trigger);
        Play(60);
        Assert.Equal(trigger.transform.position, other.transform.position);
        Assert.Equal(new Vector3(5, 0, 0), trigger.transform.position);
        Assert.Null(SceneManager.lastLoaded);
        Enter(Make("Player", 40), trigger);
        Assert.Equal("Fase2", SceneManager.lastLoaded);
    }

    [Fact]
    public void TeleportKeyAlternatesWhileTheObjectIsActive()
    {
        var teleporter = new GameObject("Teleporter");
        teleporter.AddComponent<TeleportAlternator>();
        // Each press toggles the object between x 5 and x 0; while the object is inactive, a press
        // leaves it at 0.
        Hold("t");
        Assert.Equal(5, teleporter.transform.position.x);
        Hold("t");
        teleporter.SetActive(false);
        Hold("t");
        Assert.Equal(0, teleporter.transform.position.x);
    }

    static void AssertFifthPointSwitches<T>(string list, string counted, string other, bool on) where T : Component, new()
    {
        // The helper empties the engine itself because one test calls it twice.
        Engine.Clear();
        var switched = new GameObject("Switched");
        switched.SetActive(!on);
        // The player starts at x -10, clear of the wrong-tag box made at x 0, so every overlap
        // comes through Enter.
        var player = Make("Player", -10);
        Engine.SetFields(player.AddComponent<T>(), (list, new[] { switched }));
        var wrong = Make(other);
        Enter(player, wrong);
        // The object with the other tag survives, while each counted point is destroyed and so
        // converts to false.
        Assert.True(wrong);
        for (int i = 1; i <= 5; i++)
        {
            Assert.NotEqual(on, switched.activeSelf);
            // Points at x 2, 4, … 10 sit 2 units apart, so the player inside one does not touch
            // the next: 2·2 = 4 is not below 1 + 1 = 2.
            var point = Make(counted, 2 * i);
            Enter(player, point);
            Assert.False(point);
        }
        Assert.Equal(on, switched.activeSelf);
    }

    [Fact]
    public void FifthPointOpensTheWay() => AssertFifthPointSwitches<ScoreManager>("objectsToActivate", "Ponto", "Score", true);

    [Fact]
    public void FifthPointClearsTheWay()
    {
        AssertFifthPointSwitches<ScoreDesative>("objectsToDeactivate", "Ponto", "Score", false);
        AssertFifthPointSwitches<ScoreDesative2>("objectsToDeactivate", "Score", "Ponto", false);
    }

    [Fact]
    public void EndOfLevelTurnsMovesShowsTheMessageAndLoadsTheMenuOnce()
    {
        var message = new GameObject("Message");
        message.SetActive(false);
        var end = Make("End", 3, 2);
        Engine.SetFields(end.AddComponent<SmoothRotateAndMoveOnPlayerTrigger>(), ("mensagemUI", message));
        var player = Make("Player", 40);
        Enter(player, end);
        Play(31);
        // 31 frames after the entry, the end has turned 90° about z, moved to (2, 0.5) and shown
        // the message.
        Assert.Equal(Quaternion.Euler(0, 0, 90), end.transform.rotation);
        Assert.Equal(new Vector3(2, 0.5f, 0), end.transform.position);
        Assert.True(message.activeSelf);
        Play(294);
        Assert.Null(SceneManager.lastLoaded);
        // The end now sits at (2, 0.5) while the player stayed at (3, 2): |3 − 2|·2 = 2 is not
        // below 1 + 1, so the two had parted and this Enter is a fresh entry.
        Enter(player, end);
        Play(10);
        Assert.Equal("Menu", SceneManager.lastLoaded);
        // The rotation is still 90° rather than 180°, so the second entry did not turn the end
        // again.
        Assert.Equal(Quaternion.Euler(0, 0, 90), end.transform.rotation);
    }

    [Fact]
    public void SecondManagerDestroysItselfAndTheFirstRaisesTheInputEvents()
    {
        var first = new GameObject("Manager").AddComponent<GameManager>();
        // AddComponent runs Awake at once, so the second manager has destroyed its object before
        // any frame: the object converts to false and Instance keeps the first manager.
        var second = new GameObject("Manager").AddComponent<GameManager>();
        Assert.Same(first, GameManager.Instance);
        Assert.False(second.gameObject);
        var raised = "";
        first.InputManager.OnJump += () => raised += "jump ";
        first.InputManager.OnTeleport += () => raised += "teleport";
        // Both events fire at the key press itself, in press order, without a frame.
        Hold("space");
        Hold("t");
        Assert.Equal("jump teleport", raised);
    }
}
