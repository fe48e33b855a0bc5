using System;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.LetterCollection.API.View
{
	/// <summary>
	/// Countdown label of the letters window (hh:mm:ss).
	/// </summary>
	public class LettersTimer : MonoBehaviour
	{
		[SerializeField] private Text timeText;

		public void SetTime(TimeSpan time)
		{
			timeText.text = time.ToString(@"hh\:mm\:ss");
		}
	}
}
