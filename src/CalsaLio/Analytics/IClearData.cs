/*
 * Declares one ClearData operation that takes no arguments and returns nothing.
 */
namespace CalsaLio.Analytics
{
    public interface IClearData
    {
        void ClearData();
    }
}
