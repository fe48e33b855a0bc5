/*
 * Window type with no members, used as the rate window to create and show.
 */
using CalsaLio.Windows;

namespace CalsaLio.Rate.Implementation
{
	public class RateWindow : Window
	{
	}
}
