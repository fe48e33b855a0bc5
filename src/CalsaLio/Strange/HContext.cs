using System;
using System.Collections.Generic;
using strange.extensions.context.impl;
using UnityEngine;

namespace CalsaLio.Strange
{
	/// <summary>
	/// Base of the project's contexts. Made by its view's Awake, so others find it with GetContext from
	/// their Awake; mapped at the view's Start: mapBindings, then the commands of its own
	/// HMapContextBindingsSignal, then its waiting views are mediated, then HPostContextBindingsSignal.
	/// </summary>
	public class HContext : Context
	{
		private static readonly Dictionary<Type, HContext> contexts = new Dictionary<Type, HContext>();

		private readonly MonoBehaviour view;

		public HContext(MonoBehaviour view)
		{
			this.view = view;
			contexts[GetType()] = this;
		}

		/// <summary>
		/// The latest context of that exact type whose view still exists, else null.
		/// </summary>
		public static T GetContext<T>() where T : HContext
		{
			return contexts.TryGetValue(typeof(T), out HContext context) && context.view ? (T)context : null;
		}

		/// <summary>
		/// The two signals are bound here, not in mapBindings, so each context has its own pair even when
		/// a subclass does not call base.mapBindings().
		/// </summary>
		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			injectionBinder.Bind<HMapContextBindingsSignal>().ToSingleton();
			injectionBinder.Bind<HPostContextBindingsSignal>().ToSingleton();
		}

		protected override void postBindings()
		{
			injectionBinder.GetInstance<HMapContextBindingsSignal>().Dispatch();
			base.postBindings();
		}

		protected override void launch()
		{
			injectionBinder.GetInstance<HPostContextBindingsSignal>().Dispatch();
		}
	}
}
