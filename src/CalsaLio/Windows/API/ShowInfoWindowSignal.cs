using CalsaLio.Strange;

namespace CalsaLio.Windows.API
{
    /// <summary>
    /// Shows an InfoWindow with the given title, text and buttons.
    /// </summary>
    public class ShowInfoWindowSignal : HSignal<InfoWindowData>
    {
    }
}
