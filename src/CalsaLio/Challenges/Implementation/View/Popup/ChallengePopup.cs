using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
	/// <summary>
	/// Challenge popup: one window with a screen per state (start, fail, pause, complete).
	/// </summary>
	public class ChallengePopup : Window
	{
		[SerializeField] private GameObject startScreen;
		[SerializeField] private GameObject failScreen;
		[SerializeField] private GameObject pauseScreen;
		[SerializeField] private GameObject completeScreen;
		[SerializeField] private Text descriptionText;

		public ChallengePopupState ActiveState { get; private set; }
		public string ChallengeId { get; private set; }

		/// <summary>
		/// Shows the screen of the state.
		/// </summary>
		public void Setup(ChallengePopupState state, string challengeId, string description)
		{
			ActiveState = state;
			ChallengeId = challengeId;
			descriptionText.text = description;
			startScreen.SetActive(state == ChallengePopupState.Start);
			failScreen.SetActive(state == ChallengePopupState.Fail);
			pauseScreen.SetActive(state == ChallengePopupState.Pause);
			completeScreen.SetActive(state == ChallengePopupState.Complete);
		}
	}
}
