using System;
using strange.extensions.context.impl;

namespace CalsaLio.Strange
{
	/// <summary>
	/// Holds a T: makes it on Awake and maps its bindings on Start.
	/// </summary>
	public class HContextView<T> : ContextView where T : HContext
	{
		private void Awake()
		{
			context = (T)Activator.CreateInstance(typeof(T), new object[] { this });
		}

		private void Start()
		{
			context.Start();
		}
	}
}
