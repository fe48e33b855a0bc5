/*
 * Tests for what the Gameplay scene puts on screen. Each test gets the context that GameScene.Run
 * returns and pushes a change through a controller, a signal or the fake ad network. Where a view
 * animates, the test lets the engine run for a while before it reads the views found in the scene.
 * Views are looked up with Find, which also returns inactive objects, and named child parts are
 * reached through FindDeepChild. Window tests read only the Animator's "shown" flag, so they check
 * what the animator was told to do rather than what is drawn.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.API;
using CalsaLio.Utils.Extensions;
using CalsaLio.Purchases.API.Signals;
using Cinemachine;
using Game.Tests.GameCore;
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Gameplay.Scores;
using H.Games.Rollercoaster.Output;
using H.Games.Rollercoaster.Output.Challenges;
using H.Games.Rollercoaster.Output.Misc;
using H.Games.Rollercoaster.Output.PowerUps;
using H.Games.Rollercoaster.Output.Vip;
using MoPub;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Output
{
    /// <summary>
    /// The start's Gameplay scene, driven through its controllers' events.
    /// </summary>
    public class OutputTests : AppTests
    {
        /// <summary>
        /// Context of the scene started for this test; controllers are reached through it instead
        /// of being searched for in the hierarchy.
        /// </summary>
        private readonly GameContext context;

        public OutputTests()
        {
            // xUnit builds a new instance of the class for every test, so each test starts on a
            // freshly run scene.
            context = GameScene.Run();
        }

        /// <summary>
        /// Passing true makes FindObjectOfType include components on inactive objects, so a hidden
        /// view can still be found and its activeSelf checked.
        /// </summary>
        private static T Find<T>() where T : Object => Object.FindObjectOfType<T>(true);

        /// <summary>
        /// Reads the bool parameter "shown" from the view's own Animator; a view without an
        /// Animator cannot be checked this way.
        /// </summary>
        private static bool Shown(Component view) => view.GetComponent<Animator>().GetBool("shown");

        /// <summary>
        /// The part the start gave the component for the named field.
        /// </summary>
        private static T Part<T>(Component owner, string field) where T : Component => owner.transform.FindDeepChild(field).GetComponent<T>();

        [Fact]
        public void A_flight_score_pops_up_while_it_grows_and_goes_when_it_is_scored()
        {
            var flight = Find<FlightScoreController>();
            // Only the text child is checked, and it is found even when inactive, because the
            // popup hides by deactivating that object.
            var label = Find<H.Games.Rollercoaster.Output.Canvas.IncreasingScoreDisplay>().GetComponentInChildren<TextMeshProUGUI>(true);

            // A growing flight score of 12 should put "+12" on the label; the half unit of run
            // time gives the display frames to react before the label is read.
            flight.OnScoreUpdated(12);
            Engine.Run(0.5f);
            Assert.True(label.gameObject.activeSelf);
            Assert.Equal("+12", label.text);

            // Scoring the same 12 ends the flight; after one more unit of run time the label's
            // object must be inactive.
            flight.OnSimpleScored(12);
            Engine.Run(1f);
            Assert.False(label.gameObject.activeSelf);
        }

        [Fact]
        public void A_high_score_shows_the_high_score_display_and_the_falling_stars_once()
        {
            // The background Animator's "Show" flag and the star particles' object are the two
            // signs checked for a new high score.
            var background = Find<HighscoreBackground>().GetComponent<Animator>();
            var stars = Find<H.Games.Rollercoaster.Output.Particles.FallingStarsParticles>().GetComponentInChildren<ParticleSystem>(true);

            // Ten points, passed with false as the second argument, are expected to beat the high
            // score of a fresh scene.
            context.ScoreController.IncreaseScore(10, false);
            Assert.True(background.GetBool("Show"));
            Assert.True(stars.gameObject.activeSelf);

            // The flag is cleared by hand so a second trigger would show; a further 10 points must
            // leave it false, so the display fires once rather than on every increase.
            background.SetBool("Show", false);
            context.ScoreController.IncreaseScore(10, false);
            Assert.False(background.GetBool("Show"));
        }

        [Fact]
        public void The_health_bar_follows_the_health()
        {
            var bar = Find<ProgressBar>().GetComponent<Image>();
            var health = context.PlayerHealthController;

            // Half the maximum plus one always takes the bar below full; with MaxHealth 10, for
            // example, this deals 6.
            health.Damage(health.MaxHealth / 2 + 1);

            Assert.True(bar.fillAmount < 1f);
            // The fill must be exactly the health fraction, so 4 health out of 10 gives 0.4.
            Assert.Equal(health.Health / health.MaxHealth, bar.fillAmount);
        }

        [Fact]
        public void The_warning_sign_blinks_in_play_while_no_track_lies_ahead()
        {
            var sign = Find<H.Games.Rollercoaster.Output.Canvas.WarningSign>().GetComponentInChildren<CanvasGroup>(true);
            // Moving the player to x 1e6 puts it past any built track; before the game starts, the
            // sign must still be hidden after a unit of run time.
            Find<PlayerController>().transform.position = new Vector3(1e6f, 0f);
            Engine.Run(1f);
            Assert.False(sign.gameObject.activeSelf);

            // Once play starts, the same position must turn the sign's object on within one unit
            // of run time.
            context.GameStateController.StartGame();
            Engine.Run(1f);

            Assert.True(sign.gameObject.activeSelf);
        }

        [Fact]
        public void The_scheduler_shows_only_the_first_due_invitation_and_play_hides_it()
        {
            var challengeWindow = Find<ChallengeInvitationWindow>();
            var vipWindow = Find<VipSubscriptionWindow>();
            context.GameStateController.StartGame();
            // Two games are started before a pop-up is asked for, and the test expects this to
            // make the challenge invitation due.
            context.GameStateController.StartGame();

            // ShowNextPopUp must open the challenge invitation and leave the VIP window closed,
            // even though both windows exist in the scene.
            context.PopUpsController.ShowNextPopUp();
            Assert.True(Shown(challengeWindow));
            Assert.False(Shown(vipWindow));

            // Ending the game and starting another must close the invitation that is still open.
            context.GameStateController.EndGame();
            context.GameStateController.StartGame();
            Assert.False(Shown(challengeWindow));
        }

        [Fact]
        public void The_challenge_invitation_is_never_due_after_a_completed_challenge()
        {
            // CanShow(2) is true in a fresh scene, and completing a challenge must turn it false
            // for the same argument.
            Assert.True(context.ChallengeInvitationController.CanShow(2));

            context.ChallengeController.OnChallengeCompleted();

            Assert.False(context.ChallengeInvitationController.CanShow(2));
        }

        [Fact]
        public void A_bonus_passenger_flies_to_a_seat_and_its_points_feed_the_run_score()
        {
            var pool = context.PassengersPool;
            int returned = 0;
            // Counts the items the pool takes back, which proves the bonus passenger is recycled.
            pool.OnItemReturned += passenger => returned++;

            context.PassengersPowerUpController.Use();
            // Using the power-up must spawn exactly one passenger, and that passenger must be in
            // its dropping state.
            Assert.True(Assert.Single(pool.Spawned).Dropping);
            // Ten points are added while the passenger flies. After three units of run time it
            // must have gone back to the pool once, and the run score must be 10 times Count, so a
            // Count of 1 gives 10.
            context.PassengerScoreController.AddScore(10);
            Engine.Run(3f);

            Assert.Equal(1, returned);
            Assert.Empty(pool.Spawned);
            Assert.Equal(10 * context.PassengerScoreController.Count, context.ScoreController.Score);
        }

        [Fact]
        public void An_activated_challenge_shows_its_description_countdown_and_target_and_hides_the_tutorial()
        {
            // The tutorial is the child named "tutorial" under the tutorial controller; its object
            // must be off once a challenge is active.
            var tutorial = Part<Transform>(Find<H.Games.Rollercoaster.Output.Misc.TutorialController>(), "tutorial").gameObject;
            var particles = Find<ChallengeParticles>().GetComponentInChildren<ParticleSystem>(true);

            // challenge_3 is activated and then completed at once. Its description, its 1:30
            // countdown in minutes and seconds and its "0 / 500" progress over target must still
            // be shown, and its particles must be playing.
            context.ChallengeController.ActivateChallenge("challenge_3");
            context.ChallengeController.OnChallengeCompleted();

            Assert.Equal("Carry every passenger home", Part<TextMeshProUGUI>(Find<ChallengeDescriptionDisplay>(), "description").text);
            Assert.Equal("1:30", Find<ChallengeTimeDisplay>().GetComponentInChildren<TextMeshProUGUI>(true).text);
            Assert.Equal("0 / 500", Find<ChallengeTargetValueDisplay>().GetComponentInChildren<TextMeshProUGUI>(true).text);
            Assert.True(particles.isPlaying);
            Assert.False(tutorial.activeSelf);
        }

        [Fact]
        public void The_power_up_buttons_show_price_and_state_then_slide_away_when_play_starts()
        {
            var button = Find<AverageScorePowerUpButton>();
            // LoadAll with an empty path returns every PowerUpButtonConfig in any Resources
            // folder; the test takes the first, so it expects exactly one.
            var colors = Resources.LoadAll<PowerUpButtonConfig>("")[0];
            var averageScore = context.AverageScorePowerUpController;
            Assert.Equal(PowerUpControllerStateEnum.Locked, averageScore.State);
            // A Locked button shows the power-up's Amount as its cost and the config's LockedColor
            // on its background.
            Assert.Equal(averageScore.GetPowerUpData().Amount.ToString(), Part<TextMeshProUGUI>(button, "cost").text);
            Assert.Equal(colors.LockedColor, Part<Image>(button, "background").color);

            context.GameStateController.StartGame();
            // Two units of run time in play are allowed for the slide-away, after which the inner
            // "button" object must be inactive.
            Engine.Run(2f);

            Assert.False(Part<Button>(button, "button").gameObject.activeSelf);
        }

        [Fact]
        public void Losing_every_passenger_fades_the_counter_out_in_its_decrease_colour()
        {
            var count = Part<TextMeshProUGUI>(Find<PassengersScoreDisplay>(), "countLabel");
            var colour = Resources.LoadAll<PassengersScoreDisplayConfig>("")[0].CountDecreaseColor;
            // Using the power-up gives the player passengers, so the kill below has a count to
            // lose.
            context.PassengersPowerUpController.Use();

            // Killing the player takes the count to zero. One unit later the label must carry the
            // decrease colour with alpha 0, and its object must be off.
            context.PlayerHealthController.Kill();
            Engine.Run(1f);

            Assert.Equal(new Color(colour.r, colour.g, colour.b, 0f), count.color);
            Assert.False(count.gameObject.activeSelf);
        }

        [Fact]
        public void The_save_passengers_offer_comes_from_the_second_death_and_saving_closes_it()
        {
            var view = Find<SavePassengersView>();
            var health = context.PlayerHealthController;
            context.PassengersPowerUpController.Use();
            // Makes an ad available on the ad network, so the save offer can be made.
            AdNetwork.Fill("Custom");

            // The first death must not show the offer. After InitForContinue, the second death
            // must show it with the 50% text.
            health.Kill();
            Assert.False(Shown(view));
            health.InitForContinue();
            health.Kill();
            Assert.True(Shown(view));
            Assert.Equal("Watch a video to save 50% of your passengers", Part<TextMeshProUGUI>(view, "description").text);

            // Pressing the action button and closing the ad as Finished counts as a watched video,
            // and this must close the view.
            view.ActionButton.onClick.Invoke();
            AdNetwork.Close(AdEnd.Finished);
            Assert.False(Shown(view));
        }

        [Fact]
        public void The_vip_window_sells_the_subscription_that_owns_the_magnet_and_its_expiry_takes_it_back()
        {
            var button = Find<VipSubscriptionButton>();
            var window = Find<VipSubscriptionWindow>();
            var vip = context.VipSubscriptionController;

            // Clicking the VIP button opens the window, and its labels carry the price the store
            // reports for vip, USD 4.99.
            button.MyButton.Click();
            Assert.True(Shown(window));
            Assert.Equal("3 days free, Then USD 4.99 per 7 days", Part<TextMeshProUGUI>(window, "actionButtonDescriptionLabel").text);
            Assert.Equal("Buy for USD 4.99", Part<TextMeshProUGUI>(window, "actionButtonLabel").text);

            // Clicking buy does not complete the purchase by itself. The success signal for vip is
            // what must grant the subscription and the magnet, close the window and turn on the
            // button's "usedPart".
            window.ActionButton.Click();
            Get<OnPurchaseSuccessSignal>().Dispatch(Product(vip.PurchaseId));
            Assert.True(vip.IsPurchased);
            Assert.True(context.MagnetPowerUpController.IsPurchased);
            Assert.False(Shown(window));
            Assert.True(Part<Transform>(button, "usedPart").gameObject.activeSelf);

            // An expiry signal for the same product must take the subscription back.
            Get<OnSubscriptionExpiredSignal>().Dispatch(Product(vip.PurchaseId));
            Assert.False(vip.IsPurchased);
        }

        [Fact]
        public void The_vip_subscription_unlocks_the_blocked_skin_while_it_lasts()
        {
            var vipSkin = new CustomizationID("skin", "skin_vip");
            var vip = context.VipSubscriptionController;

            // While the subscription holds, skin_vip can be made the active skin; on expiry it
            // must lock again and the active skin must fall back to skin_0.
            Get<OnPurchaseSuccessSignal>().Dispatch(Product(vip.PurchaseId));
            Assert.True(HApi.Economy.TrySetActiveCustomizationItem(vipSkin));

            Get<OnSubscriptionExpiredSignal>().Dispatch(Product(vip.PurchaseId));
            Assert.False(HApi.Economy.IsCustomizationItemUnlocked(vipSkin));
            Assert.Equal("skin_0", HApi.Economy.GetActiveCustomizationItemID("skin"));
        }

        [Fact]
        public void The_bottom_panel_follows_the_banner_until_ads_are_removed()
        {
            var panel = Part<Transform>(Find<BottomBanner>(), "bottomBanner").gameObject;

            // A banner shown with a second argument of 100 turns the bottom panel on; after
            // remove_ads is bought, the same signal must leave the panel off.
            Get<BannerShowSignal>().Dispatch(new AdShowData(), 100f);
            Assert.True(panel.activeSelf);

            Get<OnPurchaseSuccessSignal>().Dispatch(Product("remove_ads"));
            Get<BannerShowSignal>().Dispatch(new AdShowData(), 100f);
            Assert.False(panel.activeSelf);
        }

        [Fact]
        public void A_wider_screen_gives_the_camera_a_smaller_orthographic_size()
        {
            var lens = Find<CinemachineVirtualCamera>();
            float size = lens.m_Lens.OrthographicSize;

            // Doubling the width and running two units must bring the orthographic size to 40–60%
            // of the old size. An old size of 10, for example, must end up between 4 and 6, about
            // half.
            Screen.width *= 2;
            Engine.Run(2f);

            Assert.InRange(lens.m_Lens.OrthographicSize, size * 0.4f, size * 0.6f);
        }
    }
}
