using CalsaLio.Strange;

namespace CalsaLio.Windows
{
    /// <summary>
    /// A button that closes the window it sits in.
    /// </summary>
    public class CloseWindowButton : HButton
    {
    }
}
