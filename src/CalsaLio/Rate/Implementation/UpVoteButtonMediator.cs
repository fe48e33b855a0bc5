/*
 * Handles a thumbs-up vote. It marks the app as rated and then opens the store rating page through
 * RaterModel.
 */
using CalsaLio.Config;
using CalsaLio.Rate.API;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Rate.Implementation
{
	public class UpVoteButtonMediator : HButtonMediator<UpVoteButton>
	{
		[Inject]
		private IRaterModel raterModel;

		protected override void OnClick()
		{
			// The flag is set even if no link can be built on this platform.
			raterModel.IsRated = true;
			raterModel.OpenRatingPage();
		}
	}
}
