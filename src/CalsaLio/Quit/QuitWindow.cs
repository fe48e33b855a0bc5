/*
 * Window subclass with no members of its own, giving the quit window a distinct type.
 */
using CalsaLio.Windows;

namespace CalsaLio.Quit
{
    public class QuitWindow : Window
    {
    }
}
