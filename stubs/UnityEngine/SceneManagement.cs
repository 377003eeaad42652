// Stands in for the Unity engine: only the members the game's scripts call.

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        // No scenes here: the request is only logged.
        public static void LoadScene(string sceneName) { Debug.Log("LoadScene " + sceneName); }
    }
}
