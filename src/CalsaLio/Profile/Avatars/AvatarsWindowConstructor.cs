/*
 * Fills in the avatars window before display by copying the avatar count from AvatarsFactory.
 */
using CalsaLio.Windows.Factory;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsWindowConstructor : IWindowConstructor<AvatarsWindow>
    {
        [Inject] private AvatarsFactory avatarsFactory;
        
        public void Construct(AvatarsWindow window)
        {
            window.AvatarsCount = avatarsFactory.AvatarsCount;
        }
    }
}
