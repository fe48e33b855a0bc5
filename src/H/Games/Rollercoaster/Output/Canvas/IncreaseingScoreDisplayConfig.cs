using H.Games.Rollercoaster.Configs.Common;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Canvas
{
    /// <summary>
    /// Tween settings of the running score label. Durations are in seconds; ScoreFormat holds {0}.
    /// </summary>
    [CreateAssetMenu(menuName = "Dorrania/Output/Canvas/Increasing Score Display Config")]
    public class IncreaseingScoreDisplayConfig : BaseConfig
    {
        public string ScoreFormat = "{0}";
        /// <summary>
        /// Colours not set in the asset stay at transparent black.
        /// </summary>
        public Color PerfectColor;
        public Color CanceledColor;
        /// <summary>
        /// Durations left unset in the asset are 0.
        /// </summary>
        public float UpdateScoreDuration;
        public float UpdateColorDuration;
        public Vector3 UpdateScoreScale;
        public float CancelScoreDuration;
        public Vector3 CancelScoreScale;
        public bool CancelScoreMoveEnabled;
        public Vector2 CancelScoreAnchor;
        public Vector2 CancelScorePosition;
        public float CompleteScoreDuration;
        public Vector3 CompleteScoreScale;
        public bool CompleteScoreMoveEnabled;
        public Vector2 CompleteScoreAnchor;
        public Vector2 CompleteScorePosition;
    }
}
