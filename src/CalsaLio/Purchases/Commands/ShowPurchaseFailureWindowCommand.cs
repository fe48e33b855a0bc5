/*
 * In the failure chain, after the loader is hidden and before analytics, shows an info window
 * whose message depends on the failure type. Only the five types accepted by
 * IsSuitableFailureWindow produce a window; any other type shows nothing. The window is created
 * through the factory, given its title, message and button text, then shown.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;

namespace CalsaLio.Purchases.Commands
{
    public class ShowPurchaseFailureWindowCommand : HCommand
    {
        [Inject] private WindowFactory windowFactory;
        [Inject] private PurchaseFailureType purchaseFailureType;

        public override void Execute()
        {
            // The check runs before CreateWindow, so no window instance is made for failure types
            // that get no message.
            if (IsSuitableFailureWindow(purchaseFailureType))
            {
                var windowData = windowFactory.CreateWindow<InfoWindow>();
                var errorText = SetupErrorText(purchaseFailureType);
                windowData.Instance.InitWindow("Purchase Failure", errorText, "Ok");
                windowData.Show(0f);
            }
        }
        
        /// <summary>
        /// Whitelist of failure types worth telling the user about; every type not listed returns
        /// false.
        /// </summary>
        private bool IsSuitableFailureWindow(PurchaseFailureType failReason)
        {
            switch (failReason)
            {
                case PurchaseFailureType.PurchasingUnavailable:
                case PurchaseFailureType.ExistingPurchasePending:
                case PurchaseFailureType.SignatureInvalid:
                case PurchaseFailureType.DuplicateTransaction:
                case PurchaseFailureType.Unknown:
                    return true;
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Begins with a generic message and overwrites it for each named type, so a type missing
        /// from the switch still gets readable text instead of null.
        /// </summary>
        private string SetupErrorText(PurchaseFailureType failureReason)
        {
            var text = "Purchase was failure. Please try again later.";
            switch (failureReason)
            {
                case PurchaseFailureType.PurchasingUnavailable:
                    text = "Purchase is unavailable. Try again later.";
                    break;
                case PurchaseFailureType.ExistingPurchasePending:
                    text = "There is another purchase process going. Try again after.";
                    break;
                case PurchaseFailureType.SignatureInvalid:
                    text = "Purchase signature is invalid.";
                    break;
                case PurchaseFailureType.DuplicateTransaction:
                    text = "The transaction is duplicated. Can't process another one.";
                    break;
                case PurchaseFailureType.Unknown:
                    text = "Unknown error occured. Try again later.";
                    break;
            }
            return text;
        }
    }
}
