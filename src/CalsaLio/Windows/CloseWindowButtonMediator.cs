using CalsaLio.Strange;

namespace CalsaLio.Windows
{
    /// <summary>
    /// Closes the window the button sits in, which need not be the top one. Bound to any button type.
    /// </summary>
    public class CloseWindowButtonMediator : HButtonMediator<HButton>
    {
        [Inject]
        private IWindowModel windowModel;

        protected override void OnClick()
        {
            windowModel.Hide(GetComponentInParent<Window>());
        }
    }
}
