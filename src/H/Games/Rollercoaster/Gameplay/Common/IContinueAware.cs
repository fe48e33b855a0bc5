namespace H.Games.Rollercoaster.Gameplay.Common
{
    /// <summary>
    /// Describes object that is prepared for continuing the game.
    /// </summary>
    public interface IContinueAware
    {
        /// <summary>
        /// Performs initialization before continue.
        /// </summary>
        void InitForContinue();
    }
}
