/*
 * Looks up each layer index once, when the class is first used; NameToLayer gives -1 for a layer
 * name that is not defined.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Utilities
{
    public static class LayersManager
    {
        public static readonly int Path = LayerMask.NameToLayer("Path");
        public static readonly int Collectibles = LayerMask.NameToLayer("Collectibles");
        public static readonly int Destroyed = LayerMask.NameToLayer("Destroyed");
    }
}
