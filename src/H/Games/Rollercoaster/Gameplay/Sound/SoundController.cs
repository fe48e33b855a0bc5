/*
 * Turns gameplay events into sound effects. Awake takes the health, ground and input controllers
 * from GameContext, and OnEnable then subscribes handlers to them, so Awake must run first. Each
 * handler plays one SoundData type through SoundPlayer, except window events, which go to the core
 * audio player model. OnEnable also starts a coroutine that plays the trolley engine sound at a
 * fixed interval, with pitch scaled by the player body's speed, when the engine mode allows it.
 * Coin sounds are throttled by a timer that Update advances.
 */
using H.Games.Rollercoaster.Common.View;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Currencies;
using H.Games.Rollercoaster.Gameplay.Level;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Gameplay.Scores;
using H.Games.Rollercoaster.Inputs;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game;
using H.Games.Rollercoaster.Maths;
using JetBrains.Annotations;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.Sound
{
    public class SoundController : MonoBehaviour
    {
        [Header("Settings")]
        [SerializeField] private SoundControllerConfig config;
        [SerializeField] private EngineTypeEnum engineType;
        /// <summary>
        /// Crash landings with a crash value at or below this play no sound.
        /// </summary>
        [SerializeField] private float minCrashSoundValue;
        /// <summary>
        /// The engine sound is skipped at or below this body speed.
        /// </summary>
        [SerializeField] private float minTrolleyEngineVelocity = .1f;
        /// <summary>
        /// Seconds between engine ticks. It is read only once in Awake, so changing it later has no
        /// effect.
        /// </summary>
        [SerializeField] private float trolleyEngineFrequency;
        /// <summary>
        /// Engine pitch range, sampled by the speed ratio computed in UpdateTrolleyEngine.
        /// </summary>
        [SerializeField] private FloatRange trolleyEnginePitchRange;
        /// <summary>
        /// Body speeds are clamped into this range before they are turned into a ratio.
        /// </summary>
        [SerializeField] private FloatRange speedRange;

        [Header("Dependencies")]
        [SerializeField] private SoundPlayer soundPlayer;
        [SerializeField] private PlayerLandingController playerLandingController;
        [SerializeField] private PlayerMovementController playerMovementController;
        [SerializeField] private LoopedScoreController loopedScoreController;
        [SerializeField] private GameContext gameContext;
        [SerializeField] private Rigidbody2D playerBody;
        [SerializeField] private Magnet magnet;
        [SerializeField] private AnimatorView[] windows;
        [SerializeField] private Lava[] lavas;
        
        private CalsaLio.Audio.API.IAudioPlayerModel audioPlayerModel;
        private InputController inputController;
        private PlayerHealthController playerHealthController;
        private PlayerGroundController playerGroundController;
        /// <summary>
        /// One cached wait object, reused on every engine tick.
        /// </summary>
        private WaitForSeconds trolleyEngineEnumerator;
        /// <summary>
        /// Seconds since the last coin sound, counted in unscaled time so it keeps growing when the
        /// time scale is changed.
        /// </summary>
        private float softCurrencyInterval;
    
        private void Awake()
        {
            trolleyEngineEnumerator = new WaitForSeconds(trolleyEngineFrequency);
            inputController = gameContext.InputController;
            playerHealthController = gameContext.PlayerHealthController;
            playerGroundController = gameContext.PlayerGroundController;

            // The audio model is resolved from the core context's injection binder rather than
            // from GameContext.
            audioPlayerModel = CalsaLio.Strange.HContext.GetContext<CalsaLio.Core.CoreContext>().injectionBinder
                .GetInstance<CalsaLio.Audio.API.IAudioPlayerModel>();
        }

        private void OnEnable()
        {
            foreach (var lava in lavas)
                lava.OnTrolleyCrashed += ProcessTrolleyLavaCrashed;
            playerLandingController.OnSimpleLanded += ProcessSimpleLanded;
            playerLandingController.OnPerfectLanded += ProcessPerfectLanded;
            playerLandingController.OnCrashed += ProcessCrashLanded;

            playerHealthController.OnPlayerHealthUpdated += ProcessPlayerHealthUpdated;
            playerHealthController.OnPlayerDied += ProcessPlayerDied;
            
            gameContext.ScoreController.OnScoreUpdated += ProcessScoreUpdated;
            gameContext.ScoreController.OnHighScoreReached += ProcessHighScoreReached;
            
            gameContext.CurrencyPool.OnSoftCurrencyCollected += ProcessSoftCurrencyCollected;
            playerMovementController.OnGroundForceApplied += ProcessPlayerGroundForceApplied;
            loopedScoreController.OnSimpleScored += ProcessLoopSimpleScored;
            
            magnet.OnActivated += HandleMagnetActivated;
            foreach (var item in windows)
            {
                item.OnOpened += HandleWindowOpened;
                item.OnClosed += HandleWindowClosed;
            }
            
            // Each enable starts a new engine loop, which ends at its first tick after the
            // component is disabled.
            StartCoroutine(UpdateTrolleyEngine());
        }

        private void OnDisable()
        {
            // The null checks rely on Unity's comparison for destroyed objects, since referenced
            // objects may already be destroyed when OnDisable runs during teardown.
            foreach (var lava in lavas)
                if (lava != null)
                    lava.OnTrolleyCrashed -= ProcessTrolleyLavaCrashed;

            if (playerLandingController != null)
            {
                playerLandingController.OnSimpleLanded -= ProcessSimpleLanded;
                playerLandingController.OnPerfectLanded -= ProcessPerfectLanded;
                playerLandingController.OnCrashed -= ProcessCrashLanded;
            }

            if (playerHealthController != null)
            {
                playerHealthController.OnPlayerHealthUpdated -= ProcessPlayerHealthUpdated;
                playerHealthController.OnPlayerDied -= ProcessPlayerDied;
            }

            if (gameContext != null)
            {
                gameContext.ScoreController.OnScoreUpdated -= ProcessScoreUpdated;
                gameContext.ScoreController.OnHighScoreReached -= ProcessHighScoreReached;
                gameContext.CurrencyPool.OnSoftCurrencyCollected -= ProcessSoftCurrencyCollected;
            }

            if (playerMovementController != null)
                playerMovementController.OnGroundForceApplied -= ProcessPlayerGroundForceApplied;
            if (loopedScoreController != null)
                loopedScoreController.OnSimpleScored -= ProcessLoopSimpleScored;
            if (magnet != null)
                magnet.OnActivated -= HandleMagnetActivated;
            
            foreach (var item in windows)
            {
                if (item != null)
                {
                    item.OnOpened -= HandleWindowOpened;
                    item.OnClosed -= HandleWindowClosed;   
                }
            }
        }

        private void ProcessTrolleyLavaCrashed(Vector3 position)
        {
            soundPlayer.PlaySound(SoundData.SoundTypeEnum.LavaCrash);
        }

        private void ProcessSimpleLanded()
        {
            soundPlayer.PlaySound(SoundData.SoundTypeEnum.SimpleLanding);
        }
    
        private void ProcessPerfectLanded()
        {
            soundPlayer.PlaySound(SoundData.SoundTypeEnum.PerfectLanding);
        }
    
        /// <summary>
        /// The comparison is strict, so a crash value equal to the threshold is silent.
        /// </summary>
        private void ProcessCrashLanded(float crashValue)
        {
            if (crashValue > minCrashSoundValue)
                soundPlayer.PlaySound(SoundData.SoundTypeEnum.CrashLanding);
        }

        private void ProcessPlayerHealthUpdated(float health)
        {
            soundPlayer.PlaySound(SoundData.SoundTypeEnum.PlayerDamage);
        }

        private void ProcessPlayerDied()
        {
            soundPlayer.PlaySound(SoundData.SoundTypeEnum.PlayerDeath);
        }

        private void ProcessScoreUpdated()
        {
            soundPlayer.PlaySound(SoundData.SoundTypeEnum.ScoreUpdated);
        }

        private void ProcessHighScoreReached()
        {
            soundPlayer.PlaySound(SoundData.SoundTypeEnum.HighScoreReached);
        }
    
        /// <summary>
        /// Plays only when more than MinSoftCurrencyInterval seconds have passed since the last
        /// coin sound, then restarts the timer. Example: with 0.1, a coin 0.05 s after a played
        /// sound is silent, and the next coin at 0.15 s plays.
        /// </summary>
        private void ProcessSoftCurrencyCollected(SoftCurrencyController softCurrencyController)
        {
            if (softCurrencyInterval > config.MinSoftCurrencyInterval)
            {
                soundPlayer.PlaySound(SoundData.SoundTypeEnum.CollectSoftCurrency);
                softCurrencyInterval = 0f;
            }
        }

        private void ProcessLoopSimpleScored(int score)
        {
            soundPlayer.PlaySound(SoundData.SoundTypeEnum.LoopScored);
        }
    
        private void ProcessPlayerGroundForceApplied()
        {
        }

        private void HandleMagnetActivated()
        {
            // Uses the pitch sequence without resetting it, and waits the configured magnet delay
            // before playing.
            soundPlayer.PlaySound(SoundData.SoundTypeEnum.ActivateMagnet, false, config.ActivateMagnetDelay);
        }

        private void HandleWindowOpened()
        {
            audioPlayerModel.PlaySfx(CalsaLio.Audio.API.SfxType.OpenWindow);
        }

        private void HandleWindowClosed()
        {
            audioPlayerModel.PlaySfx(CalsaLio.Audio.API.SfxType.CloseWindow);
        }

        /// <summary>
        /// Example: with speedRange Min 2 and Width 8, a speed of 6 gives the ratio (6 - 2) / 8 =
        /// 0.5, which is passed to the pitch range's Lerp. Speeds outside the range are clamped
        /// first.
        /// </summary>
        private System.Collections.IEnumerator UpdateTrolleyEngine()
        {
            while (enabled)
            {
                if (CanPlay())
                {
                    if (playerBody.velocity.magnitude > minTrolleyEngineVelocity)
                    {
                        var currentSpeed = speedRange.Clamp(playerBody.velocity.magnitude);
                        var speedRatio = (currentSpeed - speedRange.Min) / speedRange.Width;
                        var currentPitch = trolleyEnginePitchRange.Lerp(speedRatio);
                        soundPlayer.PlayPitchedSound(SoundData.SoundTypeEnum.TrolleyEngine, currentPitch);
                    }
                }
                
                yield return trolleyEngineEnumerator;
            }
        }

        /// <summary>
        /// OnGround needs the trolley near the ground. WhenAccelerating also needs input to be on.
        /// None, or any other value, hits the default branch and silences the engine.
        /// </summary>
        private bool CanPlay()
        {
            switch (engineType)
            {
                case EngineTypeEnum.OnGround: return playerGroundController.IsNearGround;
                case EngineTypeEnum.WhenAccelerating: return playerGroundController.IsNearGround && inputController.IsInputOn;
                case EngineTypeEnum.Always: return true;
                default: return false;
            }
        }
        
        /// <summary>
        /// Advances the coin-sound throttle timer each frame.
        /// </summary>
        private void Update()
        {
            softCurrencyInterval += Time.unscaledDeltaTime;
        }
        
        /// <summary>
        /// Only None has an explicit value, -1; the others take 0, 1 and 2.
        /// </summary>
        private enum EngineTypeEnum
        {
            [UsedImplicitly] None = -1,
            Always,
            OnGround,
            WhenAccelerating
        }
    }
}
