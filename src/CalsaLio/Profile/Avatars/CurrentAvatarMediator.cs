/*
 * Keeps the current-avatar image in step with the profile. It applies the sprite on registration
 * and again each time the avatar signal fires.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Profile.Avatars
{
	public class CurrentAvatarMediator : HMediator<CurrentAvatarView>
	{
		[Inject] private IProfileModel profile;
		[Inject] private AvatarsFactory avatarsFactory;

		public override void OnRegister()
		{
			profile.OnAvatar.AddListener(ChangeAvatarSprite);
			ChangeAvatarSprite(profile.Avatar);
		}

		private void ChangeAvatarSprite(int avatarID)
		{
			// An index at or beyond the sprite count yields null, which leaves the image without a
			// sprite.
			Sprite sprite = avatarsFactory.GetAvatar(avatarID);

			View.SetSprite(sprite);
		}

		public override void OnRemove()
		{
			profile.OnAvatar.RemoveListener(ChangeAvatarSprite);
		}
	}
}
