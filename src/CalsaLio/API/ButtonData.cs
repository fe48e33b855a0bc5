using UnityEngine.Events;

namespace CalsaLio.API
{
	/// <summary>
	/// Holds HDev button info like label, callback.
	/// </summary>
	public class ButtonData
	{
		/// <summary>
		/// Label and callback are fixed at construction, and the private setters keep them
		/// read-only to callers.
		/// </summary>
		public ButtonData(string label, UnityAction callback)
		{
			ButtonLabel = label;
			ButtonClickCallback = callback;
		}
		
		public string ButtonLabel {get; private set; }
		public UnityAction ButtonClickCallback { get; private set; }
	}
}
