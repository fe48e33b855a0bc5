using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View
{
	/// <summary>
	/// Plays the SpeedUpWordTimer ad; the letters model skips the wait when it finishes.
	/// </summary>
	public class SpeedItUpButtonMediator : HButtonMediator<SpeedItUpButton>
	{
		[Inject] private IFullscreenAdsModel fullscreenAds;

		protected override void OnClick() => fullscreenAds.TryShowAd(AdPlacement.SpeedUpWordTimer);
	}
}
