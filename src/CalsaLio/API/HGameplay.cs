/*
 * Exposes gameplay control to game code as one facade: every dependency is resolved from the
 * IInstanceProvider in the constructor, public calls either forward to a model (score, audio,
 * letters, save, statistics, ads) or dispatch a signal, and five incoming signals are turned into
 * plain C# events for subscribers. Pause and resume share OnGamePause and are told apart by its
 * bool. Each forwarding handler catches and logs exceptions, so a failing subscriber does not
 * throw back into the signal that called it. The listeners stay attached until the object is
 * disposed through IDisposable, since Dispose is implemented explicitly.
 */
using System;
using JetBrains.Annotations;
using strange.framework.api;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Audio.API;
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.LetterCollection.API;
using CalsaLio.Ads.Implementation.Signals;
using CalsaLio.Save;
using CalsaLio.Score.API;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace CalsaLio.API 
{
    public class HGameplay : IDisposable
    {
        /// <summary>
        /// Models resolved once in the constructor; GetCustomSave, SetCustomSave and GetBestScore
        /// fall back to a default when their model resolved to null.
        /// </summary>
        private readonly IAudioPlayerModel audioPlayer;
        private readonly ICustomSaveModel customSaveModel;
        private readonly IScoreModel scoreModel;
        private readonly IGameEndModel gameEndModel;
        private readonly ILetterQuestModel lettersModel;
        private readonly ISessionStatistics sessionStatistics;
        private readonly InterstitialsDisplayModel interstitialsDisplayModel;

        /// <summary>
        /// Of these signals only continue, pause, resume, end and challenge-started are listened
        /// to; the rest are dispatched by the public methods below.
        /// </summary>
        private readonly GameStartSignal gameStartSignal;
        private readonly GameEndSignal gameEndSignal;
        private readonly UpdateBestScoreSignal updateBestScoreSignal;
        private readonly GameContinueSignal gameContinueSignal;
        private readonly GamePauseSignal gamePauseSignal;
        private readonly GameResumeSignal gameResumeSignal;
        private readonly NewLevelSignal newLevelSignal;
        private readonly EndLevelSignal endLevelSignal;
        private readonly GameRestartSignal gameRestartSignal;
        private readonly CurrentLevelChangeSignal currentLevelChangeSignal;
        private readonly OnChallengeStartedSignal onChallengeStartedSignal;
        private readonly ChallengeCompleteSignal challengeCompleteSignal;
        private readonly ChallengeFailSignal challengeFailSignal;

        /// <summary>
        /// Resolves every dependency eagerly and attaches each listener right after its signal is
        /// resolved, so the events can fire as soon as construction ends.
        /// </summary>
        public HGameplay(IInstanceProvider instanceProvider)
        {
            audioPlayer = instanceProvider.GetInstance<IAudioPlayerModel>();
            customSaveModel = instanceProvider.GetInstance<ICustomSaveModel>();
            scoreModel = instanceProvider.GetInstance<IScoreModel>();
            gameEndModel = instanceProvider.GetInstance<IGameEndModel>();
            lettersModel = instanceProvider.GetInstance<ILetterQuestModel>();
            sessionStatistics= instanceProvider.GetInstance<ISessionStatistics>();
            interstitialsDisplayModel = instanceProvider.GetInstance<InterstitialsDisplayModel>();

            gameStartSignal = instanceProvider.GetInstance<GameStartSignal>();
            updateBestScoreSignal = instanceProvider.GetInstance<UpdateBestScoreSignal>();
            newLevelSignal = instanceProvider.GetInstance<NewLevelSignal>();
            endLevelSignal = instanceProvider.GetInstance<EndLevelSignal>();
            currentLevelChangeSignal = instanceProvider.GetInstance<CurrentLevelChangeSignal>();
            challengeCompleteSignal = instanceProvider.GetInstance<ChallengeCompleteSignal>();
            challengeFailSignal = instanceProvider.GetInstance<ChallengeFailSignal>();

            gameContinueSignal = instanceProvider.GetInstance<GameContinueSignal>();
            gameContinueSignal.AddListener(ContinueGame);

            gamePauseSignal = instanceProvider.GetInstance<GamePauseSignal>();
            gamePauseSignal.AddListener(PauseGame);

            gameResumeSignal = instanceProvider.GetInstance<GameResumeSignal>();
            gameResumeSignal.AddListener(ResumeGame);

            gameEndSignal = instanceProvider.GetInstance<GameEndSignal>();
            gameEndSignal.AddListener(EndGame);

            onChallengeStartedSignal = instanceProvider.GetInstance<OnChallengeStartedSignal>();
            onChallengeStartedSignal.AddListener(StartChallenge);

            // The restart signal gets no listener here; it is only dispatched by RestartGame.
            gameRestartSignal = instanceProvider.GetInstance<GameRestartSignal>();
        }

        /// <summary>
        /// Raised with true when the pause signal fires and with false when the resume signal
        /// fires.
        /// </summary>
        [PublicAPI] public event UnityAction<bool> OnGamePause;
        [PublicAPI] public event UnityAction OnGameContinue;
        [PublicAPI] public event UnityAction<string> OnChallengeStart;
        [PublicAPI] public event UnityAction OnGameEnd;

        /// <summary>
        /// Explicit interface implementation, so it is reached only through an IDisposable
        /// reference; it detaches the same five handlers the constructor attached.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log($"[{nameof(HGameplay)}] Dispose");
            
            if(gameContinueSignal != null)
                gameContinueSignal.RemoveListener(ContinueGame);

            if(gamePauseSignal != null)
                gamePauseSignal.RemoveListener(PauseGame);

            if(gameResumeSignal != null)
                gameResumeSignal.RemoveListener(ResumeGame);
            
            if(gameEndSignal != null)
                gameEndSignal.RemoveListener(EndGame);

            if (onChallengeStartedSignal != null)
                onChallengeStartedSignal.RemoveListener(StartChallenge);
        }

        [PublicAPI]
        public void StartGame()
            => gameStartSignal.Dispatch();

        /// <summary>
        /// Ending is delegated to the end-game model's TryEndGame with the optional reason, null by
        /// default, instead of dispatching gameEndSignal directly.
        /// </summary>
        [PublicAPI]
        public void LoseGame(string reason = null)
            => gameEndModel.TryEndGame(reason);

        [PublicAPI]
        public void RestartGame()
        {
            // Exceptions thrown by restart listeners are logged rather than passed back to the
            // caller.
            try
            {
                gameRestartSignal.Dispatch();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        #region Custom save 

        /// <summary>
        /// Use custom store for UI levels progress
        /// </summary>
        [PublicAPI]
        public T GetCustomSave<T>() where T : new()
        {
            // With no save model a fresh default T is returned, which is why T needs a
            // parameterless constructor.
            return customSaveModel == null ? new T() : customSaveModel.GetCustom<T>();
        }
        
        /// <summary>
        /// Use custom store for UI levels progress
        /// </summary>
        [PublicAPI]
        public void SetCustomSave<T>(T save)
        {
            // Without a save model the value is silently dropped.
            customSaveModel?.SetCustom(save);
        }

        #endregion

        /// <summary>
        /// Set score manually (mostly for score that decreases, not increases)
        /// </summary>
        [PublicAPI]
        public void SetCurrentScore(int score)
            => scoreModel.CurrentScore = score;
        
        /// <summary>
        /// Updates best score in Scores Database
        /// </summary>
        [PublicAPI]
        public void UpdateBestScore()
            => updateBestScoreSignal.Dispatch();
        
        /// <summary>
        /// Returns best score in Scores Database
        /// </summary>
        [PublicAPI]
        public int GetBestScore()
            => scoreModel == null ? 0 : scoreModel.BestScore;

        /// <summary>
        /// Play SFX sound
        /// </summary>
        [PublicAPI]
        public AudioSource PlaySfx(AudioClip clip)
            => audioPlayer.PlaySfx(clip);
        
        /// <summary>
        /// Play music
        /// </summary>
        [PublicAPI]
        public AudioSource PlayMusic(AudioClip clip)
            => audioPlayer.PlayMusic(clip);

        /// <summary>
        /// Trying to find and return GameObject with collectable letter for Collect Letters mini-game 
        /// </summary>
        [PublicAPI]
        public bool TryGetLetter(out GameObject letterObject, Transform parent)
            => lettersModel.TryGetLetterGameObject(out letterObject, parent);

        /// <summary>
        /// Trying to collect letter
        /// </summary>
        [PublicAPI]
        public void CollectLetter(char letter)
            => lettersModel.CollectLetter(letter, false);

        /// <summary>
        /// This handler and the three after it re-raise a signal as a C# event through the Dispatch
        /// extension and log any exception, keeping it out of the signal dispatch.
        /// </summary>
        private void PauseGame()
        {
            try
            {
                OnGamePause.Dispatch(true);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void ResumeGame()
        {
            try
            {
                OnGamePause.Dispatch(false);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void ContinueGame()
        {
            try
            {
                OnGameContinue.Dispatch();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void EndGame()
        {
            try
            {
                OnGameEnd.Dispatch();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// The level does not start immediately: TryShowAd for the Restart placement receives
        /// StartNewLevel as its callback, so when the caller's action runs depends on the
        /// interstitial model.
        /// </summary>
        [PublicAPI]
        public void NewLevel(UnityAction startNewLevelAction)
        {
            interstitialsDisplayModel.TryShowAd(AdPlacement.Restart, () => StartNewLevel(startNewLevelAction));
        }
        
        private void StartNewLevel(UnityAction startNewLevelAction)
        {
            // The new-level signal goes out before the caller's action, so signal listeners see
            // the level change first.
            newLevelSignal.Dispatch();
            startNewLevelAction.Dispatch();
        }

        [PublicAPI]
        public void EndLevel()
        {
            endLevelSignal.Dispatch();
        }

        [PublicAPI]
        public void SetCurrentLevel(int level)
        {
            // The level goes through a signal, whereas SetCurrentStage below writes straight into
            // the session statistics.
            currentLevelChangeSignal.Dispatch(level);
        }

        [PublicAPI]
        public void SetCurrentStage(int stage)
        {
            sessionStatistics.CurrentStage = stage;
        }

        #region Challenges

        /// <summary>
        /// Receives the challenge id from the challenge-started signal and passes it unchanged to
        /// OnChallengeStart subscribers.
        /// </summary>
        private void StartChallenge(string challengeId)
        {
            try
            {
                OnChallengeStart.Dispatch(challengeId);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// Sets current active challenge status to Completed 
        /// </summary>
        [PublicAPI]
        public void CompleteChallenge()
            => challengeCompleteSignal.Dispatch();
    
        /// <summary>
        /// Sets current active challenge status to Failed 
        /// </summary>
        [PublicAPI]
        public void FailChallenge(string failMessage = null)
            => challengeFailSignal.Dispatch(failMessage);

        #endregion
    }
}
