/*
 * Window constructor that leaves the window as is; WindowFactory's default.
 */
namespace CalsaLio.Windows.Factory
{
    public class NullWindowConstructor<T> : IWindowConstructor<T> where T : Window
    {
        public void Construct(T window)
        {
        }
    }
}
