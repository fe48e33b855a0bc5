/*
 * Plays runs on the Gameplay track by sending trigger and collision messages to the player and
 * setting its velocity directly. Flight time scores on landing, and the contact normal decides
 * between a perfect landing and a crash. The tests also cover loops, the high-score event, the
 * average score, diving and the speed cap, and the loss of one car per health step. Engine sound
 * pitch, damage and lava sounds, and the skins and sparks that follow state and speed are checked
 * as well.
 */
using System.Linq;
using CalsaLio.Score.API;
using Game.Tests.GameCore;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Level;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Output.Canvas;
using TMPro;
using UnityEngine;
using Xunit;
using TrolleyAnimator = H.Games.Rollercoaster.Gameplay.Player.Skins.TrolleyAnimator;
using TrolleyStateEnum = H.Games.Rollercoaster.Gameplay.Player.Skins.TrolleyStateEnum;

namespace Game.Tests.Gameplay
{
    /// <summary>
    /// The run in the Gameplay scene on its own track: the stand-in runs no physics, so the tests send the engine's
    /// trigger and collision messages with a segment of the track and set the player's velocity.
    /// </summary>
    public class RunTests : AppTests
    {
        /// <summary>
        /// Built per test in the constructor; path is the first spawned segment's collider and
        /// serves as the track for every message.
        /// </summary>
        private readonly GameContext context;
        private readonly Rigidbody2D player;
        private readonly Collider2D path;

        public RunTests()
        {
            context = GameScene.Run();
            player = Object.FindObjectOfType<PlayerController>().GetComponent<Rigidbody2D>();
            path = context.SegmentPool.Spawned[0].GetComponent<Collider2D>();
        }

        /// <summary>
        /// Sends the trigger enter or exit message to the ground mediator, which puts the player on
        /// or off the track. ChallengeTests reuses this helper.
        /// </summary>
        internal static void OnTrack(Collider2D path, bool on)
        {
            Send(Object.FindObjectOfType<PlayerGroundControllerMediator>(), on ? "OnTriggerEnter2D" : "OnTriggerExit2D", path);
        }

        /// <summary>
        /// Takes off, flies for the seconds and lands on a track whose surface faces normal.
        /// </summary>
        private void Fly(float seconds, Vector2 normal)
        {
            // Entering and then leaving the track starts the flight that the seconds below are
            // timed against.
            OnTrack(path, true);
            OnTrack(path, false);
            Engine.Run(seconds);
            // The contact normal is what sets the landing: facing up lands, and facing sideways
            // crashes.
            var contact = new ContactPoint2D { normal = normal };
            Send(player.GetComponent<PlayerController>(), "OnCollisionEnter2D", new Collision2D { gameObject = path.gameObject, contacts = new[] { contact } });
        }

        [Fact]
        public void Flight_time_scores_on_landing_and_a_perfect_landing_doubles_it()
        {
            // At speed 10, a 1.05 s flight landed upright scores 20; the shorter 0.35 s flight
            // adds 3 more, and the framework's score model shows the same 23.
            player.velocity = new Vector2(10f, 0f);

            Fly(1.05f, Vector2.up);
            Assert.Equal(20, context.ScoreController.Score);

            Fly(0.35f, Vector2.up);
            Assert.Equal(23, context.ScoreController.Score);
            Assert.Equal(23, Get<IScoreModel>().CurrentScore);
        }

        [Fact]
        public void A_crash_drops_the_flight_points_and_costs_a_step_of_health()
        {
            // Landing on a surface facing left drops the flight's points and lowers health to 2.
            player.velocity = new Vector2(20f, 0f);

            Fly(1.05f, Vector2.left);

            Assert.Equal(0, context.ScoreController.Score);
            Assert.Equal(2f, context.PlayerHealthController.Health);
        }

        [Fact]
        public void A_full_turn_on_the_track_scores_a_loop_whose_pop_up_ends_on_the_total()
        {
            // The velocity turns through 0 to 370 degrees in steps of 10, one frame each, which
            // makes one full turn on the track and scores a 100-point loop.
            OnTrack(path, true);
            for (int angle = 0; angle <= 370; angle += 10)
            {
                player.velocity = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * 10f;
                Engine.Step();
            }

            Assert.Equal(100, context.ScoreController.Score);
            // After 0.3 s the pop-up's counting text shows the full "+100".
            Engine.Run(0.3f);
            Assert.Equal("+100", Object.FindObjectOfType<IncreasingScoreDisplay>().GetComponentInChildren<TextMeshProUGUI>(true).text);
        }

