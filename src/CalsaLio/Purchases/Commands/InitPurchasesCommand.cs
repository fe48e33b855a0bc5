/*
 * Starts purchases by calling Init on whichever IPurchasesModel implementation is bound at run
 * time.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
	public class InitPurchasesCommand : HCommand
	{
		[Inject] private IPurchasesModel purchasesModel;

		public override void Execute() 
		{
			purchasesModel.Init();
		}
	}
}
