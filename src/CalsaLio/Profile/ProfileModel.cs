/*
 * Stores the player's nickname and avatar index in HPlayerPrefs and dispatches a change signal on
 * every assignment. Init runs once at startup and fills in only the values that have no stored
 * key. The nickname comes from NicknamesConfig and the avatar is picked at random from
 * AvatarsFactory. Nickname assignments are trimmed first, and a blank value keeps the stored
 * nickname instead of erasing it.
 */
using CalsaLio.Config;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Profile
{
	[UsedImplicitly]
	public class ProfileModel : IProfileModel
	{
		private const string NICKNAME_KEY = "CalsaLio.Profile.Nickname";
		private const string AVATAR_KEY = "CalsaLio.Profile.Avatar";

		[Inject] private IConfigService config;
		[Inject] private AvatarsFactory avatarsFactory;
		
		[Inject] public NicknameChangedSignal OnNickname { get; private set; }
		[Inject] public AvatarChangedSignal OnAvatar { get; private set; }

		public string Nickname
		{
			get
			{
				return HPlayerPrefs.GetString(NICKNAME_KEY, string.Empty);
			}
			set
			{
				string validatedNickname = GetValidatedNickname(value);

				HPlayerPrefs.SetString(NICKNAME_KEY, validatedNickname);
				// Dispatches even when the validated value equals the stored one, so listeners can
				// rely on receiving the final text.
				OnNickname.Dispatch(validatedNickname);
			}
		}

		public int Avatar
		{
			get
			{
				return HPlayerPrefs.GetInt(AVATAR_KEY, 0);
			}
			set
			{
				HPlayerPrefs.SetInt(AVATAR_KEY, value);
				// The avatar value is stored and dispatched without a range check; display code
				// receives null for an index at or beyond the sprite count.
				OnAvatar.Dispatch(value);
			}
		}

		public void Init()
		{
			Debug.Log("[Profile] Initializing...");
			if(!HPlayerPrefs.HasKey(NICKNAME_KEY))
			{
				// Goes through the setter, so the generated name is trimmed. If the name is empty,
				// it falls back to the getter's default of an empty string.
				Nickname = config.GetConfig<NicknamesConfig>().GetRandomNickname();
			}
			if(!HPlayerPrefs.HasKey(AVATAR_KEY))
			{
				// The upper bound is exclusive, so with 6 sprites the index is 0 to 5.
				Avatar = Random.Range(0, avatarsFactory.AvatarsCount);
			}
		}

		private string GetValidatedNickname(string value)
		{
			string nickname = value.Trim();
			// A blank input such as "   " returns the current stored nickname.
			return string.IsNullOrEmpty(nickname) ? Nickname : nickname;
		}
	}
}
