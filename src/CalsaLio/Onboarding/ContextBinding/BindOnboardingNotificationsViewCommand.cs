/*
 * Pairs OnboardingNotificationView with OnboardingNotificationMediator so each such view gets that
 * mediator.
 */
using CalsaLio.Onboarding.Implementation.View;
using CalsaLio.Strange;

namespace CalsaLio.Onboarding.ContextBinding
{
	public class BindOnboardingNotificationsViewCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<OnboardingNotificationView>().ToMediator<OnboardingNotificationMediator>();
		}
	}
}
