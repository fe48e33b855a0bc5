namespace H.Games.Rollercoaster.Gameplay.Common
{
    /// <summary>
    /// Describes preparable object.
    /// </summary>
    public interface IPreparable
    {
        /// <summary>
        /// Performs preparing logic.
        /// </summary>
        void Prepare();
    }
}
