// Does the engine's part: lays out the level in code and plays it from keys typed on standard input.
using System;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

new GameObject("GameManager").AddComponent<GameManager>();
// The ground is the only box on layer 8, the layer in the checker's mask (1 << 8 = 256); widened
// to 60 units around x 15, it spans x -15 to 45, under every box placed below.
var ground = Box("Ground", 15, -0.5f, false);
ground.layer = 8;
ground.GetComponent<BoxCollider2D>().size = new Vector2(60, 1);

var player = Box("Player", 0, 0.5f, false);
player.tag = "Player";
var body = player.AddComponent<Rigidbody2D>();
var animator = player.AddComponent<Animator>();
// A box of 0.8 by 1.2 centred on the player at y 0.5 overlaps the ground at y -0.5: the doubled
// gap, 2, is below the summed heights 1 + 1.2 = 2.2.
Engine.SetFields(player.AddComponent<IsGroundedChecker>(), ("checkerPosition", player.transform), ("checkerSize", new Vector2(0.8f, 1.2f)), ("groundLayer", (LayerMask)(1 << 8)));
player.AddComponent<PlayerBehavior>();
player.AddComponent<PlayerAnim>();
player.AddComponent<TeleportAlternator>();
GameObject door = new("Door"), wallA = new("WallA"), wallB = new("WallB");
door.SetActive(false);
Engine.SetFields(player.AddComponent<ScoreManager>(), ("objectsToActivate", new[] { door }));
Engine.SetFields(player.AddComponent<ScoreDesative>(), ("objectsToDeactivate", new[] { wallA }));
Engine.SetFields(player.AddComponent<ScoreDesative2>(), ("objectsToDeactivate", new[] { wallB }));
// Five Ponto and five Score trigger boxes, each half a unit wide, lie at x 2 to 6 and x 7 to 11
// along the player's path.
for (int i = 0; i < 5; i++)
{
    Box("Ponto", 2 + i, 0.5f, true, 0.5f).tag = "Ponto";
    Box("Score", 7 + i, 0.5f, true, 0.5f).tag = "Score";
}

var chicken = new GameObject("Chicken").AddComponent<SpriteRenderer>();
chicken.gameObject.AddComponent<GalinhaScript>();
var patroller = new GameObject("Patroller").AddComponent<SpriteRenderer>();
patroller.gameObject.AddComponent<PatrollingObject>();

Engine.SetFields(Box("Teleport", 13, 0.5f).AddComponent<TeleportPlayerOnTrigger>(), ("teleportDistanceX", 3f), ("teleportDistanceY", 2f));
var destination = new GameObject("Destination").transform;
destination.position = new Vector3(20, 0.5f, 0);
Engine.SetFields(Box("Respawn", 18, 2.5f).AddComponent<Respawn>(), ("teleportDestination", destination));
var message = new GameObject("Message");
message.SetActive(false);
var end = Box("End", 23, 0.5f).transform;
Engine.SetFields(end.gameObject.AddComponent<SmoothRotateAndMoveOnPlayerTrigger>(), ("mensagemUI", message));
Engine.SetFields(Box("SceneChanger", 26, 0.5f).AddComponent<SceneChanger>(), ("sceneToLoad", "Fase2"));
var menu = new GameObject("Menu").AddComponent<MenuInicial>();

// Playing one frame first runs every component's Start before the input events below are
// subscribed.
Engine.Frame();
GameManager.Instance.InputManager.OnJump += () => Console.WriteLine("OnJump");
GameManager.Instance.InputManager.OnTeleport += () => Console.WriteLine("OnTeleport");
Show();
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // The optional second word is a frame count: "d 30" holds D for 30 frames, and a missing or
    // non-numeric count gives 1.
    var frames = words.Length > 1 && int.TryParse(words[1], out var n) ? n : 1;
    switch (words.Length > 0 ? words[0] : "")
    {
        case "a" or "d" or "left" or "right" or "space" or "t":
            // Builds the binding path the actions use: "left" becomes "<Keyboard>/leftArrow",
            // while "space" stays "<Keyboard>/space".
            var key = "<Keyboard>/" + words[0] + (words[0] is "left" or "right" ? "Arrow" : "");
            // The key is pressed before the frames and released after them, so an axis reads it as
            // held in each frame, while a performed event fires once at the press.
            Keyboard.Press(key);
            Play(frames);
            Keyboard.Release(key);
            break;
        case "wait":
            Play(frames);
            break;
        case "play":
            menu.Jogar();
            break;
        case "quit":
            menu.Sair();
            Show();
            return;
        // Any other line, an empty one included, is reported and, through continue, skips the
        // state print.
        case var word:
            Console.WriteLine($"unknown: {word}");
            continue;
    }
    Show();
}

void Play(int frames)
{
    for (int i = 0; i < frames; i++)
        Engine.Frame();
}

// Makes a named object at (x, y) with a square collider of side size. The ground and player pass
// trigger false, so their overlap raises no trigger event; every other box is a trigger.
GameObject Box(string name, float x, float y, bool trigger = true, float size = 1)
{
    var box = new GameObject(name);
    box.transform.position = new Vector3(x, y, 0);
    var collider = box.AddComponent<BoxCollider2D>();
    (collider.isTrigger, collider.size) = (trigger, new Vector2(size, size));
    return box;
}

void Show()
{
    // Selecting the player lets the checker record a gizmo colour; with nothing recorded,
    // Gizmos.drawn is null and the line reads green.
    Engine.Select(player);
    var (p, e, q) = (player.transform.position, end.position, end.rotation);
    Console.WriteLine($"  player ({p.x:0.00}, {p.y:0.00}) facing {(player.transform.localScale.x < 0 ? "left" : "right")}, vy {body.linearVelocity.y}; isRunning {animator.GetBool("isRunning")}, isJumping {animator.GetBool("isJumping")}; gizmo {(Gizmos.drawn?.color == Color.red ? "red" : "green")}");
    Console.WriteLine($"  Door {door.activeSelf}, WallA {wallA.activeSelf}, WallB {wallB.activeSelf}");
    Console.WriteLine($"  chicken x {chicken.transform.position.x:0.00} flipX {chicken.flipX}; patroller x {patroller.transform.position.x:0.00} flipX {patroller.flipX}");
    // The turn about z is recovered as 2·atan2(z, w): a 90° turn gives z = w = sin 45°, so the
    // result is 2·45° = 90°.
    Console.WriteLine($"  end z {2 * Math.Atan2(q.z, q.w) * 180 / Math.PI:0}° at ({e.x:0.00}, {e.y:0.00}), message {message.activeSelf}; scene {SceneManager.lastLoaded}; quit {Application.quitRequested}");
}
