/*
 * Pops up the points just earned. Simple scores come from both the flight and looped score
 * controllers, and perfect scores from the flight controller only. Each one writes "+score" into
 * the Text, picks a color and fires the Animator's Show trigger. The simple color is whatever the
 * Text held before Start, and the perfect color comes from the inspector.
 */
using H.Games.Rollercoaster.Gameplay.Scores;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output
{
    [RequireComponent(typeof(Text))]
    [RequireComponent(typeof(Animator))]
    public class IncreasedScoreDisplay : MonoBehaviour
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

        public IncreasedScoreDisplay()
        {
        }

        private void Awake()
        {
            this.text = GetComponent<Text>();
            this.animator = GetComponent<Animator>();
        }

        private void Start()
        {
            // Capturing the starting color here lets the next simple score restore it after a
            // perfect score replaced it.
            simpleColor = this.text.color;
        }

        private void OnEnable()
        {
            flightScoreController.OnSimpleScored
                += ProcessSimpleScored;
            flightScoreController.OnPerfectScored
                += ProcessPerfectScored;
            loopedScoreController.OnSimpleScored
                += ProcessSimpleScored;
        }

        private void OnDisable()
        {
            if (flightScoreController != null)
            {
                flightScoreController.OnSimpleScored
                    -= ProcessSimpleScored;
                flightScoreController.OnPerfectScored
                    -= ProcessPerfectScored;
            }

            if (loopedScoreController != null)
            {
                loopedScoreController.OnSimpleScored
                    -= ProcessSimpleScored;
            }
        }

        /// <summary>
        /// Setting both text and color on every call keeps the display right no matter which kind
        /// of score came last.
        /// </summary>
        private void ProcessSimpleScored(int score)
        {
            text.text = $"+{score}";
            text.color = simpleColor;

            animator.SetTrigger("Show");
        }

        private void ProcessPerfectScored(int score)
        {
            // The score comes already multiplied, so 50 with multiplier 3 reads "+150".
            text.text = $"+{score}";
            text.color = perfectColor;

            animator.SetTrigger("Show");
        }
    }
}
