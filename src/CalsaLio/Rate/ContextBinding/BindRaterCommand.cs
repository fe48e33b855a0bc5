/*
 * Binds IRaterModel to RaterModel as a cross-context binding, so other contexts can inject the
 * rated flag and store-page opener.
 */
using CalsaLio.Rate.API;
using CalsaLio.Rate.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Rate.ContextBinding
{
	public class BindRaterCommand : HBindCommand 
	{
		public override void Execute()
		{
			injectionBinder.Bind<IRaterModel>().To<RaterModel>()
				.CrossContext();
		}
	}
}
