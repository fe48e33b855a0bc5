/*
 * Connects the VIP subscription controller to the button and the purchase window. It opens the
 * window from the button, starts purchases from it, and closes it when a matching purchase
 * completes. Refund and expiry callbacks turn the subscription back through ReturnPurchase. Update
 * polls the controller's state every frame and passes it to the button. Dependencies are cached in
 * Awake, the button is initialized in Start, and event handlers are attached in OnEnable and
 * removed in OnDisable.
 */
using H.Games.Rollercoaster.Context;
using H.Games.Rollercoaster.Core;
using H.Games.Rollercoaster.Gameplay;
using H.Games.Rollercoaster.Gameplay.Challenges;
using H.Games.Rollercoaster.Output.Common;
using CalsaLio.API;
using CalsaLio.Purchases.API;
using UnityEngine;

namespace H.Games.Rollercoaster.Output.Vip
{
    public class VipSubscriptionMediator : MonoBehaviour
    {
        [SerializeField]
        private VipSubscriptionWindow subscriptionWindow;

        [SerializeField]
        private VipSubscriptionButton subscriptionButton;

        [SerializeField]
        private GameContext gameContext;

        /// <summary>
        /// Cached from the GameContext in Awake. OnEnable relies on them, so Awake must run before
        /// any other method uses them.
        /// </summary>
        private IVipSubscriptionController subscriptionController;
        private GameStateController gameStateController;
        private ChallengeController challengeController;
        private VipAnalyticsController vipAnalyticsController;
        private PopUpsController popUpsController;

        private void Awake()
        {
            subscriptionController = gameContext.VipSubscriptionController;
            gameStateController = gameContext.GameStateController;
            challengeController = gameContext.ChallengeController;
            vipAnalyticsController = gameContext.VipAnalyticsController;
            popUpsController = gameContext.PopUpsController;
        }

        /// <summary>
        /// Start sets the button's first appearance. Update then keeps it in sync with the
        /// controller every frame.
        /// </summary>
        private void Start()
        {
            subscriptionButton.Init(MapFrom(subscriptionController.State));
        }

        /// <summary>
        /// Maps the controller's states one to one onto the button's states.
        /// </summary>
        private VipSubscriptionButtonStateEnum MapFrom(VipSubscriptionControllerStateEnum state)
        {
            switch (state)
            {
                case VipSubscriptionControllerStateEnum.Disabled:
                    return VipSubscriptionButtonStateEnum.Disabled;
                case VipSubscriptionControllerStateEnum.Active:
                    return VipSubscriptionButtonStateEnum.Active;
                case VipSubscriptionControllerStateEnum.Locked:
                    return VipSubscriptionButtonStateEnum.Locked;
                case VipSubscriptionControllerStateEnum.Used:
                    return VipSubscriptionButtonStateEnum.Used;
                // An unmapped controller state throws. Since Update calls this every frame, such a
                // state would throw on every frame.
                default:
                    throw new System.ArgumentOutOfRangeException("state", state, null);
            }
        }

        /// <summary>
        /// Refund and expiry both go to HandleItemReturn, because either one ends the subscription
        /// in the same way.
        /// </summary>
        private void OnEnable()
        {
            HApi.Purchases.OnPurchaseCallback += HandlePurchaseCompleted;
            HApi.Purchases.OnRefundCustomItem += HandleItemReturn;
            HApi.Purchases.OnSubscriptionExpired += HandleItemReturn;
            gameStateController.OnStateChanged += HandleGameStateChanged;
            challengeController.OnChallengeActivated += HandleChallengeActivated;
            popUpsController.OnInvitationShown += HandleInvitationShown;

            subscriptionButton.MyButton.onClick.AddListener(HandleSubscriptionButtonClicked);
            subscriptionWindow.ActionButton.onClick.AddListener(HandleActionButtonClicked);
            subscriptionWindow.BackButton.onClick.AddListener(HandleBackButtonClicked);
        }

        /// <summary>
        /// The purchase callbacks are always removed. The game-level events are removed only if the
        /// GameContext is not null; Unity's == also reports a destroyed object as null. The button
        /// and window listeners are skipped in the same way when those objects are already gone.
        /// </summary>
        private void OnDisable()
        {
            HApi.Purchases.OnPurchaseCallback -= HandlePurchaseCompleted;
            HApi.Purchases.OnRefundCustomItem -= HandleItemReturn;
            HApi.Purchases.OnSubscriptionExpired -= HandleItemReturn;

            if (gameContext != null)
            {
                gameStateController.OnStateChanged -= HandleGameStateChanged;
                challengeController.OnChallengeActivated -= HandleChallengeActivated;
                popUpsController.OnInvitationShown -= HandleInvitationShown;
            }

            if (subscriptionButton != null)
            {
                subscriptionButton.MyButton.onClick.RemoveListener(HandleSubscriptionButtonClicked);
            }

            if (subscriptionWindow != null)
            {
                subscriptionWindow.ActionButton.onClick.RemoveListener(HandleActionButtonClicked);
                subscriptionWindow.BackButton.onClick.RemoveListener(HandleBackButtonClicked);
            }
        }

