// Stand-in for UnityEngine.Serialization (Unity engine): the namespace the code imports; the old-name marker no field uses.
using System;

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : Attribute
    {
    }
}
