namespace H.Games.Rollercoaster.Paths.Activables
{
    /// <summary>
    /// Activator target.
    /// </summary>
    public interface IActivable
    {
        /// <summary>
        /// Prepares <code>this</code> to use.
        /// </summary>
        void Init();
        
        /// <summary>
        /// Performs activation logic.
        /// </summary>
        void Activate();
    }
}
