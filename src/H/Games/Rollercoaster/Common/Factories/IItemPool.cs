namespace H.Games.Rollercoaster.Common.Factories
{
    /// <summary>
    /// Describes pool of instances.
    /// </summary>
    /// <typeparam name="TItem">Type of pooled item.</typeparam>
    public interface IItemPool<in TItem>
    {
        /// <summary>
        /// Initiates <c>this</c> with factory.
        /// </summary>
        /// <param name="itemFactory">Factory for instances creation.</param>
        void Init(IItemFactory<TItem> itemFactory);
        
        /// <summary>
        /// Called when object is activated. Should be called manually.
        /// </summary>
        void OnEnable();
        
        /// <summary>
        /// Called when object is deactivated. Should be called manually.
        /// </summary>
        void OnDisable();
        
        /// <summary>
        /// Cleans pool. Removes all objects.
        /// </summary>
        void Clean();
    }
}
