/*
 * Tuning asset for the passengers score display: text formats, tween durations in seconds, scales,
 * anchors, colors and offsets. Each interval field is split in halves, one grow and one shrink per
 * pulse. ScoreAnimationTimes divides the score to set the size of each count-up step, and so
 * roughly how many steps there are. TopPositionY is the anchored Y that both the icon and the
 * score label move to once play starts.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Power Ups/Passengers Score Display")]
    public class PassengersScoreDisplayConfig : ScriptableObject
    {
        public string ScoreFormat = "+{0}";
        public string PassengersCountFormat = "{0}";
        public float CountAnimationInterval;
        public Vector2 CountAnimationIntervalScale;
        public float ScoreAnimationTimes;
        public float ScoreAnimationInterval;
        public float ScoreAnimationFadeOutDuration;
        public float ScoreAnimationCallbackDelay;
        public Vector2 ScoreAnimationIntervalScale;
        public Vector2 ScoreAnimationFadeOutScale;
        public Vector2 ScoreAnimationFadeOutAnchor;
        public Vector2 ScoreAnimationFadeOutPosition;
        public bool ScaleIconWithScore;
        public float CountDecreaseDuration;
        public Color CountDecreaseColor;
        public float CountFadeDuration;
        public Color IconDecreaseColor;
        public float StartOffsetY;
        public float MoveTopDuration;
        public float TopPositionY;
    }
}
