using System;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Analytics
{
	/// <summary>
	/// Tokens of the analytics services.
	/// </summary>
	[CreateAssetMenu(menuName = "CalsaLio/Analytics/AnalyticsConfig", fileName = nameof(AnalyticsConfig))]
	public class AnalyticsConfig : AbstractConfig
	{
		[SerializeField] private HBIAnalyticsConfig hbi;
		[SerializeField] private AFAnalyticsConfig appsFlyer;

		public HBIAnalyticsConfig HBI => hbi;
		public AFAnalyticsConfig AppsFlyer => appsFlyer;
	}

	/// <summary>
	/// The game's id on the HBI backend.
	/// </summary>
	[Serializable]
	public class HBIAnalyticsConfig
	{
		[SerializeField] private string sku;

		public string Sku => sku;
	}

	[Serializable]
	public class AFAnalyticsConfig
	{
		public string devKey;
	}
}
