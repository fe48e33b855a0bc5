/*
 * Each click creates and shows a new TermsAndConditionsWindow from the window factory; this button
 * opens no other window.
 */
using CalsaLio.GDPR.API;
using CalsaLio.Settings.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Settings.Implementation
{
	/// <summary>
	/// Opens the terms and conditions window.
	/// </summary>
	public class PrivacyPolicyButtonMediator : HButtonMediator<PrivacyPolicyButton>
	{
		[Inject] private WindowFactory windowFactory;

		protected override void OnClick() => windowFactory.CreateWindow<TermsAndConditionsWindow>().Show();
	}
}
