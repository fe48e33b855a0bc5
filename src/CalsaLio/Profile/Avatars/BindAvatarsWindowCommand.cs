/*
 * Registers the mediators for the profile UI views. Each view type is bound to its mediator. The
 * two button types are also bound to HButtonSoundMediator, so a button view gets both its
 * behaviour mediator and the sound mediator.
 */
using CalsaLio.Profile.Nicknames;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Profile.Avatars
{
    public class BindAvatarsWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<CurrentAvatarView>()
                .ToMediator<CurrentAvatarMediator>();
        
            mediationBinder.BindView<ChooseAvatarButton>()
                .ToMediator<ChooseAvatarMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<AvatarsWindowButton>()
                .ToMediator<AvatarsWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<NicknameView>()
                .ToMediator<NicknameMediator>();
        }
    }
}
