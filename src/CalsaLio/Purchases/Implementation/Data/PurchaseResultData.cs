/*
 * Holds one purchase outcome: item id, transaction id and a status flag, all readonly and set once
 * in the constructor.
 */
using CalsaLio.Purchases.API;

namespace CalsaLio.Purchases.Implementation.Data
{
    public class PurchaseResultData
    {
        public readonly string purchaseItemID;
        public readonly string purchaseItemTransactionID;
        public readonly bool purchaseStatus;
        
        public PurchaseResultData(string id, string transactionID, bool status)
        {
            purchaseItemID = id;
            purchaseItemTransactionID = transactionID;
            purchaseStatus = status;
        }
    }
}
