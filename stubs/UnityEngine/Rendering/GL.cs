// Stand-in for UnityEngine.GL (Unity engine): the culling flag the code sets.
namespace UnityEngine
{
    public static class GL
    {
        public static bool invertCulling { get; set; }
    }
}
