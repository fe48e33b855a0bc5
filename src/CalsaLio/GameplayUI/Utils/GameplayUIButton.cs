/*
 * Base for gameplay buttons that appear and disappear instantly. Both calls report a duration of
 * 0. A serialized flag decides whether hiding deactivates the button itself or its parent anchor.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.Utils
{
    public abstract class GameplayUIButton : HButton
    {
        [SerializeField] private bool hideParent = false;
        private bool isButtonActive = true;

        public bool IsButtonActive
        {
            get => isButtonActive;
            set
            {
                isButtonActive = value;
                // Setting the flag to false hides the button at once. Setting it to true does not
                // show it.
                if (!isButtonActive)
                    Hide(0, false);
            }
        }

        public override float Show(float delay = 0, bool shouldAnimate = true)
        {
            // The button object is activated even when the parent is the anchor, so a button
            // deactivated directly still reappears.
            gameObject.SetActive(true);
            SetAnchorActive(true);
            
            OnShowCompletedHandler();
            return 0;
        }

        public override float Hide(float delay = 0, bool shouldAnimate = true)
        {
            // When hideParent is set, only the parent is deactivated, and the button's own active
            // flag stays as it was.
            SetAnchorActive(false);
            
            OnHideCompleteHandler();
            return 0;
        }

        public void SetAnchorActive(bool isActive)
        {
            if (hideParent)
            {
                // This requires the button to have a parent whenever hideParent is set.
                GameObject parentGO = transform.parent.gameObject;
                parentGO.SetActive(isActive);
            }
            else
            {
                gameObject.SetActive(isActive);
            }
        }
    }
}
