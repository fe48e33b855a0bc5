/*
 * Starts challenges through the framework's challenges model, or through GameScene.StartChallenge
 * with hand-made data, and checks how ChallengeController reacts. The tests cover the timer, which
 * starts on the first tap, gains time on a continue and fails once it runs out. They also cover
 * completion through the score target and the finish line, and the gravity and movement settings a
 * challenge forces on the cars.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Signals;
using Game.Tests.GameCore;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Paths.Activators;
using H.Games.Rollercoaster.Paths.Parts;
using UnityEngine;
using Xunit;

namespace Game.Tests.Gameplay
{
    /// <summary>
    /// The game side of a challenge the framework starts, with the scene's challenge data.
    /// </summary>
    public class ChallengeTests : AppTests
    {
        /// <summary>
        /// Both fields are set in the constructor, so each test starts with a freshly run scene.
        /// </summary>
        private readonly GameContext context;
        private readonly ChallengeController challenge;

        public ChallengeTests()
        {
            context = GameScene.Run();
            challenge = context.ChallengeController;
        }

        [Fact]
        public void A_challenge_times_from_the_first_tap_gains_time_on_a_continue_and_fails_once_out_of_time()
        {
            int failed = 0;
            int continued = 0;
            // Counters for the framework's fail signal and the controller's own continue event.
            Get<ChallengeFailSignal>().AddListener(message => failed++);
            challenge.OnChallengeContinued += () => continued++;

            Get<IChallengesModel>().Start("challenge_2");
            // A second without a tap leaves the timer at its starting 10, because timing only
            // begins with the first tap.
            Engine.Run(1f);
            Assert.Equal(10f, challenge.Time);

            Tap();
            // Three seconds of play, a death and a continue: the continue fires once and the timer
            // rises to about 12; precision 0 compares the values rounded to whole numbers.
            Engine.Run(3f);
            context.PlayerHealthController.Kill();
            Get<GameContinueSignal>().Dispatch();
            Engine.Run(0.1f);
            Assert.Equal(1, continued);
            Assert.Equal(12f, challenge.Time, 0);

            // The player is put back on the track before the tap, and 14 more seconds outlast the
            // remaining time, so the challenge fails and the signal fires once.
            RunTests.OnTrack(context.SegmentPool.Spawned[0].GetComponent<Collider2D>(), true);
            Tap();
            Engine.Run(14f);
            Assert.True(challenge.ChallengeFailed);
            Assert.Equal(1, failed);
        }

        [Fact]
        public void A_met_score_target_completes_the_challenge_and_the_finish_line_reports_it_no_more()
        {
            int completed = 0;
            Get<ChallengeCompleteSignal>().AddListener(() => completed++);
            Get<IChallengesModel>().Start("challenge_3");
            Tap();

            // 500 points meet the target, and after a short run the finish activator is found even
            // though inactive, switched on and hit with the player's collider.
            context.ScoreController.IncreaseScore(500, false);
            Engine.Run(1.1f);
            var finish = Object.FindObjectOfType<FinishActivator>(true).GetComponent<BoxActivator>();
            finish.gameObject.SetActive(true);
            Send(finish, "OnTriggerEnter2D", Object.FindObjectOfType<PlayerGroundControllerMediator>().GetComponent<Collider2D>());

            Assert.True(challenge.ChallengeCompleted);
            Assert.Equal(1, completed);
        }

        [Fact]
        public void A_challenge_forces_its_gravity_and_movement_on_the_cars()
        {
            // The challenge gravity of 2 must reach every car's rigidbody, and the movement
            // controller must use the very same config instance.
            var movement = ScriptableObject.CreateInstance<PlayerMovementConfig>();

            GameScene.StartChallenge(context, new H.Games.Rollercoaster.Gameplay.Challenges.ChallengeData { ForcedGravityScale = 2f, PlayerMovementConfig = movement, PartData = new ChallengePartData() });

            Assert.All(Object.FindObjectsOfType<TrolleyController>(), car => Assert.Equal(2f, car.GetComponent<Rigidbody2D>().gravityScale));
            Assert.Same(movement, Object.FindObjectOfType<PlayerMovementController>().Config);
        }
    }
}
