/*
 * Stores whether the player has rated the app and opens the store rating page. IsRated is kept in
 * a BoolPP under a fixed key, so it persists between sessions. OpenRatingPage builds a
 * platform-specific link and opens it, or logs an error when no link exists.
 */
using System;
using CalsaLio.Config;
using CalsaLio.Rate.API;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Rate.Implementation
{
	[UsedImplicitly]
	public class RaterModel : IRaterModel
	{
		private const string ANDROID_LINK_TEMPLATE = "https://play.google.com/store/apps/details?id={0}";
		private const string IOS_LINK_TEMPLATE = "https://itunes.apple.com/us/app/id{0}";
		
		[Inject]
		private IConfigService configService;

		/// <summary>
		/// Defaults to false, so a fresh install counts as not rated.
		/// </summary>
		private readonly BoolPP isRated = new BoolPP("CalsaLio.GameplayUI.Rater.isRated", false);

		public bool IsRated
		{
			get => isRated.Value;
			set => isRated.Value = value;
		}

		public void OpenRatingPage()
		{
			string link = BuildLink();
			// Empty is the normal result on platforms other than Android and iPhone.
			if (String.IsNullOrEmpty(link))
			{
				Debug.LogErrorFormat("[RaterModel] Link is null or empty! Please check Templates or AppIndentificationConfig");
				return;
			}
			
			Application.OpenURL(link);
		}

		/// <summary>
		/// Android formats the link with Application.identifier. iPhone uses IOSAppId from
		/// AppIdentificationConfig. Any other platform returns String.Empty.
		/// </summary>
		private string BuildLink()
		{
			if (ApplicationUtil.Platform == RuntimePlatform.Android)
			{
				return String.Format(ANDROID_LINK_TEMPLATE, Application.identifier);
			}

			if (ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer)
			{
				return String.Format(IOS_LINK_TEMPLATE, configService.GetConfig<AppIdentificationConfig>().IOSAppId);
			}

			return String.Empty;
		}
	}
}
