/*
 * Drives the Animator's "inDanger" bool to warn when the track segment a fixed horizontal offset
 * ahead of the player reaches down to a lava height, or when no segment exists there. Update polls
 * this each frame while running, and flips the flag only after the new status has differed from
 * the shown one for minDuration seconds. The player's death event, subscribed through the game
 * context on enable, stops polling and clears the sign, and InitForContinue restarts it.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Paths;
using H.Games.Rollercoaster.Paths.Segments;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Rollercoaster.Output
{
    [RequireComponent(typeof(Animator))]
    public class WarningSign : MonoBehaviour, IContinueAware
    {
        [Header("Settings")]
        [SerializeField] private float lavaHeight;
        [SerializeField] private float offsetX;
        [SerializeField] private float minDuration;
        [Header("Dependencies")]
        [SerializeField] private Transform player;
        [SerializeField] private PathController pathController;
        [SerializeField] private GameContext gameContext;

        private PlayerHealthController playerHealthController;

        private Animator animator;
        private bool running;
        private bool inDanger;
        private float time;

        private bool InDanger
        {
            get { return inDanger; }
            set
            {
                // Writing only on change means the animator receives SetBool once per transition,
                // not once per frame.
                if(inDanger != value)
                {
                    inDanger = value;
                    animator.SetBool("inDanger", value);
                }
            }
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }
        private void Start()
        {
            running = true;
            InDanger = false;
        }
        public void InitForContinue()
        {
            running = true;
            InDanger = false;
        }
        private void OnEnable()
        {
            playerHealthController = gameContext.PlayerHealthController;
            playerHealthController.OnPlayerDied += ProcessPlayerDied;
        }
        private void OnDisable()
        {
            if(playerHealthController != null)
                playerHealthController.OnPlayerDied -= ProcessPlayerDied;
        }
        private void ProcessPlayerDied()
        {
            running = false;
            InDanger = false;
        }
        private void Update()
        {
            if(running)
            {
                bool dangerStatus = IsInDanger();
                if (InDanger != dangerStatus)
                {
                    // Time accumulates only while the polled status disagrees with the shown one,
                    // and any agreeing frame resets it; with minDuration 0.5 at 60 fps, about 30
                    // consecutive disagreeing frames are needed before the sign changes.
                    time += Time.deltaTime;
                    if(time >= minDuration)
                    {
                        InDanger = dangerStatus;
                    }
                }
                else
                {
                    time = 0f;
                }
            }
        }
        private bool IsInDanger()
        {
            Segment segment = pathController.GetSegmentFor(player.transform.position.x + offsetX);
            // An offset position with no segment counts as danger.
            if (segment == null)
                return true;

            return IsUnderLava(segment);
        }
        private bool IsUnderLava(Segment segment)
        {
            // Either endpoint at or below lavaHeight is enough; with lavaHeight 0, Start.y 2 and
            // End.y -1, the segment counts as under lava.
            return segment.Start.y <= lavaHeight || segment.End.y <= lavaHeight;
        }
    }
}
