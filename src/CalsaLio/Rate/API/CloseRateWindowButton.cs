/*
 * HButton subclass with no members of its own, giving the rate window's close button a distinct
 * type.
 */
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
    public class CloseRateWindowButton : HButton 
    {
    }
}
