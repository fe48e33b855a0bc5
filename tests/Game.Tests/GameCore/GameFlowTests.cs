/*
 * Starts the full program into its Gameplay scene and drives the game context's controllers
 * directly or through framework signals. The tests cover how the context builds its parts and the
 * state machine's moves: Idle to Playing on a tap, Failed on death, and ContinueIdle then
 * ContinuePlaying on a continue. They also check that pause and resume move Time.timeScale, and
 * that the time scale is set by score, by the context's enabled flag or by a challenge's forced
 * value.
 */
using System.Reflection;
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Contexts;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay.Challenges;
using UnityEngine;
using Xunit;

namespace Game.Tests.GameCore
{
    public class GameFlowTests : AppTests
    {
        [Fact]
        public void Reading_the_context_builds_each_part_once()
        {
            GameContext context = null;
            // Log captures everything written while the scene starts, and any logged exception
            // fails the test.
            string log = Log(() => context = GameScene.Run());

            Assert.DoesNotContain("Exception", log);
            Assert.NotNull(HContext.GetContext<GameCanvasContext>());
            Assert.NotNull(HContext.GetContext<PaidItemsContext>().OnPurchaseSuccessSignal);
            // Each public property declared on GameContext itself must be non-null and return the
            // same object when read a second time, so each part is built once and then reused.
            foreach (PropertyInfo property in typeof(GameContext).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                object first = property.GetValue(context);
                Assert.NotNull(first);
                Assert.Same(first, property.GetValue(context));
            }
        }

        [Fact]
        public void A_tap_in_Idle_starts_a_run_and_a_tap_while_playing_does_not_restart_it()
        {
            var states = GameScene.Run().GameStateController;
            int played = states.GamesPlayed;

            // The second tap arrives while already Playing, so the state stays Playing and
            // GamesPlayed rises by exactly one.
            Tap();
            Tap();

            Assert.Equal(GameStateEnum.Playing, states.State);
            Assert.Equal(played + 1, states.GamesPlayed);
        }

        [Fact]
        public void Input_is_not_read_while_paused()
        {
            var context = GameScene.Run();
            context.PauseController.Pause();
            // The button is held for a full frame while paused, yet the state must stay Idle, so
            // no tap got through.
            Input.SetMouseButton(0, true);
            Engine.Step();

            Assert.False(context.InputController.IsInputOn);
            Assert.Equal(GameStateEnum.Idle, context.GameStateController.State);

            // A single step after unpausing is enough for input to be read again.
            context.PauseController.Unpause();
            Engine.Step();

            Assert.True(context.InputController.IsInputOn);
        }

        [Fact]
        public void Death_fails_the_run_and_reports_the_loss()
        {
            var context = GameScene.Run();
            Tap();

            context.PlayerHealthController.Kill();

            Assert.Equal(GameStateEnum.Failed, context.GameStateController.State);
            // The game end model records the death exactly once.
            Assert.Equal(1, Get<IGameEndModel>().DeathsDuringGameplayCount);
        }

        [Fact]
        public void Death_while_the_challenge_ignores_death_does_not_end_the_run()
        {
            var context = GameScene.Run();
            // With IgnoreDeath set, the same kill leaves the run Playing and records no death.
            GameScene.StartChallenge(context, new ChallengeData { IgnoreDeath = true });
            Tap();

            context.PlayerHealthController.Kill();

            Assert.Equal(GameStateEnum.Playing, context.GameStateController.State);
            Assert.Equal(0, Get<IGameEndModel>().DeathsDuringGameplayCount);
        }

        [Fact]
        public void The_framework_continue_pauses_rebuilds_and_resumes_and_a_tap_plays_on()
        {
            var context = GameScene.Run();
            Tap();
            context.PlayerHealthController.Kill();

            // The continue signal pauses the game and sets ContinueIdle; a tenth of a second later
            // the pause has lifted and the player has health again.
            Get<GameContinueSignal>().Dispatch();

            Assert.Equal(GameStateEnum.ContinueIdle, context.GameStateController.State);
            Assert.True(context.PauseController.Paused);
            Engine.Run(0.1f);
            Assert.False(context.PauseController.Paused);
            Assert.True(context.PlayerHealthController.Health > 0);
            Tap();
            Assert.Equal(GameStateEnum.ContinuePlaying, context.GameStateController.State);
        }

        [Fact]
        public void A_pause_request_freezes_time_and_the_resume_restores_the_score_speed()
        {
            var context = GameScene.Run();

            Get<GamePauseSignal>().Dispatch();

            Assert.True(context.PauseController.Paused);
            // Pausing sets the time scale to zero, and resuming restores the controller's current
            // value rather than a fixed 1.
            Assert.Equal(0, Time.timeScale);

            Get<GameResumeSignal>().Dispatch();

            Assert.False(context.PauseController.Paused);
            Assert.Equal(context.TimeScaleController.CurrentTimeScale, Time.timeScale);
        }

        [Fact]
        public void Time_scale_rises_with_score_while_the_context_is_enabled()
        {
            var context = GameScene.Run();
            float start = Time.timeScale;

            context.ScoreController.IncreaseScore(500, false);
            float raised = Time.timeScale;
            // Once the context is disabled, the second 500 points leave the time scale at the
            // value the first 500 raised it to.
            context.enabled = false;
            context.ScoreController.IncreaseScore(500, false);

            Assert.True(raised > start);
            Assert.Equal(raised, Time.timeScale);
        }

        [Fact]
        public void A_forced_challenge_time_scale_wins_over_the_score()
        {
            var context = GameScene.Run();

            // The challenge forces 0.7, and 500 points do not move the time scale away from it.
            GameScene.StartChallenge(context, new ChallengeData { ForcedTimeScale = 0.7f });
            context.ScoreController.IncreaseScore(500, false);

            Assert.Equal(0.7f, Time.timeScale);
        }
    }
}
