// Stand-in for Unity's scene manager (UnityEngine.SceneManagement); the scenes themselves are
// built by the console host in example/.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the current frame; the name is matched ignoring case.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
