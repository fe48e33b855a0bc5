using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Content.Continue
{
    /// <summary>
    /// Accepts the continue offer (watches a rewarded ad); its fill shows the time left.
    /// </summary>
    public class ContinueButton : HButton
    {
        [SerializeField] private Image timerFill;

        public void SetTimeLeft(float part) => timerFill.fillAmount = part;
    }
}
