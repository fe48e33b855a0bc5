// Stand-in for UnityEngine.Shader (Unity engine): a named blank shader.
namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>A blank shader with that name (no shaders exist to look up).</summary>
        public static Shader Find(string name) => new Shader { name = name };
    }
}
