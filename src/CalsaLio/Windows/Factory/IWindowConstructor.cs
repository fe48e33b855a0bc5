/*
 * The in modifier makes it contravariant, so a constructor for Window can stand in for one for any
 * derived window type.
 */
namespace CalsaLio.Windows.Factory
{
    public interface IWindowConstructor<in T> where T : Window
    {
        void Construct(T window);
    }
}
