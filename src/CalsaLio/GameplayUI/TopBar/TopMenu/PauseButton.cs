/*
 * A gameplay button that records whether it was last shown or hidden, so the pause mediator can
 * read that state.
 */
using CalsaLio.GameplayUI.Utils;

namespace CalsaLio.GameplayUI.TopBar.TopMenu
{
    public class PauseButton : GameplayUIButton
    {
        /// <summary>
        /// Set by Show and cleared by Hide, so it tracks the last visibility call rather than the
        /// object's active state.
        /// </summary>
        public bool IsVisible { get; private set; }

        public override float Show(float delay = 0, bool shouldAnimate = true)
        {
            IsVisible = true;
            return base.Show(delay, shouldAnimate: true);
        }

        public override float Hide(float delay = 0, bool shouldAnimate = true)
        {
            IsVisible = false;
            return base.Hide(delay, shouldAnimate);
        }
    }
}
