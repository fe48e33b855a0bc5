// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security) and its generated key classes: holds no key data and refuses every receipt.
using System;

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
        string transactionID { get; }
    }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        /// <summary>Always refuses: no receipt can be verified without the store keys.</summary>
        public IPurchaseReceipt[] Validate(string receipt) => throw new IAPSecurityException("Receipt validation is not available");
    }

    public static class GooglePlayTangle
    {
        public static byte[] Data() => new byte[0];
    }

    public static class AppleTangle
    {
        public static byte[] Data() => new byte[0];
    }
}
