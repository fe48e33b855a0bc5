using strange.extensions.mediation.impl;

namespace CalsaLio.Strange
{
	/// <summary>
	/// Base of the project's mediators, added beside their view by the context.
	/// </summary>
	public abstract class HMediator<T> : Mediator where T : View
	{
		private T view;

		/// <summary>
		/// Taken from the same object, so it is there already in Awake and when the mediator is bound to
		/// a subclass of T.
		/// </summary>
		protected T View => view != null ? view : view = GetComponent<T>();
	}
}
