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

		/// <summary>
		/// The template stays inactive, so only set-up copies register with the context.
		/// </summary>
		protected override void Awake()
		{
			itemPrefab.gameObject.SetActive(false);
			base.Awake();
		}

		public ChallengeItemButton AddItem()
		{
			var item = Instantiate(itemPrefab, itemsRoot);
			item.gameObject.SetActive(true);
			return item;
		}
	}
}
