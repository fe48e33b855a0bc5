/*
 * Runs the onboarding model's Init, which must happen before any Refresh.
 */
using UnityEngine;

namespace CalsaLio.Onboarding.API.Commands
{
	public class InitOnboardingModelCommand : CalsaLio.Strange.HCommand
	{
		[Inject] private CalsaLio.Onboarding.API.Models.IOnboardingModel onboardingModel;


		public override void Execute()
		{
			onboardingModel.Init();
		}
	}
}
