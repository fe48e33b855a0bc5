using System.Linq;
using System.Reflection;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Paths.Parts;
using UnityEngine;

namespace Game.Tests.GameCore
{
    /// <summary>
    /// The program run from Splash up to its Gameplay scene.
    /// </summary>
    internal static class GameScene
    {
        public static GameContext Run()
        {
            AppTests.Run();
            return Object.FindObjectOfType<GameContext>();
        }

        /// <summary>
        /// A private serialized field of the object, as the scene wired it.
        /// </summary>
        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>
        /// Adds the challenge (with no parts of its own unless given) to the scene's challenge config and
        /// activates it.
        /// </summary>
        public static void StartChallenge(GameContext context, ChallengeData challenge)
        {
            var config = Field<ChallengeControllerConfig>(context, "challengeControllerConfig");
            challenge.Id = "test";
            challenge.PartData = challenge.PartData ?? new ChallengePartData();
            config.Challenges = (config.Challenges ?? new ChallengeData[0]).Append(challenge).ToArray();
            context.ChallengeController.ActivateChallenge("test");
        }
    }
}
