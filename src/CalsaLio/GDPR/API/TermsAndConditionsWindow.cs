using CalsaLio.Windows;

namespace CalsaLio.GDPR.API
{
	/// <summary>
	/// Marker type for the terms and conditions window.
	/// </summary>
	public class TermsAndConditionsWindow : Window
	{
	}
}
