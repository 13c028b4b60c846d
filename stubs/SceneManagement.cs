// Stand-in for UnityEngine.SceneManagement: there are no scene files, so a switch only clears the
// old scene's objects and records the new scene; the host side builds the new scene's objects.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static Scene? pending;
        static AsyncOperation loading;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            pending = new Scene { name = sceneName, buildIndex = -1 };
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return loading = new AsyncOperation(sceneBuildIndex);
        }

        // Run once a frame: a load climbs to 0.9, waits there for allowSceneActivation, then switches.
        internal static void Advance()
        {
            if (loading != null && loading.progress < 0.9f)
            {
                loading.progress = System.Math.Min(0.9f, loading.progress + 0.1f);
            }
            else if (loading != null && loading.allowSceneActivation)
            {
                pending = new Scene { name = "", buildIndex = loading.buildIndex };
                loading.progress = 1;
                loading.isDone = true;
                loading = null;
            }
            if (pending != null)
            {
                active = pending.Value;
                pending = null;
                StandIn.ClearScene();
            }
        }

        internal static void Reset()
        {
            active = new Scene();
            pending = null;
            loading = null;
        }
    }
}
