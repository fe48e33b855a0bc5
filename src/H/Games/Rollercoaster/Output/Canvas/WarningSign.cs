/*
 * Flashes a warning sign while the track just ahead of the player dips to lava height or is
 * missing, and stops when that clears or the game fails. Update samples the segment at the
 * player's x plus an offset each frame. A change must persist for MinLavaDuration before the
 * InDanger flag flips. The flag loops a fade-in/fade-out sequence by making its completion restart
 * it. Clearing that hook lets the current flash end with the sign hidden.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Paths;
using H.Games.Rollercoaster.Paths.Parts;
using H.Games.Rollercoaster.Paths.Segments;
using DG.Tweening;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Canvas
{
    public class WarningSign : MonoBehaviour
    {
        [SerializeField] private WarningSignConfig config;
        [SerializeField] private CanvasGroup warningSign;
        [SerializeField] private Transform player;
        [SerializeField] private PathController pathController;
        [SerializeField] private GameContext gameContext;

        private GameStateController gameStateController;
        private bool running;
        private bool inDanger;
        private float time;
        private Sequence sequence;

        private void Awake()
        {
            // Read in Awake, which Unity runs before OnEnable, so the subscription there finds the
            // controller.
            gameStateController = gameContext.GameStateController;
            InitShownSequence();
        }

        private void InitShownSequence()
        {
            warningSign.alpha = 0f;
            warningSign.gameObject.SetActive(false);
            // One flash: show, fade in, fade out, hide. It is kept alive so it can be restarted.
            sequence = DOTween.Sequence()
                .AppendCallback(() => warningSign.gameObject.SetActive(true))
                .Append(warningSign.DOFade(1f, config.FadeDuration))
                .Append(warningSign.DOFade(0f, config.FadeDuration))
                .AppendCallback(() => warningSign.gameObject.SetActive(false))
                .SetAutoKill(false);
            // Jumps to the end so the sign starts hidden at zero alpha and the tweens record their
            // start values.
            sequence.Complete();
        }

        private void Start()
        {
            InDanger = false;
        }

        private bool InDanger
        {
            get => inDanger;
            set
            {
                // Only a real change touches the sequence.
                if (inDanger != value)
                {
                    inDanger = value;

                    if (inDanger) 
                    {
                        // OnComplete replaces any earlier callback, so each finished flash
                        // immediately restarts and the sign blinks continuously.
                        sequence.OnComplete(() => { sequence.Restart(); });

                        // A flash still playing from the previous danger is not cut short; the
                        // hook set above restarts it when it ends.
                        if (!sequence.IsPlaying())
                        {
                            sequence.Restart();
                        }
                    }
                    else
                    {
                        // Removing the hook lets the current flash finish and stop with the sign
                        // hidden, instead of cutting it off.
                        sequence.OnComplete(null);
                    }
                }
            }
        }

        private void OnEnable()
        {
            gameStateController.OnStateChanged += HandleGameStateChanged;
        }

        private void OnDisable()
        {
            if (gameContext != null)
            {
                gameStateController.OnStateChanged -= HandleGameStateChanged;
            }
        }

        private void HandleGameStateChanged(GameStateEnum state)
        {
            switch (state)
            {
                // A failed game stops the looping at once, and Update then stops sampling.
                case GameStateEnum.Failed:
                    InDanger = false;
                    break;
            }
        }

        private void Update()
        {
            // Idle and failed frames neither sample the track nor advance or reset the timer.
            if (gameStateController.State == GameStateEnum.Idle)
            {
                return;
            }

            if (gameStateController.State == GameStateEnum.Failed)
            {
                return;
            }

            bool inDanger = IsInDanger();

            // Debounce: time builds up only while the sample disagrees with the flag and resets as
            // soon as they agree. With MinLavaDuration 0.5 at 60 fps, about 30 frames in a row are
            // needed to flip.
            if (InDanger != inDanger)
            {
                time += Time.deltaTime;

                if (time >= config.MinLavaDuration)
                {
                    InDanger = inDanger;
                }
            }
            else
            {
                time = 0f;
            }
        }

        private bool IsInDanger()
        {
            Segment segment = pathController.GetSegmentFor(player.transform.position.x + config.OffsetX);
            // No segment under the look-ahead point counts as danger, as well as a segment at lava
            // height.
            return segment == null || IsUnderLava(segment);
        }

        private bool IsUnderLava(Segment segment)
        {
            // Either end at or below LavaHeight is enough. With LavaHeight -5, a segment from y -2
            // to y -6 is dangerous.
            return segment.Start.y <= config.LavaHeight || segment.End.y <= config.LavaHeight;
        }
    }
}
