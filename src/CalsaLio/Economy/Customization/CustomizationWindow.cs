using CalsaLio.API;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
	/// <summary>
	/// Window listing the customization items.
	/// </summary>
	public class CustomizationWindow : Window
	{
		[SerializeField] private CustomizationItemButton itemPrefab;
		[SerializeField] private Transform itemsRoot;

		/// <summary>
		/// The template stays inactive, so only set-up copies register with the context.
		/// </summary>
		protected override void Awake()
		{
			itemPrefab.gameObject.SetActive(false);
			base.Awake();
		}

		public void AddItem(CustomizationID id, Sprite icon)
		{
			var item = Instantiate(itemPrefab, itemsRoot);
			item.Setup(id, icon);
			item.gameObject.SetActive(true);
		}
	}
}
