// Stand-in for Unity, not the engine: UnityEngine.UI and UnityEngine.SceneManagement as src/ calls them.
using UnityStandIn;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Replaces the current scene with the one of that name at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
