// Stand-in for Unity's SceneManager, Scene and LoadSceneMode (UnityEngine.SceneManagement): plain, in-process; not Unity's code.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly string sceneName;
        internal Scene(string name) { sceneName = name; }
        public string name { get { return sceneName ?? ""; } }
    }

    public static class SceneManager
    {
        // At the end of the frame: every object not kept by DontDestroyOnLoad is destroyed, the name becomes
        // the active scene, then Host.SceneBuilder builds it (no builder: an empty scene).
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

        // progress rises to 0.9 over frames; the load happens a frame after allowSceneActivation is found true, then isDone.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { sceneName = sceneName };
            Engine.asyncLoads.Add(op);
            return op;
        }

        public static Scene GetActiveScene() { return new Scene(Engine.activeScene); }
    }
}
