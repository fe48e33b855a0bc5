/*
 * Registers the letters window with its mediator, and each of its three button types with two
 * mediators: its own handler and HButtonSoundMediator.
 */
using CalsaLio.LetterCollection.API.View;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.LetterCollection.ContextBinding
{
	/// <summary>
	/// Binds the letters window and its buttons, each button with the click sound.
	/// </summary>
	public class BindLettersWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			// The window itself gets only its own mediator; HButtonSoundMediator goes on the three
			// button types alone.
			mediationBinder.BindView<LettersWindow>().ToMediator<LettersWindowMediator>();
			mediationBinder.BindView<ClaimWordButton>().ToMediator<ClaimWordButtonMediator>().ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<FreeLetterButton>().ToMediator<FreeLetterButtonMediator>().ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<SpeedItUpButton>().ToMediator<SpeedItUpButtonMediator>().ToMediator<HButtonSoundMediator>();
		}
	}
}
