/*
 * Shows an invitation for one power-up, with an arrow carrying a randomly picked label, and
 * withdraws it when the power-up is used or stops being available. The subclass supplies the
 * controller, cached in Awake before the base runs so OnEnable can subscribe. Once shown,
 * activation or a move to Locked or ReachedLimit plays the normal hide, Disabled hides at once,
 * and Active is ignored. While shown, Update keeps each view level with the align target.
 */
using DG.Tweening;
using H.Games.Rollercoaster.Common.View;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Output.Challenges;
using UnityEngine;
using Random = UnityEngine.Random;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    public abstract class PowerUpInvitationMediator<TPowerUpControllerData> : AnimatorInvitationMediator where TPowerUpControllerData : PowerUpControllerData
    {
        [SerializeField] private InvitationArrowConfig arrowConfig;
        [SerializeField] private Transform verticalAlignTarget;
        [SerializeField] private InvitationArrow arrow;

        private IPowerUpController<TPowerUpControllerData> powerUpController;
        /// <summary>
        /// Set to true by ShowViews; it gates the hide handlers and the per-frame alignment.
        /// </summary>
        private bool shown;

        protected abstract IPowerUpController<TPowerUpControllerData> GetPowerUpController();

        protected override void Awake()
        {
            powerUpController = GetPowerUpController();
            base.Awake();
        }

        protected override void OnEnable()
        {
            powerUpController.OnActivated += HandlePowerUpActivated;
            powerUpController.OnStateChanged += HandlePowerUpStateChanged;
            base.OnEnable();
        }

        protected override void OnDisable()
        {
            if (gameContext != null)
            {
                powerUpController.OnActivated -= HandlePowerUpActivated;
                powerUpController.OnStateChanged -= HandlePowerUpStateChanged;
            }

            base.OnDisable();
        }

        private void HandlePowerUpActivated()
        {
            if (shown)
            {
                HideViews();
            }
        }

        private void HandlePowerUpStateChanged(PowerUpControllerStateEnum state)
        {
            if (!shown || state == PowerUpControllerStateEnum.Active) return;

            switch (state)
            {
                case PowerUpControllerStateEnum.Disabled:
                    HideViewsImmediately();
                    break;
                case PowerUpControllerStateEnum.Locked:
                case PowerUpControllerStateEnum.ReachedLimit:
                    HideViews();
                    break;
            }
        }

        protected override void ShowViews()
        {
            shown = true;
            // Integer Random.Range excludes its upper bound, so the index runs from 0 to the last
            // text.
            arrow.SetLabel(arrowConfig.ArrowTexts[Random.Range(0, arrowConfig.ArrowTexts.Length)]);
            base.ShowViews();
        }

        private void Update()
        {
            if (shown)
            {
                foreach (AnimatorView view in invitationViews)
                {
                    // Only Y follows the target and X is kept; assigning a Vector2 sets Z to 0.
                    view.transform.position = new Vector2(view.transform.position.x, verticalAlignTarget.position.y);
                }
            }
        }
    }
}
