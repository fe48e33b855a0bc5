/*
 * These tests run the app up to its gameplay scene and act on the GameContext's controllers. They
 * also act on scene objects and on private fields read by reflection. Results are judged from
 * state, such as game state, score, camera lens values, active objects, animator flags and playing
 * sounds, rather than from logs. Camera tilts are set up by adding a challenge to the scene's
 * challenge config, with a rotator config built so that its target angle never varies.
 */
using System.Linq;
using CalsaLio.API;
using CalsaLio.Development.API.Models;
using CalsaLio.Loader;
using CalsaLio.Purchases.API.Signals;
using Cinemachine;
using H.Games.Rollercoaster.Cameras;
using H.Games.Rollercoaster.Common.Framework;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Customizing;
using H.Games.Rollercoaster.Gameplay.Player.Skins;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Config;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.Game;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.View;
using H.Games.Rollercoaster.Maths;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game.Tests.GameCore.GameScene;

namespace Game.Tests.GameCore
{
    public class GamePartsTests : AppTests
    {
        [Fact]
        public void The_developer_actions_turn_a_death_into_a_continue_add_score_and_chromakey_hides_its_objects()
        {
            // The handler is registered before Run, so the object exists in the gameplay scene
            // once that scene loads.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == SceneName.GAMEPLAY) new GameObject("Sign").AddComponent<ChromakeyObject>();
            };
            var context = GameScene.Run();
            var actions = Get<IDevCustomActionsModel>().GetCustomActions();

            // Keys are matched with surrounding whitespace ignored.
            actions.Single(a => a.Key.Trim() == "Always continue").Value();
            actions.Single(a => a.Key.Trim() == "Score +100").Value();
            // The tap starts play before the player is killed. With "Always continue" on, the
            // death must lead to ContinueIdle.
            Tap();
            context.PlayerHealthController.Kill();
            HApi.Development.SwitchChromakeyState(Color.white, true);

            Assert.Equal(GameStateEnum.ContinueIdle, context.GameStateController.State);
            Assert.Equal(100, context.ScoreController.Score);
            Assert.False(Object.FindObjectOfType<ChromakeyObject>(true).gameObject.activeSelf);
        }

        [Fact]
        public void The_framework_wrapper_keeps_custom_saves_and_coins_and_serves_the_configs()
        {
            GameScene.Run();
            // The new wrapper works on the app's own data. Five coins added through it show up in
            // HApi's balance.
            var framework = new FrameworkWrapper(ScriptableObject.CreateInstance<FrameworkWrapperConfig>());
            int coins = framework.SoftCurrency;

            framework.AddSoftCurrency(5);
            framework.Save(new MagnetPowerUpData { GamesCount = 7 });

            Assert.Equal(coins + 5, HApi.Economy.GetSoftCurrency());
            Assert.Equal(7, framework.Load<MagnetPowerUpData>().GamesCount);
            var config = ScriptableObject.CreateInstance<MagnetPowerUpConfig>();
            // Same means the wrapper hands back the app's loaded config instance, not the one it
            // was given.
            Assert.Same(HApi.Utils.GetConfig<MagnetPowerUpConfig>(), framework.GetConfig(config));
        }

        /// <summary>
        /// A tilt towards a fixed 10 degrees, its target picked every interval.
        /// </summary>
        private static CameraRotatorConfig Tilt(float interval)
        {
            var tilt = ScriptableObject.CreateInstance<CameraRotatorConfig>();
            // Min and Max are both 10, so every picked target is the same.
            tilt.TargetAngleRange = new FloatRange { Min = 10, Max = 10 };
            tilt.UpdateAngleInterval = interval;
            tilt.MinUpdateAngleDiff = 1;
            tilt.RotationSpeed = 4;
            return tilt;
        }

        [Fact]
        public void The_camera_zooms_out_with_speed_looks_ahead_and_tilts_during_a_tilting_challenge()
        {
            var context = GameScene.Run();
            var zoom = Object.FindObjectOfType<CameraDistanceController>();
            var lens = zoom.GetComponent<CinemachineVirtualCamera>();
            float size = lens.m_Lens.OrthographicSize;

            // The body is the zoom controller's private targetBody. A speed of 30 along x should
            // widen the lens.
            var body = Field<Rigidbody2D>(zoom, "targetBody");
            body.velocity = new Vector2(30, 0);
            GameScene.StartChallenge(context, new ChallengeData { CameraRotatorConfig = Tilt(0.1f) });
            Engine.Run(1);

            Assert.True(lens.m_Lens.OrthographicSize > size);
            // The look-ahead target must lead the body by more than 2 units.
            Assert.True(Object.FindObjectOfType<FakeTarget>().transform.position.x > body.transform.position.x + 2);
            Assert.Equal(4, lens.m_Lens.Dutch);
        }

