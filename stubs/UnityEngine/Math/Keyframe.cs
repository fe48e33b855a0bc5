// Stand-in for UnityEngine.Keyframe (Unity engine): one key of an AnimationCurve (time, value, tangents).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;
    }
}
