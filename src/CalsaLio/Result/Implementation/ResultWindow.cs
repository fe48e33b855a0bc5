/*
 * Result window view. It shows the current and best score, and either the collected currency with
 * a "COLLECT" label or no currency with an "OK" label.
 */
using CalsaLio.Windows;
using TMPro;
using UnityEngine;

namespace CalsaLio.Result.Implementation
{
	public class ResultWindow : Window
	{
		[SerializeField]
		private TMP_Text currentScore;
		[SerializeField]
		private TMP_Text bestScore;
		[SerializeField]
		private TMP_Text collectedCurrency;
		[SerializeField]
		private TMP_Text collectButtonText;
		[SerializeField]
		private GameObject currencyParent;

		public void SetupScore(int current, int best)
		{
			currentScore.text = current.ToString();
			// Example: a best score of 42 displays "Best 42".
			bestScore.text = "Best " + best;
		}

		public void SetupCollectedCurrency(int amount)
		{
			// The currency group is re-enabled here because HideCurrency may have turned it off.
			currencyParent.SetActive(true);
			collectedCurrency.text = amount.ToString();
			collectButtonText.text = "COLLECT";
		}

		public void HideCurrency()
		{
			currencyParent.SetActive(false);
			collectButtonText.text = "OK";
		}
	}
}
