/*
 * Window animation that changes nothing and reports zero duration.
 */
namespace CalsaLio.Windows
{
    public class EmptyWindowAnimation : IWindowAnimation
    {
        public float Show() => 0;
        public float Hide() => 0;
    }
}
