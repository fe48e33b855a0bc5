/*
 * Passes purchase signals from the purchases context to PaidItemsController. Successful purchases
 * and restores unlock the matching item, and refunds lock it. Awake takes the controller from the
 * serialized GameContext and looks up the PaidItemsContext. OnEnable then waits for that context's
 * OnInitialized event before adding the signal listeners, so signals are only handled once the
 * context reports it is initialized. Product ids the controller does not know are ignored.
 */
using H.Games.Rollercoaster.Context;
using CalsaLio.Purchases.API;
using CalsaLio.Strange;
using UnityEngine;

namespace H.Games.Rollercoaster.Gameplay
{
    public class PaidItemsMediator : MonoBehaviour
    {
        [SerializeField] private Context.GameContext gameContext;
        
        private PaidItemsController paidItemsController;
        private PaidItemsContext paidItemsContext;

        private void Awake()
        {
            // Awake runs before OnEnable, so both references are set before the subscription there
            // uses paidItemsContext.
            paidItemsController = gameContext.PaidItemsController;
            paidItemsContext = HContext.GetContext<PaidItemsContext>();
        }
        
        private void OnEnable()
        {
            paidItemsContext.OnInitialized += HandlePaidItemsContextInitialized;
        }

        private void HandlePaidItemsContextInitialized()
        {
            paidItemsContext.OnPurchaseSuccessSignal.AddListener(HandleItemPurchased);
            paidItemsContext.OnPurchaseRestoredSignal.AddListener(HandleItemRestored);
            paidItemsContext.OnRefundPurchaseSignal.AddListener(HandleItemRefunded);
        }

        private void OnDisable()
        {
            // Skips all unsubscribing when the context lookup in Awake returned null.
            if (paidItemsContext != null)
            {
                paidItemsContext.OnInitialized -= HandlePaidItemsContextInitialized;
                paidItemsContext.OnPurchaseSuccessSignal.RemoveListener(HandleItemPurchased);
                paidItemsContext.OnPurchaseRestoredSignal.RemoveListener(HandleItemRestored);
                paidItemsContext.OnRefundPurchaseSignal.RemoveListener(HandleItemRefunded);
            }
        }

        private void HandleItemPurchased(IProductInfo productInfo)
        {
            var data = paidItemsController.GetItem(productInfo.ProductId);
            if (data != null)
            {
                paidItemsController.UnlockItem(data);
            }
        }
        
        /// <summary>
        /// A restore is treated exactly like a new purchase, so the item is unlocked and saved
        /// again.
        /// </summary>
        private void HandleItemRestored(IProductInfo productInfo)
        {
            var data = paidItemsController.GetItem(productInfo.ProductId);
            if (data != null)
            {
                paidItemsController.UnlockItem(data);
            }
        }

        /// <summary>
        /// Locking the item also raises the controller's OnItemLocked event for any listeners.
        /// </summary>
        private void HandleItemRefunded(IProductInfo productInfo)
        {
            var data = paidItemsController.GetItem(productInfo.ProductId);
            if (data != null)
            {
                paidItemsController.LockItem(data);
            }
        }
    }
}
