/*
 * Binds the bottom-bar LettersButton to both LettersButtonMediator and HButtonSoundMediator, so
 * each registered button gets both.
 */
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.LetterCollection.ContextBinding
{
	/// <summary>
	/// Binds the gameplay UI's letters button.
	/// </summary>
	public class BindLettersUICommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<LettersButton>().ToMediator<LettersButtonMediator>().ToMediator<HButtonSoundMediator>();
		}
	}
}
