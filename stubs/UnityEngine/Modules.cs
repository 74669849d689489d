// The Unity engine's stand-in (see UnityEngine.cs): its scene manager and UI types.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Additive }

    // A scene here is only its name: loading records it, unloading forgets it.
    public static class SceneManager
    {
        public static readonly List<string> loadedScenes = new();

        public static void LoadScene(string sceneName, LoadSceneMode mode) => loadedScenes.Add(sceneName);

        public static void UnloadSceneAsync(string sceneName) => loadedScenes.Remove(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;
    }
}
