// Stand-in for UnityEngine.AudioClip (Unity engine): a blank sound asset.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
