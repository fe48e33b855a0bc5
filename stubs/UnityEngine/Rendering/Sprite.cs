// Stand-in for UnityEngine.Sprite (Unity engine): a blank image asset.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
