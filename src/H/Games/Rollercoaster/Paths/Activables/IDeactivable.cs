namespace H.Games.Rollercoaster.Paths.Activables
{
    /// <summary>
    /// Dectivator target.
    /// </summary>
    public interface IDeactivable
    {
        /// <summary>
        /// Prepares <code>this</code> to use.
        /// </summary>
        void Init();
        
        /// <summary>
        /// Performs deactivation logic.
        /// </summary>
        void Deactivate();
    }
}
