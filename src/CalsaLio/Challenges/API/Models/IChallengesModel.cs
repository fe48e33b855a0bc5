/*
 * Declares a challenge tracker with an enabled flag and counts of all and completed challenges.
 * One challenge is started by string ID, then completed, failed with an optional message or
 * cancelled. The active challenge and per-ID lookups, IsCompleted and GetChallenge, use the same
 * string IDs that GetChallengesIds returns.
 */
using System.Collections.Generic;

namespace CalsaLio.Challenges.API.Models
{
    public interface IChallengesModel
    {
        bool IsEnabled { get; }
        int AllChallengesCount { get; }
        int CompletedChallengesCount { get; }
        bool IsChallengeActive { get; }
        ChallengeData ActiveChallenge { get; }
        void Init();
        void Start(string challengeId);
        void Complete();
        void Fail(string failMessage = null);
        void Cancel();
        bool IsCompleted(string challengeId);
        List<string> GetChallengesIds();
        ChallengeData GetChallenge(string challengeId);
    }
}
