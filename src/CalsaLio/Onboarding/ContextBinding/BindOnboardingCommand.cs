/*
 * Binds the onboarding model as a cross-context singleton, so every context gets the same
 * instance, along with the two singleton models it injects.
 */
using CalsaLio.Onboarding.API.Models;
using CalsaLio.Onboarding.Implementation.Models;
using CalsaLio.Strange;

namespace CalsaLio.Onboarding.ContextBinding
{
  public class BindOnboardingCommand : HBindCommand
  {
    public override void Execute()
    {
      injectionBinder.Bind<IOnboardingModel>().To<OnboardingModel>().ToSingleton().CrossContext();
      injectionBinder.Bind<UIFeatureEnabledModel>().ToSingleton();
      injectionBinder.Bind<OnboardingRulesModel>().ToSingleton();
    }
  }
}
