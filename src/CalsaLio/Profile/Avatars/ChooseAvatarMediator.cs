/*
 * Connects one choose-avatar button to the profile. It sets the sprite from the button's sibling
 * index and keeps the selection frame in sync with the profile's current avatar. A click stores
 * this index as the profile avatar.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
    public class ChooseAvatarMediator : HButtonMediator<ChooseAvatarButton>
    {
        [Inject] private IProfileModel profile;
        [Inject] private AvatarsFactory avatarsFactory;
        
        public override void OnRegister()
        {
            // Calls the base registration before adding its own listener; OnRemove mirrors this.
            base.OnRegister();
            profile.OnAvatar.AddListener(OnChangeCurrentAvatar);
            ConstructButton();
        }

        private void ConstructButton()
        {
            var sprite = avatarsFactory.GetAvatar(View.AvatarId);
            View.SetSprite(sprite);
            // Applies the current selection immediately, so a newly created button shows the
            // correct frame before any avatar change.
            OnChangeCurrentAvatar(profile.Avatar);
        }

        private void OnChangeCurrentAvatar(int avatarId)
        {
            // Every button listens to the same signal, so a single change turns the frame on for
            // the matching button and off for all the others.
            View.IsCurrent = avatarId == View.AvatarId;
        }

        protected override void OnClick()
        {
            profile.Avatar = View.AvatarId;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            profile.OnAvatar.RemoveListener(OnChangeCurrentAvatar);
        }
    }
}
