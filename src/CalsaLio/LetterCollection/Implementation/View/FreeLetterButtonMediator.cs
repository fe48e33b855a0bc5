using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View
{
	/// <summary>
	/// Plays the FreeLetter ad; the letters model gives the letter when it finishes.
	/// </summary>
	public class FreeLetterButtonMediator : HButtonMediator<FreeLetterButton>
	{
		[Inject] private IFullscreenAdsModel fullscreenAds;

		protected override void OnClick() => fullscreenAds.TryShowAd(AdPlacement.FreeLetter);
	}
}