        /// <summary>
        /// Ignores purchases of any other product. Once the subscription's own purchase arrives,
        /// the purchase is recorded, the window closes, the button is set to Used, and a hide event
        /// is sent. The transaction type is not checked.
        /// </summary>
        private void HandlePurchaseCompleted(string purchaseId, TransactionType type)
        {
            if (purchaseId.Equals(subscriptionController.PurchaseId))
            {
                subscriptionController.CompletePurchase();
                subscriptionWindow.Hide();
                subscriptionButton.SetState(VipSubscriptionButtonStateEnum.Used);
                vipAnalyticsController.SendHideDialogEvent();
            }
        }

        /// <summary>
        /// Only the subscription's own product is returned. The button catches the new state on the
        /// next Update poll.
        /// </summary>
        private void HandleItemReturn(IProductInfo productInfo)
        {
            if (productInfo.ProductId.Equals(subscriptionController.PurchaseId))
            {
                subscriptionController.ReturnPurchase();
            }
        }

        /// <summary>
        /// The price, trial length, period and status are read fresh from the purchases API on each
        /// click, so the window always shows current store data.
        /// </summary>
        private void HandleSubscriptionButtonClicked()
        {
            var priceLabel = HApi.Purchases.GetLocalizedPrice(subscriptionController.PurchaseId, true);
            var trialInDays = HApi.Purchases.GetSubscriptionTrialPeriod(subscriptionController.PurchaseId);
            var periodInDays = HApi.Purchases.GetSubscriptionPeriod(subscriptionController.PurchaseId);
            var subscriptionStatus = HApi.Purchases.GetSubscriptionStatus(subscriptionController.PurchaseId);

            // The trial text is shown only for a New subscription status. For example, a 3-day
            // trial, price label "$1.99" and a 7-day period give "3 days free, Then $1.99 per 7
            // days". For any other status the text is "$1.99 per 7 days".
            var description =
                subscriptionStatus == SubscriptionStatus.New
                    ? $"{trialInDays} days free, Then {priceLabel} per {periodInDays} days"
                    : $"{priceLabel} per {periodInDays} days";

            subscriptionWindow.SetPrice(priceLabel);
            subscriptionWindow.SetDescription(description);
            subscriptionWindow.Show();

            // The click event goes out before the shown event, which is tagged "button" as its
            // source.
            vipAnalyticsController.SendButtonClickEvent();
            vipAnalyticsController.SendShowDialogEvent("button");
        }

        /// <summary>
        /// Only starts the purchase. The window stays open until HandlePurchaseCompleted receives
        /// the matching product.
        /// </summary>
        private void HandleActionButtonClicked()
        {
            subscriptionController.StartPurchase();
        }

        private void HandleBackButtonClicked()
        {
            subscriptionWindow.Hide();
            vipAnalyticsController.SendHideDialogEvent();
        }

        /// <summary>
        /// The button is hidden only when the game enters Playing. Other game states leave it as it
        /// is.
        /// </summary>
        private void HandleGameStateChanged(GameStateEnum gameState)
        {
            if (gameState == GameStateEnum.Playing)
            {
                subscriptionButton.Hide(0f, true);
            }
        }

        private void HandleChallengeActivated(ChallengeTypeEnum challengeEnum)
        {
            subscriptionButton.Hide(0f, true);
        }

        /// <summary>
        /// A shown event with an empty source is sent only for the VIP invitation; other
        /// invitations are ignored.
        /// </summary>
        private void HandleInvitationShown(IInvitationController invitationController)
        {
            if (invitationController is VipInvitationController)
            {
                vipAnalyticsController.SendShowDialogEvent(string.Empty);
            }
        }

        /// <summary>
        /// Polling here picks up state changes made anywhere, such as ReturnPurchase. The button's
        /// setter ignores values that have not changed.
        /// </summary>
        private void Update()
        {
            subscriptionButton.SetState(MapFrom(subscriptionController.State));
        }
    }
}
