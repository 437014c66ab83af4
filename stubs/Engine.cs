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
        // The object leaves the scene at once here; Unity destroys it at the end of the current
        // frame.
        Engine.objects.Remove(obj);
        obj.destroyed = true;
        obj.Send("OnDestroy");
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject(string name)
    {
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
        // Awake runs here even on an inactive object; Unity calls it only once the object is
        // active.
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

    // Messages find methods by name, whatever their access.
    internal void Call(string message, params object[] args) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new(1, 1, 1);

    public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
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

        // Triggers fire here without any Rigidbody2D and after Update; Unity needs a Rigidbody2D
        // on one of the pair and runs its physics before Update.
        var boxes = Active<BoxCollider2D>();
        var now = boxes.SelectMany((a, i) => boxes.Skip(i + 1)
            .Where(b => (a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b.transform.position, b.size))
            .Select(b => (a, b))).ToHashSet();
        var entered = now.Except(touching).ToArray();
        touching = now;
        foreach (var (a, b) in entered)
        {
            a.gameObject.Send("OnTriggerEnter2D", b);
            b.gameObject.Send("OnTriggerEnter2D", a);
        }
    }

    // Empties the scene and the keyboard for the next run.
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

    // The inspector's part: sets serialized fields, whatever their access.
    public static T SetFields<T>(T target, params (string field, object value)[] fields)
    {
        foreach (var (field, value) in fields)
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        return target;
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
