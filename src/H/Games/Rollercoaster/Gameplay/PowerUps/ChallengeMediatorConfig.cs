/*
 * Timing settings for ChallengeMediator's single-score countdown: the wait before it starts, its
 * total length and the step interval.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay.PowerUps
{
    [CreateAssetMenu(menuName = "Dorrania/Challenges/Challenge Mediator Config")]
    public class ChallengeMediatorConfig : ScriptableObject
    {
        public float DecreaseTargetValueDelay;
        public float DecreaseTargetValueDuration;
        public float DecreaseTargetValueInterval;
    }
}
