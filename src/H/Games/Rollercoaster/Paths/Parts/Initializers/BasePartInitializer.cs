/*
 * Template for part initializers: Create builds the part through the subclass's CreateInternal and
 * only then raises OnCreated with the data and the finished part.
 */
using H.Games.Rollercoaster.Paths.Data.Parts;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Paths.Parts.Initializers
{
    public abstract class BasePartInitializer<TData> : IPartInitializer<TData> where TData : PartData
    {
        /// <summary>
        /// Each subclass supplies the storage for this property, and Create invokes it null-safely
        /// when no one listens.
        /// </summary>
        public abstract UnityAction<TData, Part> OnCreated { get; set; }

        protected abstract Part CreateInternal(Vector3 start, TData data);

        public Part Create(Vector3 start, TData data)
        {
            var part = CreateInternal(start, data);
            OnCreated?.Invoke(data, part);

            return part;
        }
    }
}
