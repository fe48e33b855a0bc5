/*
 * Recomputes onboarding visibility by calling the model's Refresh, which requires the model to be
 * initialised first.
 */
using UnityEngine;

namespace CalsaLio.Onboarding.API.Commands
{
	public class RefreshOnboardingStatesCommand : CalsaLio.Strange.HBindCommand
	{
		[Inject] private CalsaLio.Onboarding.API.Models.IOnboardingModel onboardingModel;

		public override void Execute()
		{
			onboardingModel.Refresh();
		}
	}
}
