/*
 * Declares show and hide animations, each returning a float to the caller.
 */
namespace CalsaLio.Windows
{
    public interface IWindowAnimation
    {
        float Show();
        float Hide();
    }
}
