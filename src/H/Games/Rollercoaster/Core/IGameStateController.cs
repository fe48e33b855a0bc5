using UnityEngine.Events;

namespace H.Games.Rollercoaster.Core
{
    /// <summary>
    /// Signal listener: TransitionFailedSignal, UnlockSignal, TransitionCompletedSignal.
    /// Update in FixedUpdate.
    /// </summary>
    public interface IGameStateController
    {
        /// <summary>
        /// A settable delegate property, not an event: assigning with = drops every other listener,
        /// so add with +=.
        /// </summary>
        UnityAction<GameStateEnum> OnStateChanged { get; set; }

        GameStateEnum State { get; }
        int GamesPlayed { get; }

        void StartGame();
        void StartContinueGame();
        void EndGame();
        void ContinueGame();
    }

    /// <summary>
    /// A run can stop in ContinueIdle and resume as ContinuePlaying before ending in Failed.
    /// </summary>
    public enum GameStateEnum
    {
        /// <summary>
        /// Menu state.
        /// </summary>
        Idle,
        /// <summary>
        /// Game state in normal.
        /// </summary>
        Playing,
        /// <summary>
        /// Continue menu state.
        /// </summary>
        ContinueIdle,
        /// <summary>
        /// Game state while continue state.
        /// </summary>
        ContinuePlaying,
        /// <summary>
        /// Fail menu state.
        /// </summary>
        Failed
    }
}