        [Fact]
        public void Passing_the_best_score_raises_the_high_score_once()
        {
            int reached = 0;
            // Both increases may pass the best score, yet the event fires once, only on the first
            // crossing.
            context.ScoreController.OnHighScoreReached += () => reached++;

            context.ScoreController.IncreaseScore(5, false);
            context.ScoreController.IncreaseScore(5, false);

            Assert.Equal(1, reached);
        }

        [Fact]
        public void A_failed_run_adds_its_score_to_the_average()
        {
            // A run of 90 points that ends in death makes the average 90.
            Tap();
            context.ScoreController.IncreaseScore(90, false);

            context.PlayerHealthController.Kill();

            Assert.Equal(90, context.AverageScoreController.AverageScore);
        }

        [Fact]
        public void Held_input_dives_a_flying_cart_without_speeding_it_and_speed_is_capped()
        {
            // While the button is held, a horizontal speed of 10 turns downward without changing
            // its size, and a speed of 50 is clamped to 20 within three decimals.
            Input.SetMouseButton(0, true);
            Engine.Step();
            player.velocity = new Vector2(10f, 0f);
            Engine.Step();

            Assert.True(player.velocity.y < 0f);
            Assert.Equal(10f, player.velocity.magnitude, 3);

            player.velocity = new Vector2(50f, 0f);
            Engine.Step();
            Assert.Equal(20f, player.velocity.magnitude, 3);
        }

        [Fact]
        public void Each_health_step_loses_the_next_car_and_the_third_loses_the_lead_and_ends_the_run()
        {
            // A 1.5 damage counts as one health step; the three steps destroy Car2, then Car1,
            // then the lead Player car, which fails the run.
            Tap();
            var lost = new System.Collections.Generic.List<string>();
            foreach (var car in Object.FindObjectsOfType<TrolleyController>())
            {
                car.OnDestroyed += () => lost.Add(car.name);
            }

            for (int step = 0; step < 3; step++)
            {
                context.PlayerHealthController.Damage(1.5f);
            }

            Assert.Equal(new[] { "Car2", "Car1", "Player" }, lost);
            Assert.Equal(GameStateEnum.Failed, context.GameStateController.State);
        }

        [Fact]
        public void Sounds_and_the_engine_pitch_play_through_the_framework()
        {
            // At speed 10.5 on the track, an engine sound reaches a pitch within 0.01 of 1.15, and
            // a damage step starts the damage sound.
            player.velocity = new Vector2(10.5f, 0f);
            OnTrack(path, true);
            Engine.Run(0.3f);
            Assert.Contains(Sounds("TrolleyEngine"), s => Mathf.Abs(s.pitch - 1.15f) < 0.01f);
            context.PlayerHealthController.Damage(1.5f);

            Assert.Contains(Sounds("PlayerDamage"), s => s.isPlaying);
        }

        [Fact]
        public void The_lead_cart_meeting_the_lava_plays_the_lava_crash_sound()
        {
            // The collision is sent to the lava with the lead cart's game object as the other
            // body.
            Send(Object.FindObjectOfType<Lava>(), "OnCollisionEnter2D", new Collision2D { gameObject = player.gameObject });

            Assert.Contains(Sounds("LavaCrash"), s => s.isPlaying);
        }

        [Fact]
        public void Each_car_skin_shows_its_state_and_sparks_follow_the_speed()
        {
            // With the button held, on the track at 12.5 and after one damage step, two skins show
            // Accelerating and the lost car shows Dead, and the sparks emit at 25 per second.
            Input.SetMouseButton(0, true);
            OnTrack(path, true);
            player.velocity = new Vector2(12.5f, 0f);
            context.PlayerHealthController.Damage(1.5f);
            Engine.Step();

            var states = Object.FindObjectsOfType<TrolleyAnimator>()
                .Select(skin => (TrolleyStateEnum)skin.GetComponentInChildren<Animator>().GetInteger("state"));
            Assert.Equal(new[] { TrolleyStateEnum.Accelerating, TrolleyStateEnum.Accelerating, TrolleyStateEnum.Dead }, states);
            Assert.Equal(25f, Object.FindObjectOfType<SparksController>().GetComponentInChildren<ParticleSystem>().emission.rateOverTime.constant, 3);
        }
    }
}
