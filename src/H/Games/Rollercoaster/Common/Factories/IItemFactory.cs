namespace H.Games.Rollercoaster.Common.Factories
{
    /// <summary>
    /// Describes instance factory.
    /// Used in pool initialization.
    /// </summary>
    /// <typeparam name="TItem">Type of pooled item.</typeparam>
    public interface IItemFactory<out TItem>
    {
        /// <summary>
        /// Creates instance of concrete type.
        /// </summary>
        /// <returns>Returns created instance.</returns>
        TItem Create();
    }
}
