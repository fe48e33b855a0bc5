/*
 * Keeps the letter-quest window in step with the word model. The window is redrawn in full from
 * WordData and the bonus model when the view reports it is shown, and again when a bonus is
 * collected or a new word becomes available. A collected letter redraws only the word cells and
 * the header. State chooses between the letters container and the countdown timer, and the header,
 * the close button and the dispatched signal all follow it, so State must be set before those are
 * refreshed.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.Signals.UI;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.LetterCollection.Implementation.View
{
	public class LettersWindowMediator : HMediator<LettersWindow>
	{
		private const string NEXT_WORD_HEADER = "Next word in";
		private const string COLLECT_TO_UNLOCK = "Collect to unlock";
		private const string WORD_COMPLETE = "Word complete!";

		
		// Injects

		[Inject] private ILetterQuestModel lettersModel;
		[Inject] private ILettersBonusModel lettersBonusModel;
		
		[Inject] private OnLettersBonusCollectedSignal onLetterBonusCollected;
		[Inject] private OnNextWordAvailableSignal onNextWordAvailable;
		[Inject] private OnLettersContainerShowSignal onLettersContainerShow;
		[Inject] private OnLettersTimerShowSignal onLettersTimerShow; 
		[Inject] private OnLetterCollectedSignal onLetterCollected;
		[Inject] private IWindowModel windowModel;


		
		// Accessors
		private IWordData WordData => lettersModel.WordData;
		

		// Methods
		
		public override void OnRegister()
		{
			base.OnRegister();
			View.OnWindowShow += OnWindowShowHandler;
			// Each listener added here is removed in OnRemove, and the two lists must stay paired
			// so a removed mediator gets no further signals.
			onLetterBonusCollected.AddListener(OnLetterBonusCollectedHandler);
			onNextWordAvailable.AddListener(OnNextWordHandler);
			onLetterCollected.AddListener(OnLetterCollectedHandler);
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnWindowShow -= OnWindowShowHandler;
			onLetterBonusCollected.RemoveListener(OnLetterBonusCollectedHandler);
			onNextWordAvailable.RemoveListener(OnNextWordHandler);
			onLetterCollected.RemoveListener(OnLetterCollectedHandler);
		}

		private void OnWindowShowHandler()
		{
			// A disabled quest closes the window through the window model instead of drawing it.
			if (!lettersModel.IsEnabled)
			{
				Hide();
				return;
			}
			View.LettersWidget.ShowWord(WordData.CollectedString, WordData.CurrentWord.Length);
			// An empty current word means the player is waiting for the next one, so the timer is
			// shown.
			View.State = WordData.IsWordActive ? LettersWindowState.LettersContainer : LettersWindowState.Timer;
			
			SetupReward();
			
			if (View.State == LettersWindowState.LettersContainer)
			{
				onLettersContainerShow.Dispatch();
			}
			else
			{
				onLettersTimerShow.Dispatch();
			}
			
			RefreshHeader();
		}

		private void SetupReward()
		{
			// A bonus whose ID matches the currency bonus shows an amount, and any other bonus
			// shows its icon.
			var isReward = lettersBonusModel.GetBonusData().ID.Equals(CalsaLio.Economy.Bonuses.RetentionBonus.Data.SoftCurrencyBonusData.CURRENCY_BONUS_ID);
			if (isReward)
			{
				View.ShowCurrencyReward(lettersBonusModel.GetBonusData().Amount);
			}
			else
			{
				View.ShowItemReward(lettersBonusModel.GetCurrentIcon());
			}
		}

		private void Hide()
		{
			windowModel.Hide(View);
		}

		private void OnLetterBonusCollectedHandler(CalsaLio.Economy.Bonuses.RetentionBonus.Data.IBonusData bonusData)
		{
			// Redraws the whole window rather than patching parts of it.
			OnWindowShowHandler();
		}

		private void OnNextWordHandler()
		{
			OnWindowShowHandler();
		}

		private void OnLetterCollectedHandler(char letter)
		{
			// A single letter changes the word's cells and the claim status, not the state or the
			// reward.
			View.LettersWidget.ShowWord(WordData.CollectedString, WordData.CurrentWord.Length);
			// The header is refreshed because reaching the full word length switches it to the
			// complete text and blocks closing.
			RefreshHeader();
		}
		
		private void RefreshHeader()
		{
			if (View.State == LettersWindowState.Timer)
			{
				View.HeaderText.text = NEXT_WORD_HEADER;
			}

			if (View.State == LettersWindowState.LettersContainer)
			{
				View.HeaderText.text = WordData.IsClaimAvailable ? WORD_COMPLETE : COLLECT_TO_UNLOCK;
			}
			
			// Closing is blocked in both states while a finished word waits to be claimed.
			View.EnableCloseButton(!WordData.IsClaimAvailable);
		}
		
		private void Update()
		{
			if (View.Timer.isActiveAndEnabled && WordData != null)
			{
				// TimeUntil is read as whole seconds, and the fill reaches 1 when TimeUntil is 0.
				View.Timer.SetTime(System.TimeSpan.FromSeconds(WordData.TimeUntil));
				View.FillImage.fillAmount = WordData.LoadingProgress;
			}
		}
	}
}
