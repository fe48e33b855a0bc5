/*
 * Holds the avatar sprites assigned in the inspector and returns one by index, or null when the
 * index is at or past the end.
 */
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
	public class AvatarsFactory : strange.extensions.mediation.impl.View
	{
		[SerializeField] private Sprite[] avatars;

		public int AvatarsCount { 
			get
			{
				return avatars.Length;
			} 
		}

		public Sprite GetAvatar(long avatarId)
		{
			if(avatarId < AvatarsCount)
			{
				return avatars[avatarId];
			}

			return null;
		}
	}
}
