/*
 * Kinds of store transaction: a new purchase or a restored one.
 */
namespace CalsaLio.API
{
	public enum TransactionType
	{
		PurchaseSuccess,
		PurchaseRestore
	}
}
