/*
 * Each click of the letters button first dispatches its click signal, then has the window factory
 * create a new letters window and show it.
 */
using CalsaLio.LetterCollection.API.Signals.UI;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.LetterCollection.Implementation.View
{
	/// <summary>
	/// Opens a new letters window on each click.
	/// </summary>
	public class LettersButtonMediator : HButtonMediator<LettersButton>
	{
		[Inject] private WindowFactory windowFactory;
		[Inject] private OnLettersButtonClickSignal onLettersButtonClick;

		protected override void OnClick()
		{
			onLettersButtonClick.Dispatch();
			windowFactory.CreateWindow<LettersWindow>().Show();
		}
	}
}
