// Stand-in for the Unity engine: objects, components, the frame loop, coroutines and 2D triggers.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public static implicit operator bool(Object o) => o is { destroyed: false };

    public static void Destroy(GameObject obj)
    {
        if (Engine.objects.Remove(obj) && obj.activeSelf)
            obj.Send("OnDisable");
        obj.destroyed = true;
    }
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public int layer;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value)
    {
        if (activeSelf != value)
            Send((activeSelf = value) ? "OnEnable" : "OnDisable");
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        component.Call("Awake");
        if (activeSelf)
            component.Call("OnEnable");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    internal void Send(string message, params object[] args)
    {
        foreach (var component in components.ToArray())
            component.Call(message, args);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public bool CompareTag(string tag) => gameObject.tag == tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // A message reaches a method by its name, whatever its access, as the engine's do.
    internal void Call(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new(1, 1, 1);

    public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

public static class Engine
{
    internal static readonly List<GameObject> objects = new();
    static readonly List<Routine> routines = new();
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

    record Routine(MonoBehaviour Owner, IEnumerator Steps)
    {
        public float wait;
    }

    // Plays one frame: Start, Update, coroutines, then the triggers that begin to overlap.
    public static void Frame(float seconds = 1f / 60)
    {
        Time.deltaTime = seconds;
        var due = routines.ToArray();
        foreach (var behaviour in Active<MonoBehaviour>().Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        foreach (var behaviour in Active<MonoBehaviour>().Where(b => b.started))
            behaviour.Call("Update");
        foreach (var routine in due)
        {
            if ((routine.wait -= seconds) <= 0 && routines.Remove(routine) && routine.Owner.gameObject)
                Resume(routine.Owner, routine.Steps);
        }

        var boxes = Active<BoxCollider2D>();
        var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        for (int i = 0; i < boxes.Length; i++)
        {
            foreach (var b in boxes[(i + 1)..])
            {
                var a = boxes[i];
                if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b.transform.position, b.size))
                    now.Add((a, b));
            }
        }
        var entered = now.Except(touching).ToArray();
        touching = now;
        foreach (var (a, b) in entered)
        {
            a.gameObject.Send("OnTriggerEnter2D", b);
            b.gameObject.Send("OnTriggerEnter2D", a);
        }
    }

    // Empties the scene and the keyboard, and forgets what was loaded, quit or drawn.
    public static void Clear()
    {
        objects.Clear();
        routines.Clear();
        touching.Clear();
        InputSystem.Keyboard.held.Clear();
        InputSystem.InputAction.enabled.Clear();
        SceneManagement.SceneManager.lastLoaded = null;
        Application.quitRequested = false;
    }

    // The editor's part for a selected object.
    public static void Select(GameObject selected)
    {
        Gizmos.drawn = null;
        selected.Send("OnDrawGizmosSelected");
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator steps)
    {
        if (steps.MoveNext())
            routines.Add(new Routine(owner, steps) { wait = (steps.Current as WaitForSeconds)?.seconds ?? 0 });
    }

    internal static T[] Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
}
