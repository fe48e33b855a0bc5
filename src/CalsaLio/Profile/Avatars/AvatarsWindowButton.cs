/*
 * Button type that exists so a mediator can be bound to it; it opens the avatars window.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsWindowButton : HButton
    {
    }
}
