using System.Collections.Generic;
using CalsaLio.LetterCollection.Implementation.View;
using UnityEngine;

namespace CalsaLio.LetterCollection.API.View
{
	/// <summary>
	/// Row of letter cells: the collected letters, then placeholders up to the word's length.
	/// </summary>
	public class LettersWidget : MonoBehaviour
	{
		[SerializeField] private UILetterClass letterPrefab;

		private readonly List<UILetterClass> letters = new List<UILetterClass>();

		public void ShowWord(string collected, int length)
		{
			while (letters.Count < length)
				letters.Add(Instantiate(letterPrefab, transform));
			for (int i = 0; i < letters.Count; i++)
			{
				letters[i].gameObject.SetActive(i < length);
				if (i < collected.Length)
					letters[i].SetLetter(collected[i]);
				else
					letters[i].EnablePlaceholder(true);
			}
		}
	}
}
