/*
 * Flips the top bar's active state each time the toggle signal fires. Two dispatches therefore
 * restore the original state.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar
{
    public class TopBarMediator : HMediator<TopBarView>
    {
        [Inject] private ToggleTopBarVisibilitySignal toggleTopBarVisibilitySignal;

        public override void OnRegister()
        {
            base.OnRegister();

            toggleTopBarVisibilitySignal.AddListener(ToggleViewVisibility);
        }

        private void ToggleViewVisibility() => View.ToggleActive();

        public override void OnRemove()
        {
            base.OnRemove();

            toggleTopBarVisibilitySignal.RemoveListener(ToggleViewVisibility);
        }
    }
}
