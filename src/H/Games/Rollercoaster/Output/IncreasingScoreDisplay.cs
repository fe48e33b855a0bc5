/*
 * Shows a running "+score" while a score builds up, driven by update and cancel events from the
 * flight and looped score controllers. A positive update writes the text, picks the simple or
 * perfect color, clears the Animator's hidden and canceled flags and fires Increase. A zero or
 * negative update sets hidden instead. A cancel only raises the canceled flag and leaves the text
 * as it was. Perfect updates come from the flight controller alone.
 */
using H.Games.Rollercoaster.Gameplay.Scores;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output
{
    [RequireComponent(typeof(Text))]
    [RequireComponent(typeof(Animator))]
    public class IncreasingScoreDisplay : MonoBehaviour
    {
        [Header("Settings")]
        [SerializeField]
        private Color perfectColor = default;

        [Header("Dependencies")]
        [SerializeField]
        private FlightScoreController flightScoreController = default;

        [SerializeField]
        private LoopedScoreController loopedScoreController = default;

        private Text text = default;

        private Animator animator = default;

        private Color simpleColor = default;

        public IncreasingScoreDisplay()
        {
        }

        private void Awake()
        {
            this.text = GetComponent<Text>();
            this.animator = GetComponent<Animator>();
        }

        private void Start()
        {
            // The Text's starting color is kept as the simple color so it can be restored after a
            // perfect update changed it.
            simpleColor = this.text.color;
        }

        private void OnEnable()
        {
            flightScoreController.OnScoreUpdated
                += ProcessScoreUpdated;
            flightScoreController.OnScoreCanceled
                += ProcessScoreCanceled;
            flightScoreController.OnPerfectScoreUpdated
                += ProcessPerfectScoreUpdated;
            loopedScoreController.OnScoreUpdated
                += ProcessScoreUpdated;
            loopedScoreController.OnScoreCanceled
                += ProcessScoreCanceled;
        }

        private void OnDisable()
        {
            if (flightScoreController != null)
            {
                flightScoreController.OnScoreUpdated
                    -= ProcessScoreUpdated;
                flightScoreController.OnScoreCanceled
                    -= ProcessScoreCanceled;
                flightScoreController.OnPerfectScoreUpdated
                    -= ProcessPerfectScoreUpdated;
            }

            if (loopedScoreController != null)
            {
                loopedScoreController.OnScoreUpdated
                    -= ProcessScoreUpdated;
                loopedScoreController.OnScoreCanceled
                    -= ProcessScoreCanceled;
            }
        }

        private void ProcessScoreUpdated(int score)
        {
            // For example, updates of 10 then 25 show "+10" and then "+25", firing Increase each
            // time. A following update of 0 leaves "+25" in the text but sets hidden.
            if (score > 0)
            {
                text.text = $"+{score}";
                text.color = simpleColor;

                animator.SetBool("hidden", false);
                // Clearing canceled here means a positive update after a cancel no longer carries
                // the canceled flag.
                animator.SetBool("canceled", false);
                animator.SetTrigger("Increase");
            }
            else
            {
                animator.SetBool("hidden", true);
            }
        }

        private void ProcessPerfectScoreUpdated(int score)
        {
            if (score > 0)
            {
                text.text = $"+{score}";
                text.color = perfectColor;

                animator.SetBool("hidden", false);
                animator.SetBool("canceled", false);
                animator.SetTrigger("Increase");
            }
            else
            {
                animator.SetBool("hidden", true);
            }
        }

        private void ProcessScoreCanceled()
        {
            // The hidden flag is left untouched, so hiding still depends on the next update.
            animator.SetBool("canceled", true);
        }
    }
}
