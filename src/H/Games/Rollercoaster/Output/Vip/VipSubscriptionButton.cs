/*
 * Shows the VIP subscription button in one of four states. The mediator sets the state, and each
 * state maps to a visibility/interactable/used entry in the config. Exactly one of the three child
 * parts (active, used, locked) is visible at a time. Init must be called once before SetState so
 * that the first appearance is applied.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Rollercoaster.Output.Vip
{
    public class VipSubscriptionButton : HButton
    {
        [SerializeField]
        private VipSubscriptionButtonConfig config;

        [SerializeField]
        private GameObject activePart;

        [SerializeField]
        private GameObject usedPart;

        [SerializeField]
        private GameObject lockedPart;

        private VipSubscriptionButtonStateEnum state;

        /// <summary>
        /// The setter refreshes the visuals only when the value actually changes. That makes the
        /// mediator's per-frame SetState calls cheap when nothing has changed.
        /// </summary>
        private VipSubscriptionButtonStateEnum State
        {
            get { return state; }
            set
            {
                if (state != value)
                {
                    state = value;
                    UpdateAppearance();
                }
            }
        }

        /// <summary>
        /// The extra UpdateAppearance call is needed because the setter skips unchanged values. If
        /// newState equals the field's default value, the setter alone would never draw the button.
        /// </summary>
        public void Init(VipSubscriptionButtonStateEnum newState)
        {
            State = newState;
            UpdateAppearance();
        }

        public void SetState(VipSubscriptionButtonStateEnum newState)
        {
            State = newState;
        }

        /// <summary>
        /// A state outside these four cases matches no branch and leaves the current appearance
        /// untouched.
        /// </summary>
        private void UpdateAppearance()
        {
            switch (State)
            {
                case VipSubscriptionButtonStateEnum.Disabled:
                    UpdateAppearance(config.Disabled);
                    break;
                case VipSubscriptionButtonStateEnum.Locked:
                    UpdateAppearance(config.Locked);
                    break;
                case VipSubscriptionButtonStateEnum.Used:
                    UpdateAppearance(config.Used);
                    break;
                case VipSubscriptionButtonStateEnum.Active:
                    UpdateAppearance(config.Active);
                    break;
            }
        }

        /// <summary>
        /// Active controls whether the button object is visible at all. Interactable wins over
        /// Used: an interactable entry always shows the active part. Used is read only for
        /// non-interactable entries, where true shows the used part and false shows the locked
        /// part.
        /// </summary>
        private void UpdateAppearance(VipSubscriptionButtonStateData data)
        {
            MyButton.gameObject.SetActive(data.Active);

            if (data.Interactable)
            {
                EnableButton();
                activePart.SetActive(true);
                usedPart.SetActive(false);
                lockedPart.SetActive(false);
            }
            else
            {
                DisableButton();

                if (data.Used)
                {
                    activePart.SetActive(false);
                    usedPart.SetActive(true);
                    lockedPart.SetActive(false);
                }
                else
                {
                    activePart.SetActive(false);
                    usedPart.SetActive(false);
                    lockedPart.SetActive(true);
                }
            }
        }
    }
}
