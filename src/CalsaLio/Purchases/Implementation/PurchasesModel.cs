/*
 * Connects the app's product config to Unity IAP and turns store callbacks into injected signals.
 * Init registers each configured product under its ShopId and starts asynchronous initialization;
 * OnInitialized stores the controller and loaded products, then handles refunds and expired
 * subscriptions. BuyProduct records the product in a session list before starting the purchase,
 * and ProcessPurchase uses that list's transaction IDs to tell a new purchase from a restored one.
 * Subscription state lives in player prefs as JSON per product, written on each new subscription
 * purchase and read to report status, trial and expiry. Product lookups give null, empty or false
 * until the store has loaded products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Purchases.API.Signals;
using CalsaLio.Purchases.API.Signals.Android;
using CalsaLio.Purchases.API.Signals.iOS;
using CalsaLio.Purchases.Implementation.Data;
using CalsaLio.Purchases.Services;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

namespace CalsaLio.Purchases.Implementation
{
    [UsedImplicitly]
    public class PurchasesModel : IPurchasesModel, IStoreListener
    {
        #region Injects

        [Inject] private IConfigService config;

        [Inject] private OnPurchaseSuccessSignal onPurchaseSuccess;

        [Inject] private OnPurchaseFailureSignal onPurchaseFailure;

        [Inject] private OnPurchaseCancelSignal onPurchaseCancel;

        [Inject] private OnPurchaseInitSignal onPurchaseInit;

        [Inject] private OnGPPurchaseRestoreSignal onPurchaseRestore;
        [Inject] private OnPurchaseRestoreSignal onRestore;
        [Inject] private OnIOSPurchaseRestorationInitSignal iosRestorationInit;
        [Inject] private OnRefundProductSignal onRefundProduct;
        [Inject] private OnPurchasesModelInitializedSignal onInitialized;
        [Inject] private OnSubscriptionPurchasedSignal onSubscriptionPurchased;
        [Inject] private OnSubscriptionExpiredSignal onSubscriptionExpired;
        [Inject] private OnIOSRestoreCompleteSignal iosRestoreComplete;
        [Inject] private OnIOSRestoreFailureSignal iosRestoreFailure;

        #endregion

        #region Private Fields

        /// <summary>
        /// Prefix of the player-prefs key; each subscription is stored under this prefix plus its
        /// ProductId as JSON of SubscriptionSaveData.
        /// </summary>
        private const string SUBSCRIPTION_KEY = "CalsaLio.Purchases.Subscription.";

        /// <summary>
        /// Static, so the store connection is shared by every instance; once OnInitialized has set
        /// both, Init on any instance returns early.
        /// </summary>
        private static IStoreController storeController;
        private static IExtensionProvider storeExtensionProvider;

        /// <summary>
        /// Store products set in OnInitialized; null before it, which makes TryGetProduct return
        /// null so price, availability and buy calls give empty results instead of throwing.
        /// </summary>
        private Product[] loadedProducts;
        private ProductsConfig productsConfig;

        /// <summary>
        /// Products bought in this session whose store result is pending; ProcessPurchase treats a
        /// transaction found here as a new purchase and any other as a restore.
        /// </summary>
        private System.Collections.Generic.List<Product> sessionProducts =
            new System.Collections.Generic.List<Product>();

        #endregion

        #region Properties

        public bool IsInitialized => storeController != null && storeExtensionProvider != null;

        public bool IsPurchaseRestored { get; private set; }

        public event UnityAction OnPurchasesInitialized;

        #endregion

        public void Init()
        {
            // Calls made after the store is ready do nothing.
            if (IsInitialized) return;

            Debug.Log("[PurchasesModel] Initializing...");
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            productsConfig = config.GetConfig<ProductsConfig>();
            // A missing config or product list leaves the builder empty, and later lookups through
            // GetProductInfo find nothing.
            if (productsConfig != null && productsConfig.products != null)
            {
                AddProductsToBuilder(productsConfig.products, builder);
            }

            Debug.Log("[PurchasesModel] Unity purchasing builder initializing...");
            // Asynchronous: the outcome arrives later in OnInitialized or OnInitializeFailed on
            // this listener.
            UnityPurchasing.Initialize(this, builder);
        }

        public void BuyProduct(ProductIdType productIdType, string productId = "")
        {
            if (IsInitialized)
            {
                Product product = null;
                product = TryGetProduct(productIdType, productId);

                if (product != null && product.availableToPurchase)
                {
                    // Recorded before the purchase starts so ProcessPurchase can match its
                    // transaction; OnPurchaseFailed removes it again.
                    sessionProducts.Add(product);
                    var productInfo = GetProductInfo(productIdType, productId);
                    onPurchaseInit.Dispatch(productInfo);
                    // The result comes back through ProcessPurchase or OnPurchaseFailed, not as a
                    // return value.
                    storeController.InitiatePurchase(product);
                }
                else
                {
                    Debug.LogWarningFormat(
                        "[PurchasesModel] BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase. Product: {0} {1}",
                        productIdType, productId);
                }
            }
            else
            {
                Debug.Log("[PurchasesModel] BuyProductID FAIL. Not initialized.");
            }
        }

        /// <summary>
        /// Overloads: a type alone is looked up with an empty id, and a string id is looked up as
        /// ProductIdType.Custom.
        /// </summary>
        public void BuyProduct(ProductIdType productIdType) => BuyProduct(productIdType, "");

        public void BuyProduct(string productId) => BuyProduct(ProductIdType.Custom, productId);

        public bool IsProductAvailable(ProductIdType productIdType, string productId = "")
        {
            var product = TryGetProduct(productIdType, productId);
            // Also answers false before initialization, when TryGetProduct finds no loaded
            // products.
            return product != null && product.availableToPurchase;
        }

        public bool IsProductAvailable(ProductIdType productIdType) => IsProductAvailable(productIdType, "");

        public bool IsProductAvailable(string productId) => IsProductAvailable(ProductIdType.Custom, productId);

        public string GetLocalizedPrice(ProductIdType productIdType, bool isoFormat) => GetLocalizedPrice(productIdType, "", isoFormat);

        public string GetLocalizedPrice(string productId, bool isoFormat) => GetLocalizedPrice(ProductIdType.Custom, productId, isoFormat);

        /// <summary>
        /// Empty for a product the store has not loaded.
        /// </summary>
        private string GetLocalizedPrice(ProductIdType productIdType, string productId, bool isoFormat)
        {
            var product = TryGetProduct(productIdType, productId);
            if (product == null)
            {
                return string.Empty;
            }

            // The ISO form joins the currency code, a space and the decimal price formatted by the
            // current culture; otherwise the store's own localized price string is returned.
            return isoFormat ? $"{product.metadata.isoCurrencyCode} {product.metadata.localizedPrice}" : product.metadata.localizedPriceString;
        }

        /// <summary>
        /// Only Apple players start an explicit restore; restored transactions then come back
        /// through ProcessPurchase, are absent from the session list and so take the restore
        /// branch.
        /// </summary>
        public void RestorePurchases()
        {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized)
            {
                Debug.Log("[PurchasesModel] RestorePurchases FAIL. Not initialized.");
                return;
            }

            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("[PurchasesModel] RestorePurchases started ...");

                // Fetch the Apple store-specific subsystem.
                var apple = storeExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
                // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
                iosRestorationInit.Dispatch();
                apple.RestoreTransactions((AppleRestoreCallback));
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                // Nothing is requested on Android; this branch only logs.
                Debug.LogWarning(
                    "[PurchasesModel] RestorePurchases triggered on Android. This in unexpected behaviour since Android platform restores it automatically.");
            }
            else
            {
                Debug.LogWarningFormat("[PurchasesModel] RestorePurchases FAIL. Not supported on this platform. Current = {0}", Application.platform);
            }
        }

        /// <summary>
        /// Unknown before the store is ready or for a product that is no subscription; New when it
        /// was never bought.
        /// </summary>
        public SubscriptionStatus GetSubscriptionStatus(string subscriptionId)
        {
            var productInfo = GetProductInfo(ProductIdType.Custom, subscriptionId);
            if (!IsInitialized || productInfo == null || productInfo.Type != IAPProductType.Subscription)
            {
                return SubscriptionStatus.Unknown;
            }

            var data = LoadSubscription(productInfo);
            if (data == null)
            {
                return SubscriptionStatus.New;
            }

            // Only an expiry strictly later than now counts as Active: expiry two days ahead is
            // Active, expiry equal to or before now is Expired.
            return DateTimeUtils.FromTimestamp(data.ExpirationTimestamp) > DateTime.UtcNow ? SubscriptionStatus.Active : SubscriptionStatus.Expired;
        }

        public bool IsSubscriptionInTrialMode(string subscriptionId)
        {
            // Short-circuit order matters: LoadSubscription runs only after Active, which implies
            // a config entry and stored data exist, so IsPaid is read from non-null data.
            return GetSubscriptionStatus(subscriptionId) == SubscriptionStatus.Active &&
                   !LoadSubscription(GetProductInfo(ProductIdType.Custom, subscriptionId)).IsPaid;
        }

        /// <summary>
        /// Now for a subscription that was never bought.
        /// </summary>
        public DateTime GetSubscriptionExpirationDate(string subscriptionId)
        {
            // Unlike GetSubscriptionStatus, this neither waits for initialization nor checks that
            // the product is a subscription.
            var productInfo = GetProductInfo(ProductIdType.Custom, subscriptionId);
            var data = productInfo == null ? null : LoadSubscription(productInfo);
            return data == null ? DateTime.UtcNow : DateTimeUtils.FromTimestamp(data.ExpirationTimestamp);
        }

        /// <summary>
        /// Both period values are in days, the unit SaveSubscription adds to the expiry, and are 0
        /// when the id is not in the config.
        /// </summary>
        public int GetSubscriptionTrialPeriod(string subscriptionId)
        {
            var productInfo = GetProductInfo(ProductIdType.Custom, subscriptionId);
            return productInfo == null ? 0 : productInfo.SubscriptionTrialPeriod;
        }

        public int GetSubscriptionPeriod(string subscriptionId)
        {
            var productInfo = GetProductInfo(ProductIdType.Custom, subscriptionId);
            return productInfo == null ? 0 : productInfo.SubscriptionPeriod;
        }

        #region Interface Implementations

        void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("[PurchasesModel] OnInitialized: PASS");

            // Overall Purchasing system, configured with products for this application.
            storeController = controller;
            // Store specific subsystem, for accessing device-specific store features.
            storeExtensionProvider = extensions;

            string log = string.Empty;
            foreach (var item in storeController.products.all)
            {
                log += $"id: {item.definition.id} storeId: {item.definition.storeSpecificId}\n";
            }

            // Set before the refund and expiry checks below, which read the loaded products and,
            // through GetSubscriptionStatus, need IsInitialized to be true.
            loadedProducts = storeController.products.all;
            Debug.Log($"[PurchasesModel] products received: \n{log}");

            ProcessRefunds();
            CheckExpiredSubscriptions();
            // The C# event and the injected signal are raised last, after refund and expiry
            // signals have gone out.
            OnPurchasesInitialized.Dispatch();
            onInitialized.Dispatch();
        }

        /// <summary>
        /// Only logs; the controller stays null, so IsInitialized stays false and Init can be
        /// called again.
        /// </summary>
        void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("[PurchasesModel] OnInitializeFailed InitializationFailureReason:" + error);
        }

        PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs args)
        {
            bool validPurchase = true;
            // In the editor the receipt check is skipped and every purchase counts as valid.
            if (!Application.isEditor)
            {
                Debug.LogFormat("[PurchasesModel] Process Purchase");

                CrossPlatformValidator validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
                    AppleTangle.Data(), Application.identifier);
                try
                {
                    IPurchaseReceipt[] receipts = validator.Validate(args.purchasedProduct.receipt);
                    foreach (IPurchaseReceipt receipt in receipts)
                    {
                        // Every receipt must name the purchased product's id; one mismatch marks
                        // the whole purchase invalid, and the loop keeps logging the rest.
                        if (!receipt.productID.Equals(args.purchasedProduct.definition.id))
                        {
                            validPurchase = false;
                            Debug.LogFormat("[PurchasesModel] Invalid transaction or product ID. \n receipt transationID: {0} productID: {1} \nproduct transactionID: {2} productID: {3}",
                                receipt.transactionID, receipt.productID, args.purchasedProduct.transactionID, args.purchasedProduct.definition.id);
                        }
                    }
                }
                catch (IAPSecurityException)
                {
                    // A receipt the validator rejects, or any other error while validating, marks
                    // the purchase invalid.
                    Debug.Log("[PurchasesModel] Invalid receipt, not unlocking content");
                    validPurchase = false;
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                    validPurchase = false;
                }
            }

            if (validPurchase)
            {
                // Products missing from the config are ignored even when the purchase is valid.
                var productInfo = GetProductInfo(ProductIdType.Custom, args.purchasedProduct.definition.id);
                if (productInfo != null)
                {
                    Debug.LogFormat("[PurchasesModel] Purchase validated. Product id: {0} TransationId: {1}",
                        args.purchasedProduct.definition.id, args.purchasedProduct.transactionID);
                    var session = sessionProducts.FirstOrDefault(p =>
                        p.transactionID.Equals(args.purchasedProduct.transactionID));
                    // A match means this session started the purchase: it leaves the list, a
                    // subscription is saved, and success is dispatched.
                    if (session != null)
                    {
                        sessionProducts.Remove(session);
                        if (productInfo.Type == IAPProductType.Subscription)
                        {
                            SaveSubscription(productInfo);
                        }
                        onPurchaseSuccess.Dispatch(productInfo);
                    }
                    else
                    {
                        // No session match means a restore; the flag is set on every platform, but
                        // signals go out only on Android and iPhone.
                        IsPurchaseRestored = true;
                        if (Application.platform == RuntimePlatform.Android)
                        {
                            onPurchaseRestore.Dispatch(productInfo);
                            onRestore.Dispatch(productInfo);
                        }
                        else if (Application.platform == RuntimePlatform.IPhonePlayer)
                        {
                            onRestore.Dispatch(productInfo);
                            iosRestoreComplete.Dispatch(productInfo);
                        }
                    }
                }
            }

            // Complete is returned for valid, invalid and unknown purchases alike, so the store
            // treats each transaction as finished.
            return PurchaseProcessingResult.Complete;
        }

        void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // productInfo is null for an id not in the config and is dispatched as it is.
            var productInfo = GetProductInfo(ProductIdType.Custom, product.definition.id);
            Debug.LogFormat("[PurchasesModel] OnPurchaseFailed: {1}. Product: {0}",
                product.definition.storeSpecificId, failureReason);

            sessionProducts.Remove(product);
            // A user cancel gets its own signal; every other reason goes out as a failure with the
            // type mapped by GetFailureType.
            if (failureReason == PurchaseFailureReason.UserCancelled)
            {
                onPurchaseCancel.Dispatch(productInfo);
            }
            else
            {
                onPurchaseFailure.Dispatch(productInfo, failureReason.GetFailureType());
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Receipts that vanished since the last start are refunds; a refused validation leaves
        /// them saved for the next start.
        /// </summary>
        private void ProcessRefunds()
        {
            var refundService = new RefundService(productsConfig);
            // Subscribed before processing so that refunds found during ProcessReceipts reach the
            // injected signal.
            refundService.OnProductRefund += onRefundProduct.Dispatch;
            try
            {
                // Only products holding a receipt are passed on.
                refundService.ProcessReceipts(loadedProducts.Where(p => p.hasReceipt).Select(p => p.receipt).ToArray());
            }
            catch (IAPSecurityException)
            {
            }
        }

        private void CheckExpiredSubscriptions()
        {
            // Runs once per store initialization; non-subscriptions report Unknown, so only
            // expired subscriptions dispatch, and they do so again on each start while their
            // stored expiry is past.
            if (productsConfig == null || productsConfig.products == null) return;

            foreach (var productInfo in productsConfig.products)
            {
                if (GetSubscriptionStatus(productInfo.ProductId) == SubscriptionStatus.Expired)
                {
                    onSubscriptionExpired.Dispatch(productInfo);
                }
            }
        }

        /// <summary>
        /// The first purchase of a subscription with a trial starts the unpaid trial; any later
        /// one is a paid renewal for a full period.
        /// </summary>
        private void SaveSubscription(ProductInfo productInfo)
        {
            // With trial 3 and period 30, the first purchase finds no stored data, so it is unpaid
            // and expires in 3 days; the next is a renewal, paid and expiring 30 days from now,
            // not from the old expiry. With trial 0 the first purchase is already paid for 30
            // days.
            var isRenewed = LoadSubscription(productInfo) != null;
            var isPaid = isRenewed || productInfo.SubscriptionTrialPeriod == 0;
            var days = isPaid ? productInfo.SubscriptionPeriod : productInfo.SubscriptionTrialPeriod;
            var data = new SubscriptionSaveData(productInfo.ProductId)
            {
                IsPaid = isPaid,
                ExpirationTimestamp = DateTime.UtcNow.AddDays(days).ToTimestamp()
            };
            // Overwrites any earlier record for this product.
            HPlayerPrefs.SetString(SUBSCRIPTION_KEY + productInfo.ProductId, JsonUtility.ToJson(data));
            onSubscriptionPurchased.Dispatch(new SubscriptionPurchaseData { productInfo = productInfo, isRenewed = isRenewed, isPaid = isPaid });
        }

        private SubscriptionSaveData LoadSubscription(ProductInfo productInfo)
        {
            var json = HPlayerPrefs.GetString(SUBSCRIPTION_KEY + productInfo.ProductId, string.Empty);
            // An absent key yields the empty default and so null, which callers read as never
            // bought.
            return json.Length == 0 ? null : JsonUtility.FromJson<SubscriptionSaveData>(json);
        }

        private Product TryGetProduct(ProductIdType productIdType, string productId = "")
        {
            if (loadedProducts == null || loadedProducts.Length == 0)
            {
                Debug.LogWarning("[PurchasesModel] There are no loaded products available");
                return null;
            }

            var productInfo = GetProductInfo(productIdType, productId);
            if (productInfo == null)
            {
                Debug.LogWarning("[PurchasesModel] Could not find product info with id or enum specified. Check your ProductsConfigs.");
                return null;
            }

            // Substring match on the store-specific id; the first loaded product whose id contains
            // the ShopId wins.
            var newProduct = loadedProducts.FirstOrDefault(p => p.definition.storeSpecificId.Contains(productInfo.ShopId));
            return newProduct;
        }

        /// <summary>
        /// A true result dispatches nothing here; restored purchases arrive separately through
        /// ProcessPurchase.
        /// </summary>
        private void AppleRestoreCallback(bool result)
        {
            if (!result)
            {
                iosRestoreFailure.Dispatch();
            }

            // This does not mean anything worked, it only implies that the silent 
            // restoration request was sent, and all available purchase receipts will 
            // be sent to ProcessPurchase if any are found.
            Debug.LogFormat("[PurchasesModel] RestorePurchases continuing:  {0}. If no further messages, no purchases available to restore.", result);
        }

        private void AddProductsToBuilder(IEnumerable<ProductInfo> products, ConfigurationBuilder builder)
        {
            foreach (var productInfo in products)
            {
                // Registered under ShopId, which is why TryGetProduct searches the store ids for
                // it.
                builder.AddProduct(productInfo.ShopId, productInfo.type.GetPurchasingType());
            }
        }

        private ProductInfo GetProductInfo(ProductIdType productIdType, string productId = "")
        {
            // Null until Init has read the config, or when no config exists.
            return productsConfig != null ? productsConfig.GetProductInfo(productIdType, productId) : null;
        }

        #endregion
    }
}
