/*
 * Drives the power-up controllers through their scene buttons, ads and the economy. Purchases are
 * checked against coins and level limits, and an ad-granted coin doubler against a coin pickup.
 * The tests also cover the average-score box, the reset of boosts on VIP and config changes, and
 * the banking of boosts when a challenge starts. Level customization swapping the camera follower,
 * restarts that rebuild the level, and paid items following purchase and refund signals round out
 * the file.
 */
using CalsaLio.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Purchases.Implementation.Configs;
using Game.Tests.GameCore;
using H.Games.Rollercoaster.Cameras;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Common;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Output.PowerUps;
using H.Games.Rollercoaster.Paths.Activators;
using MoPub;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Gameplay
{
    /// <summary>
    /// Power-ups bought through their Output buttons, the store's choices and the paid items.
    /// </summary>
    public class BoostTests : AppTests
    {
        /// <summary>
        /// Each test sets this from GameScene.Run; xUnit makes a new instance for every test, so no
        /// value carries over between tests.
        /// </summary>
        private GameContext context;

        /// <summary>
        /// A tap on the power-up's button, once its state has been polled.
        /// </summary>
        private static void Buy<T>() where T : Component
        {
            Engine.Step();
            Object.FindObjectOfType<T>().GetComponentInChildren<Button>().Click();
        }

        /// <summary>
        /// Fills an ad, taps the coin doubler's button to play it, then closes the ad as finished
        /// so the reward is granted.
        /// </summary>
        private static void WatchAd()
        {
            AdNetwork.Fill("Custom");
            Buy<SoftCurrencyPowerUpButton>();
            AdNetwork.Close(AdEnd.Finished);
        }

        [Fact]
        public void A_boost_is_not_sold_without_the_coins_nor_past_its_limit()
        {
            context = GameScene.Run();
            var acceleration = context.AccelerationPowerUpController;

            // With no coins the tap buys nothing, and Activate leaves the controller Locked.
            Buy<AccelerationPowerUpButton>();
            acceleration.Activate();
            Assert.Equal(PowerUpControllerStateEnum.Locked, acceleration.State);

            // The two taps spend 300 of the 400 coins and stop at level 1, where the controller
            // already reports ReachedLimit, so the second tap cannot buy a further level.
            HApi.Economy.AddSoftCurrency(400);
            Buy<AccelerationPowerUpButton>();
            Buy<AccelerationPowerUpButton>();

            Assert.Equal(1, acceleration.Level);
            Assert.Equal(1.2f, acceleration.AccelerationRatio);
            Assert.Equal(100, HApi.Economy.GetSoftCurrency());
            Assert.Equal(PowerUpControllerStateEnum.ReachedLimit, acceleration.State);
        }

        [Fact]
        public void The_coin_doubler_won_with_an_ad_pays_two_coins_a_coin()
        {
            context = GameScene.Run();
            WatchAd();
            var coin = context.CurrencyPool.FetchNext();

            // The player's ground collider is sent into the coin's trigger; with the doubler
            // active, one coin pays 2.
            Send(coin, "OnTriggerEnter2D", Object.FindObjectOfType<PlayerGroundControllerMediator>().GetComponent<Collider2D>());

            Assert.Equal(2, HApi.Economy.GetSoftCurrency());
        }

        [Fact]
        public void The_fast_start_adds_the_average_score_in_steps_when_the_cart_enters_its_box()
        {
            context = GameScene.Run();
            Tap();
            // A 90-point run that ends in death makes the average 90, and the 100 coins pay for
            // activating the fast start.
            context.ScoreController.IncreaseScore(90, false);
            context.PlayerHealthController.Kill();
            HApi.Economy.AddSoftCurrency(100);
            context.AverageScorePowerUpController.Activate();

            // The box is the mediator's private serialized activator, read through reflection
            // because the scene wires it.
            var box = GameScene.Field<BoxActivator>(Object.FindObjectOfType<BoxActivatorsMediator>(), "averageScoreActivator");
            Send(box, "OnTriggerEnter2D", Object.FindObjectOfType<PlayerGroundControllerMediator>().GetComponent<Collider2D>());
            // Two seconds give the stepped additions time to finish, so the full average of 90 is
            // added on top of the 90 already scored.
            Engine.Run(2f);

            Assert.Equal(90 + 90, context.ScoreController.Score);
        }

        [Fact]
        public void A_vip_change_and_a_remote_config_change_initialise_the_boosts_again()
        {
            context = GameScene.Run();
            var vip = context.VipSubscriptionController;

            // A VIP purchase maxes out acceleration and doubles the coin multiplier, and returning
            // the purchase puts both back to Locked and 1.
            vip.CompletePurchase();
            Assert.Equal(PowerUpControllerStateEnum.ReachedLimit, context.AccelerationPowerUpController.State);
            Assert.Equal(2, context.SoftCurrencyPowerUpController.Multiplier);

            vip.ReturnPurchase();
            Assert.Equal(PowerUpControllerStateEnum.Locked, context.AccelerationPowerUpController.State);
            Assert.Equal(1, context.SoftCurrencyPowerUpController.Multiplier);

            // The config flag is changed and then the change is dispatched; the controller
            // re-reads the flag and reports Disabled.
            HApi.Utils.GetConfig<GameCustomConfig>().EnableAccelerationPowerUps = false;
            Get<IConfigService>().OnChanged.Dispatch();
            Assert.Equal(PowerUpControllerStateEnum.Disabled, context.AccelerationPowerUpController.State);
        }

        [Fact]
        public void A_challenge_banks_the_bought_boosts_for_the_next_game()
        {
            context = GameScene.Run();
            HApi.Economy.AddSoftCurrency(150);
            // 150 coins buy two passenger levels, and the ad grants the coin doubler.
            Buy<PassengersPowerUpButton>();
            Buy<PassengersPowerUpButton>();
            WatchAd();

            // Starting the challenge takes the boosts out of the current game: no passengers now,
            // but level 2 and the doubler are saved for the next game.
            Get<IChallengesModel>().Start("challenge_3");

            Assert.Equal(0, context.PassengersPowerUpController.PassengersCount);
            Assert.Equal(2, context.PassengersPowerUpController.ControllerData.NextGameLevel);
            Assert.True(context.SoftCurrencyPowerUpController.ControllerData.ActivateInNextGame);
        }

        [Fact]
        public void Passengers_saved_with_an_ad_keep_their_share_for_the_next_game()
        {
            context = GameScene.Run();
            HApi.Economy.AddSoftCurrency(150);
            Buy<PassengersPowerUpButton>();
            Buy<PassengersPowerUpButton>();

            // Saving the passengers through a finished ad carries one of the two bought levels
            // into the next game.
            AdNetwork.Fill("Custom");
            context.SavePassengersController.SavePassengers();
            AdNetwork.Close(AdEnd.Finished);

            Assert.Equal(1, context.PassengersPowerUpController.ControllerData.NextGameLevel);
        }

        [Fact]
        public void The_active_level_is_built_at_start_and_swapped_when_another_is_chosen()
        {
            context = GameScene.Run();
            // The default level follows the player's rigidbody with a HorizontalBodyFollower.
            var player = Object.FindObjectOfType<PlayerController>().GetComponent<Rigidbody2D>();
            Assert.Same(player, Object.FindObjectOfType<HorizontalBodyFollower>().Target);

            var level = new CustomizationID("level", "level_1");
            HApi.Economy.UnlockCustomizationItem(level);
            HApi.Economy.TrySetActiveCustomizationItem(level);
            // One step after the new level is set as active, the old follower is gone and the new
            // Follower tracks the FakeTarget.
            Engine.Step();

            Assert.Null(Object.FindObjectOfType<HorizontalBodyFollower>());
            Assert.Same(Object.FindObjectOfType<FakeTarget>().transform, Object.FindObjectOfType<Follower>().Target);
        }

        [Fact]
        public void Each_restart_builds_the_level_in_the_new_gameplay_scene_and_the_old_one_goes_with_the_old_scene()
        {
            context = GameScene.Run();
            // Three restarts, each given a second to load, must leave exactly one follower, so
            // each level is destroyed along with its scene.
            for (int i = 0; i < 3; i++)
            {
                Get<GameRestartSignal>().Dispatch();
                Engine.Run(1);
            }

            Assert.Single(Object.FindObjectsOfType<HorizontalBodyFollower>());
        }

        [Fact]
        public void A_paid_item_is_unlocked_when_bought_and_locked_again_on_refund()
        {
            context = GameScene.Run();
            // The product comes from the products config, and the same product is used for both
            // the success and the refund signals.
            var product = Get<IConfigService>().GetConfig<ProductsConfig>().GetProductInfo("skin_paid");

            Get<OnPurchaseSuccessSignal>().Dispatch(product);
            Assert.True(context.PaidItemsController.GetItem("skin_paid").Purchased);

            Get<OnRefundProductSignal>().Dispatch(product);
            Assert.False(context.PaidItemsController.GetItem("skin_paid").Purchased);
        }
    }
}
