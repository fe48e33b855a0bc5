using System;
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Gameplay.Challenges;

namespace H.Games.Rollercoaster.Output.Challenges
{
    /// <summary>
    /// Persisted counts of activated and completed challenges, read by the challenge invitation.
    /// </summary>
    public class ChallengeStateController
    {
        public int ChallengesStarted => data.ChallengesStarted;
        public int ChallengesCompleted => data.ChallengesCompleted;

        private readonly IFrameworkWrapper framework;
        private readonly ChallengeStateData data;

        public ChallengeStateController(IFrameworkWrapper framework, ChallengeController challengeController)
        {
            this.framework = framework;
            // Loaded once here; the counts then live in this object and are saved from it.
            data = framework.Load<ChallengeStateData>();
            // Every activation counts, whatever its type.
            challengeController.OnChallengeActivated += type => Count(ref data.ChallengesStarted);
            challengeController.OnChallengeCompleted += () => Count(ref data.ChallengesCompleted);
        }

        private void Count(ref int counter)
        {
            counter++;
            // Saves the whole data object at each count rather than batching.
            framework.Save(data);
        }
    }

    [Serializable]
    public class ChallengeStateData
    {
        public int ChallengesStarted;
        public int ChallengesCompleted;
    }
}
