namespace H.Games.Rollercoaster.Gameplay.Challenges
{
    /// <summary>
    /// Every type checks end time first; only the two score types add a second check.
    /// </summary>
    public enum ChallengeTypeEnum
    {
        /// <summary>
        /// Check end time.
        /// </summary>
        Simple,
        /// <summary>
        /// Check end time, then check total score.
        /// </summary>
        TotalScore,
        /// <summary>
        /// Check end time, then check score in game.
        /// </summary>
        SingleScore
    }
}
