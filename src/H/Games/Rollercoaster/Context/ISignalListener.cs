namespace H.Games.Rollercoaster.Context
{
    /// <summary>
    /// Unit subscribes to events.
    /// </summary>
    public interface ISignalListener
    {
        /// <summary>
        /// Pair each Subscribe with an Unsubscribe so no handlers are left attached.
        /// </summary>
        void Subscribe();
        void Unsubscribe();
    }
}
