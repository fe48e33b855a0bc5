// Stand-in for UnityEngine.AudioClip (Unity engine): a blank sound asset.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Blank: 0 seconds.</summary>
        public float length => 0f;
    }
}
