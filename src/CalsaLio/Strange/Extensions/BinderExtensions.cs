using strange.extensions.command.impl;
using strange.extensions.mediation.impl;

namespace CalsaLio.Strange.Extensions
{
	/// <summary>
	/// Lets several modules add to one signal's or view's binding without replacing each other's.
	/// </summary>
	public static class BinderExtensions
	{
		public static CommandBinding TryBind<T>(this CommandBinder binder)
		{
			return binder.GetBinding<T>() ?? binder.Bind<T>();
		}

		public static MediationBinding TryBind<T>(this MediationBinder binder)
		{
			return binder.GetBinding<T>() ?? binder.BindView<T>();
		}
	}
}
