// Stand-in for Unity's scene loading: LoadSceneAsync's progress rises a tenth a frame to 0.9;
// the frame after, the operation is done, the old scene's objects are gone and the index is active.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        internal int scene, steps;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static AsyncOperation loading;
        static int active;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => loading = new AsyncOperation { scene = sceneBuildIndex };

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        internal static void Step()
        {
            if (loading == null) return;
            if (loading.steps < 9)
            {
                loading.progress = ++loading.steps / 10f;
                return;
            }
            foreach (var g in Engine.world.ToArray()) Object.Destroy(g);
            active = loading.scene;
            loading.isDone = true;
            loading = null;
        }

        internal static void Reset()
        {
            loading = null;
            active = 0;
        }
    }
}
