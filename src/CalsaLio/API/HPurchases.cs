/*
 * Wraps the purchases model for game code: query and buy calls forward straight to
 * IPurchasesModel, and seven purchase signals, subscribed in the constructor and detached in
 * Dispose, are re-raised as C# events. The success, restore, cancel, failure and refund handlers
 * pass on only products whose IdType is ProductIdType.Custom and ignore the rest, while the
 * initialized and subscription-expired handlers forward without that filter. Every handler catches
 * and logs exceptions, including one from a null productInfo, so nothing thrown there returns into
 * the signal dispatch. Dispose is an explicit IDisposable implementation.
 */
using System;
using JetBrains.Annotations;
using strange.framework.api;
using CalsaLio.Analytics;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace CalsaLio.API 
{
    public class HPurchases : IDisposable 
    {
        /// <summary>
        /// Single backing model; every query method and BuyProduct delegate to it directly.
        /// </summary>
        private readonly IPurchasesModel purchasesModel;
        
        /// <summary>
        /// Each signal is resolved and subscribed in the constructor and unsubscribed in Dispose;
        /// the field onProductPurchasedSignal holds the success signal.
        /// </summary>
        private readonly OnPurchaseSuccessSignal onProductPurchasedSignal;
        private readonly OnPurchaseRestoreSignal onPurchaseRestoredSignal;
        private readonly OnPurchaseCancelSignal onPurchaseCancelSignal;
        private readonly OnPurchaseFailureSignal onPurchaseFailureSignal;
        private readonly OnRefundProductSignal onRefundProductSignal;
        private readonly OnPurchasesModelInitializedSignal onPurchasesModelInitializedSignal;
        private readonly OnSubscriptionExpiredSignal onSubscriptionExpiredSignal;

        /// <summary>
        /// Pairs each signal with exactly one handler; the success and restore handlers both end up
        /// raising OnPurchaseCallback.
        /// </summary>
        public HPurchases(IInstanceProvider instanceProvider)
        {
            purchasesModel = instanceProvider.GetInstance<IPurchasesModel>();
            
            onProductPurchasedSignal = instanceProvider.GetInstance<OnPurchaseSuccessSignal>();
            onProductPurchasedSignal.AddListener(PurchaseProceedSignalHandler);
            onPurchaseRestoredSignal = instanceProvider.GetInstance<OnPurchaseRestoreSignal>();
            onPurchaseRestoredSignal.AddListener(PurchaseRestoredSignalHandler);
            onPurchaseCancelSignal = instanceProvider.GetInstance<OnPurchaseCancelSignal>();
            onPurchaseCancelSignal.AddListener(PurchaseCancelSignalHandler);
            onPurchaseFailureSignal = instanceProvider.GetInstance<OnPurchaseFailureSignal>();
            onPurchaseFailureSignal.AddListener(PurchaseFailureSignalHandler);
            onRefundProductSignal = instanceProvider.GetInstance<OnRefundProductSignal>();
            onRefundProductSignal.AddListener(RefundItem);
            onPurchasesModelInitializedSignal = instanceProvider.GetInstance<OnPurchasesModelInitializedSignal>();
            onPurchasesModelInitializedSignal.AddListener(DispatchPurchasesModelInitialized);
            onSubscriptionExpiredSignal = instanceProvider.GetInstance<OnSubscriptionExpiredSignal>();
            onSubscriptionExpiredSignal.AddListener(DispatchSubscriptionExpired);
        }

        /// <summary>
        /// Removes exactly the seven handlers added in the constructor; reachable only through an
        /// IDisposable reference because of the explicit implementation.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log($"[{nameof(HPurchases)}] Dispose");
            
            if(onProductPurchasedSignal != null)
                onProductPurchasedSignal.RemoveListener(PurchaseProceedSignalHandler);

            if(onPurchaseRestoredSignal != null)
                onPurchaseRestoredSignal.RemoveListener(PurchaseRestoredSignalHandler);
            
            if(onPurchaseCancelSignal != null)
                onPurchaseCancelSignal.RemoveListener(PurchaseCancelSignalHandler);

            if(onPurchaseFailureSignal != null)
                onPurchaseFailureSignal.RemoveListener(PurchaseFailureSignalHandler);
            
            if(onRefundProductSignal != null)
                onRefundProductSignal.RemoveListener(RefundItem);
            
            if(onPurchasesModelInitializedSignal != null)
                onPurchasesModelInitializedSignal.RemoveListener(DispatchPurchasesModelInitialized);

            if(onSubscriptionExpiredSignal != null)
                onSubscriptionExpiredSignal.RemoveListener(DispatchSubscriptionExpired);
        }
        
        /// <summary>
        /// Invokes when a custom product is refunded
        /// </summary>
        [PublicAPI] public event UnityAction<IProductInfo> OnRefundCustomItem;

        /// <summary>
        /// Invokes when subscription is expired
        /// </summary>
        [PublicAPI] public event UnityAction<IProductInfo> OnSubscriptionExpired;
        
        /// <summary>
        /// Invokes when purchases model is fully initialized and ready
        /// </summary>
        [PublicAPI] public event UnityAction OnInitialized;

        /// <returns>Is product with id productId is available to purchase?</returns>
        [PublicAPI]
        public bool IsProductAvailable(string productId) => purchasesModel.IsProductAvailable(productId);

        /// <summary>
        /// Start purchasing product with id productId
        /// </summary>
        ///
        /// <param name="productId">Product id to buy</param>
        [PublicAPI]
        public void BuyProduct(string productId)
        {
            // Returns nothing; this class reports the outcome only through the purchase result
            // events raised by the handlers below.
            purchasesModel.BuyProduct(productId);
        }
        
        /// <summary>
        /// Gets localized price by product id.
        /// </summary>
        /// <param name="productId">Product id</param>
        /// <param name="isoFormat">True, if language is currency symbol before the currency ("EUR 20") </param>
        /// <returns>Localized price</returns>
        [PublicAPI]
        public string GetLocalizedPrice(string productId, bool isoFormat = true) => 
            purchasesModel.GetLocalizedPrice(productId, isoFormat);
        
        /// <summary>
        /// Gets subscription status by product id.
        /// </summary>
        /// <param name="productId">Subscription product id</param>
        [PublicAPI]
        public SubscriptionStatus GetSubscriptionStatus(string productId) => 
            purchasesModel.GetSubscriptionStatus(productId);
        
        /// <summary>
        /// Is subscription in trial mode? Subscription should be started (check GetSubscriptionStatus)
        /// </summary>
        /// <param name="productId">Subscription product id</param>
        [PublicAPI]
        public bool IsSubscriptionInTrialMode(string productId) => 
            purchasesModel.IsSubscriptionInTrialMode(productId);
        
        /// <summary>
        /// Gets subscription expiration date by product id.
        /// </summary>
        /// <param name="productId">Subscription product id</param>
        [PublicAPI]
        public DateTime GetSubscriptionExpirationDate(string productId) => 
            purchasesModel.GetSubscriptionExpirationDate(productId);

        /// <summary>
        /// Gets subscription trial period by product id.
        /// </summary>
        /// <param name="productId">Subscription product id</param>
        /// <returns>Trial period in days</returns>
        [PublicAPI]
        public int GetSubscriptionTrialPeriod(string productId) => 
            purchasesModel.GetSubscriptionTrialPeriod(productId);
        
        /// <summary>
        /// Gets subscription period by product id.
        /// </summary>
        /// <param name="productId">Subscription product id</param>
        /// <returns>Period in days</returns>
        [PublicAPI]
        public int GetSubscriptionPeriod(string productId) => 
            purchasesModel.GetSubscriptionPeriod(productId);

        #region Purchase Results

        /// <summary>
        /// Invoked when purchase successful or restored
        /// </summary>
        [PublicAPI] public event UnityAction<string, TransactionType> OnPurchaseCallback;
        
        /// <summary>
        /// Invoked when purchase canceled
        /// </summary>
        [PublicAPI] public event UnityAction<string> OnPurchaseCanceled;
        
        /// <summary>
        /// Invoked when purchase failed. String - product id
        /// </summary>
        [PublicAPI] public event UnityAction<string, PurchaseFailureType> OnPurchaseFailed;

        /// <summary>
        /// Example: a success signal for a product with IdType Custom and ProductId "p1" raises
        /// OnPurchaseCallback("p1", PurchaseSuccess); the same product arriving through the restore
        /// signal raises ("p1", PurchaseRestore); a product of any other IdType raises nothing.
        /// </summary>
        private void PurchaseProceedSignalHandler(IProductInfo productInfo)
        {
            try
            {
                // Non-custom products are left to other listeners of the signal; a null
                // productInfo throws here and is logged by the catch below.
                if (productInfo.IdType != ProductIdType.Custom)
                    return;
                
                OnPurchaseCallback.Dispatch(productInfo.ProductId, TransactionType.PurchaseSuccess);
            }
            catch (Exception e)
            {
                // Logging keeps an exception from a subscriber, or from the product check, out of
                // the signal that called this handler.
                Debug.LogError(e);
            }
        }

        private void PurchaseRestoredSignalHandler(IProductInfo productInfo)
        {
            try
            {
                if (productInfo.IdType != ProductIdType.Custom)
                    return;
                
                OnPurchaseCallback.Dispatch(productInfo.ProductId, TransactionType.PurchaseRestore);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// Cancellation reports only the product id, with no transaction type.
        /// </summary>
        private void PurchaseCancelSignalHandler(IProductInfo productInfo)
        {
            try
            {
                if (productInfo.IdType != ProductIdType.Custom)
                    return;
                
                OnPurchaseCanceled.Dispatch(productInfo.ProductId);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// The failure type from the signal is forwarded unchanged alongside the product id.
        /// </summary>
        private void PurchaseFailureSignalHandler(IProductInfo productInfo, PurchaseFailureType failureType)
        {
            try
            {
                if (productInfo.IdType != ProductIdType.Custom)
                    return;
                
                OnPurchaseFailed.Dispatch(productInfo.ProductId, failureType);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
        
        /// <summary>
        /// Unlike the other filtered handlers, the refund event receives the whole IProductInfo
        /// rather than just its id.
        /// </summary>
        private void RefundItem(IProductInfo productInfo)
        {
            try
            {
                if (productInfo.IdType != ProductIdType.Custom)
                    return;
                
                OnRefundCustomItem.Dispatch(productInfo);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
        
        /// <summary>
        /// Takes no product, so there is nothing to filter; every initialized signal reaches
        /// OnInitialized.
        /// </summary>
        private void DispatchPurchasesModelInitialized()
        {
            try
            {
                OnInitialized.Dispatch();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
        
        /// <summary>
        /// No Custom check here: expiry of a product of any IdType is forwarded with its full
        /// IProductInfo.
        /// </summary>
        private void DispatchSubscriptionExpired(IProductInfo productInfo)
        {
            try
            {
                OnSubscriptionExpired.Dispatch(productInfo);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
        
        #endregion
    }
}
