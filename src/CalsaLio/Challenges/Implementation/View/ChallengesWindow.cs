using System.Collections.Generic;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Challenges.Implementation.View
{
	/// <summary>
	/// Window listing the challenges, one item per challenge.
	/// </summary>
	public class ChallengesWindow : Window
	{
		[SerializeField] private ChallengeItemButton itemPrefab;
		[SerializeField] private Transform itemsRoot;

		public readonly List<ChallengeItemButton> Items = new List<ChallengeItemButton>();

		public ChallengeItemButton AddItem()
		{
			var item = Instantiate(itemPrefab, itemsRoot);
			item.gameObject.SetActive(true);
			Items.Add(item);
			return item;
		}
	}
}
