// Stand-in for UnityEngine.SceneManagement.Scene and LoadSceneMode (Unity engine): a handle on a loaded scene.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    internal sealed class SceneData
    {
        internal string name;
        internal int buildIndex;
        internal bool isLoaded;
    }

    public struct Scene
    {
        internal readonly SceneData data;

        internal Scene(SceneData data) { this.data = data; }

        public string name => data?.name;
        public bool isLoaded => data != null && data.isLoaded;
        /// <summary>The order in which the start defined the scene; -1 if none.</summary>
        public int buildIndex => data?.buildIndex ?? -1;
        public string path => data == null ? "" : "Assets/" + data.name + ".unity";

        public bool IsValid() => data != null;

        public GameObject[] GetRootGameObjects()
        {
            SceneData scene = data;
            return Engine.objects.Where(g => g.home == scene && g.transform.parent == null).ToArray();
        }
    }
}
