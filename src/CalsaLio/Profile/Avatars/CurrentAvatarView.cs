/*
 * Image that shows the player's avatar. The Image component is looked up lazily on first use and
 * then cached.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Profile.Avatars
{
	[RequireComponent(typeof(Image))]
	public class CurrentAvatarView : strange.extensions.mediation.impl.View
	{
		private Image _image;

		private Image Image {
			get {
				if(_image == null)
				{
					_image = GetComponent<Image>();
				}
				return _image;
			}
		}

		public void SetSprite(Sprite sprite)
		{
			Image.sprite = sprite;
		}
	}
}