        [Fact]
        public void A_tilting_challenge_activated_again_restarts_the_tilt_s_target_picking_in_place_of_a_second_one()
        {
            var context = GameScene.Run();
            var lens = Object.FindObjectOfType<CameraRotator>().GetComponent<CinemachineVirtualCamera>();
            GameScene.StartChallenge(context, new ChallengeData { CameraRotatorConfig = Tilt(1) });
            Engine.Run(0.5f);
            // With a 1-second interval, the test expects no tilt at the 1.25-second check and a
            // tilt of 4 by 1.75 seconds. That fits picking restarting at 0.5 s, with no second
            // rotator running.
            context.ChallengeController.ActivateChallenge("test");

            Engine.Run(0.75f);
            Assert.Equal(0, lens.m_Lens.Dutch);
            Engine.Run(0.5f);
            Assert.Equal(4, lens.m_Lens.Dutch);
        }

        [Fact]
        public void The_magnet_trial_ends_after_its_games()
        {
            var context = GameScene.Run();
            var magnet = context.MagnetPowerUpController;
            var states = context.GameStateController;

            states.StartGame();
            states.EndGame();
            // After one game the trial is still on.
            Assert.True(magnet.IsTrial);
            for (int i = 0; i < 2; i++)
            {
                states.StartGame();
                states.EndGame();
            }

            // After three games it is still on. The fourth game end must switch the magnet off and
            // allow the purchase banner.
            Assert.True(magnet.IsTrial);
            states.StartGame();
            states.EndGame();
            Assert.False(magnet.IsActive);
            Assert.True(magnet.CanShowPurchaseBanner);
        }

        [Fact]
        public void The_magnet_switches_on_while_playing_on_its_trial_only()
        {
            var context = GameScene.Run();
            var effect = Field<GameObject>(Object.FindObjectOfType<Magnet>(), "magnetEffect");

            // On the first game, started by the tap, the effect stays off. It must be on once a
            // second game starts.
            Tap();
            Assert.False(effect.activeSelf);

            context.GameStateController.EndGame();
            context.GameStateController.StartGame();
            Assert.True(effect.activeSelf);
        }

        [Fact]
        public void The_magnet_button_opens_the_buy_panel_and_a_paid_purchase_owns_the_magnet()
        {
            var context = GameScene.Run();
            var panel = Object.FindObjectOfType<MagnetPanelView>();
            var button = Object.FindObjectOfType<MagnetButtonView>();
            // The first object of each private list shows whether the magnet is still free or
            // already used.
            GameObject free = Field<GameObject[]>(button, "enabledParts")[0], used = Field<GameObject[]>(button, "disabledParts")[0];
            Assert.True(free.activeSelf && !used.activeSelf);

            button.MyButton.Click();
            Assert.True(panel.GetComponent<Animator>().GetBool("shown"));
            // The buy click alone does not complete the purchase. The test then dispatches the
            // success signal with the configured product.
            Field<UnityEngine.UI.Button>(panel, "actionButton").Click();
            Get<OnPurchaseSuccessSignal>().Dispatch(Product("magnet"));

            Assert.False(panel.GetComponent<Animator>().GetBool("shown"));
            Assert.True(context.MagnetPowerUpController.IsPurchased);
            Assert.True(used.activeSelf && !free.activeSelf);
        }

        [Fact]
        public void The_magnet_panel_opens_and_closes_with_the_window_sounds()
        {
            GameScene.Run();
            var panel = Object.FindObjectOfType<MagnetPanelView>();

            Object.FindObjectOfType<MagnetButtonView>().MyButton.Click();
            // Some source playing the clip, and still playing, is enough.
            Assert.Contains(Sounds("OpenWindow"), s => s.isPlaying);
            Field<UnityEngine.UI.Button>(panel, "noThanksButton").Click();
            Assert.Contains(Sounds("CloseWindow"), s => s.isPlaying);
        }

        [Fact]
        public void A_chosen_trail_gives_each_car_the_trail_colours()
        {
            GameScene.Run();
            var trails = Object.FindObjectsOfType<TrolleyTrailController>();
            foreach (var trail in trails)
            {
                // Both fields are cleared so that the later asserts prove the trail choice set
                // them again.
                trail.DefaultFlagColor = null;
                trail.FlagColorConfig = null;
            }

            HApi.Economy.TrySetActiveCustomizationItem(new CustomizationID("trail", "trail_0"));

            // The scene has three cars, each with its own trail controller.
            Assert.Equal(3, trails.Length);
            Assert.All(trails, trail => Assert.Same(Resources.Load("Game/Trolleys/TrailDefault"), trail.DefaultFlagColor));
            Assert.All(trails, trail => Assert.Same(Resources.Load("Game/Trolleys/TrailColors"), trail.FlagColorConfig));
        }
    }
}
