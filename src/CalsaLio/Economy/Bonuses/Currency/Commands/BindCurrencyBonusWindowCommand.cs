using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
	/// <summary>
	/// Binds nothing: the currency bonus model and its signals are bound in the Core context, and its
	/// button with the result window (BindResultWindowCommand).
	/// </summary>
	public class BindCurrencyBonusWindowCommand : HBindCommand
	{
		public override void Execute()
		{
		}
	}
}
