/*
 * Three window fade modes: None, which is zero, Fade and Full.
 */
namespace CalsaLio.Windows
{
    public enum WindowFadeMode
    {
        None, Fade, Full
    }
}
