// Stand-in for UnityEngine.Texture (Unity engine): a blank image asset.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
