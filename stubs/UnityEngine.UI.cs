// Stand-in for the Unity engine's UI and scene loading: only the members that are called.
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public Sprite sprite; }
    public class InputField : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;

        // As in Unity, the objects of the old scene are destroyed.
        public static void LoadScene(string sceneName)
        {
            Debug.Log("Loading scene " + sceneName);
            GameObject.live.ToList().ForEach(Object.Destroy);
            loadedScene = sceneName;
        }
    }
}
