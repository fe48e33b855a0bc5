// Stand-in for Unity IAP's plain types (UnityEngine.Purchasing): product kinds, answers and the listener, store and extension interfaces.
using System;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    /// <summary>
    /// Unity IAP also has Pending; this stub has only Complete.
    /// </summary>
    public enum PurchaseProcessingResult { Complete }

    /// <summary>
    /// Empty here; Unity IAP names its failure reasons.
    /// </summary>
    public enum InitializationFailureReason { }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid,
        UserCancelled, PaymentDeclined, DuplicateTransaction
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
        public ProductType type;
    }

    /// <summary>The store's price of a product: empty for a product the store's catalogue does not price.</summary>
    public class ProductMetadata
    {
        public string localizedPriceString = string.Empty;
        public string isoCurrencyCode = string.Empty;
        public decimal localizedPrice;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata = new ProductMetadata();
        public bool availableToPurchase;
        public string transactionID;
        public string receipt;
        /// <summary>
        /// An empty receipt string counts as a receipt here; Unity IAP needs a non-empty one.
        /// </summary>
        public bool hasReceipt => receipt != null;
    }

    public class ProductCollection
    {
        public Product[] all;
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }
}
