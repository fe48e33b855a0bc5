using H.Games.Rollercoaster.Paths.Activables;
using UnityEngine;

namespace H.Games.Rollercoaster.Paths.Activators
{
    /// <summary>
    /// Path activator.
    /// Describes target, width and height.
    /// </summary>
    public interface IActivator
    {
        /// <summary>
        /// Target is settable, so an activator can be pointed at another activable.
        /// </summary>
        IActivable Target { get; set; }

        float Width { get; }
        float Height { get; }
    }
}
