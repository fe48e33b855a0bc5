/*
 * Window type with no members, giving the about window its own type.
 */
using CalsaLio.Windows;

namespace CalsaLio.Settings.API
{
	public class AboutWindow : Window
	{
	}
}
