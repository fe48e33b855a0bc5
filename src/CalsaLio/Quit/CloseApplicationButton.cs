/*
 * Button subclass with no members, used as the view that CloseApplicationButtonMediator binds to.
 */
using CalsaLio.Strange;

namespace CalsaLio.Quit
{
    public class CloseApplicationButton : HButton
    {
    }
}
