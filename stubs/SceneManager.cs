// Stand-in for the Unity engine's scene loading: there are no scene files, the name is recorded.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string lastLoaded { get; internal set; }

    public static void LoadScene(string name) => Console.WriteLine("Scene loaded: " + (lastLoaded = name));
}
