/*
 * Sets up the game canvas context: after the base bindings it maps view types to mediators, so
 * magnet and generic buttons get the button sound mediator, vertical position changers get the
 * banner-fitting mediator, and the bottom banner gets its own mediator.
 */
using H.Games.Rollercoaster.Output.Misc;
using H.Games.Rollercoaster.MagneticPowerUp.Scripts.View;
using CalsaLio.Ads.Implementation.Mediators;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Utils.UI;
using UnityEngine;

namespace H.Games.Rollercoaster.MagneticPowerUp.Scripts.Contexts
{
    public class GameCanvasContext : HContext
    {
        public GameCanvasContext(MonoBehaviour view) : base(view) { }

        protected override void mapBindings()
        {
            base.mapBindings();

            mediationBinder.BindView<MagnetButtonView>().To<HButtonSoundMediator>();
            mediationBinder.BindView<HButton>().To<HButtonSoundMediator>();
            mediationBinder.BindView<VerticalPositionChanger>().To<FittingPositionForBannerMediator>();            
            mediationBinder.BindView<BottomBanner>().To<BottomBannerMediator>();
        }
    }
}
