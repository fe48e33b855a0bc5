// Stand-in for UnityEngine.LayerMask (Unity engine): layer numbers by name; with no project settings, each new name gets the next user layer from 8.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "UI", 5 } };

        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out int layer))
            {
                layers[layerName] = layer = 8 + layers.Count - 2;
            }
            return layer;
        }
    }
}
