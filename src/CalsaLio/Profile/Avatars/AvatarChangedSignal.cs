/*
 * Signal whose int payload is an avatar index. ProfileModel dispatches it whenever Avatar is set.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarChangedSignal : HSignal<int>
    {
    }
}
