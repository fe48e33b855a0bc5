/*
 * Declares a profile nickname and avatar number, each settable with its own change signal, plus
 * Init.
 */
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;

namespace CalsaLio.Profile
{
    public interface IProfileModel
    {
        NicknameChangedSignal OnNickname { get; }
        string Nickname { get; set; }
        AvatarChangedSignal OnAvatar { get; }
        int Avatar { get; set; }
        void Init();
    }
}
