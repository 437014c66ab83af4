// Stand-in for the Unity Input System: actions bound to the keys of a keyboard that a program presses.
namespace UnityEngine.InputSystem;

public class InputAction
{
    internal static readonly HashSet<InputAction> enabled = new();
    readonly List<(string path, int sign)> bindings = new();

    public InputAction(string name, string binding = null)
    {
        if (binding != null)
            bindings.Add((binding, 1));
    }

    public event Action<CallbackContext> performed;

    public CompositeSyntax AddCompositeBinding(string composite) => new(bindings);

    public void Enable() => enabled.Add(this);

    public void Disable() => enabled.Remove(this);

    // An axis reads the positive keys held less the negative ones; a button reads 1 while held.
    public T ReadValue<T>() => (T)(object)(float)(Held(1) - Held(-1));

    int Held(int sign) => bindings.Any(b => b.sign == sign && Keyboard.held.Contains(b.path)) ? 1 : 0;

    internal void KeyDown(string path)
    {
        if (enabled.Contains(this) && bindings.Any(b => b.path == path))
            performed?.Invoke(new CallbackContext());
    }

    public struct CallbackContext;

    public class CompositeSyntax(List<(string path, int sign)> bindings)
    {
        public CompositeSyntax With(string part, string path)
        {
            bindings.Add((path, part == "Negative" ? -1 : 1));
            return this;
        }
    }
}

public static class Keyboard
{
    internal static readonly HashSet<string> held = new();

    public static void Press(string path)
    {
        if (held.Add(path))
        {
            foreach (var action in InputAction.enabled.ToArray())
                action.KeyDown(path);
        }
    }

    public static void Release(string path) => held.Remove(path);
}
