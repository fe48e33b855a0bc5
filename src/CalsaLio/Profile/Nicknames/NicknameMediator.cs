/*
 * Two-way binding between the nickname input field and the profile. Profile changes are written
 * into the field, and finished edits are written back to the profile.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Nicknames
{
    public class NicknameMediator : HMediator<NicknameView>
    {
        [Inject] private IProfileModel profile;

        public override void OnRegister()
        {
            SetNickname(profile.Nickname);
            profile.OnNickname.AddListener(SetNickname);
            View.OnInput += OnInput;
        }

        private void SetNickname(string nickname)
        {
            View.Nickname = nickname;
        }

        private void OnInput(string nickname)
        {
            // The profile trims the value and keeps the previous nickname when the input is blank.
            profile.Nickname = nickname;
            // If validation changed the text, the field is reset to the stored value. For example,
            // "  Fox " becomes "Fox", and an empty entry reverts to the old name.
            if (!nickname.Equals(profile.Nickname))
            {
                View.Nickname = profile.Nickname;
            }
        }

        public override void OnRemove()
        {
            profile.OnNickname.RemoveListener(SetNickname);
            View.OnInput -= OnInput;
        }
    }
}
