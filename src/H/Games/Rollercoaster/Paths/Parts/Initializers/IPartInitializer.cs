using H.Games.Rollercoaster.Paths.Data.Parts;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    /// <summary>
    /// Using to create <see cref="Part"/> for the path.
    /// </summary>
    public interface IPartInitializer<TData> where TData : PartData
    {
        /// <summary>
        /// Called when <code>Part</code> was created.
        /// </summary>
        UnityAction<TData, Part> OnCreated { get; set; } 

        /// <summary>
        /// Initializers <code>Part</code> instance.
        /// </summary>
        /// <param name="start">Position of start.</param>
        /// <param name="data">Data for creation.</param>
        /// <returns>Returns created <code>part</code>.</returns>
        Part Create(Vector3 start, TData data);
    }
}
