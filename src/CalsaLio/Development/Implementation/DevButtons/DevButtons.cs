/*
 * The dev panel view shows and hides itself by toggling its GameObject. It fills text fields for
 * build date, user id and time scale, and builds its action list from pooled DevButton instances.
 * Show raises OnShow after activating, so a listener can rebuild the buttons while the panel is
 * visible.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.DevButtons
{
    public class DevButtons : View, IDevButtons
    {
        [SerializeField]
        private float timeScaleChangeValue = 0.1f;
        
        [SerializeField]
        private Text buildDateField;
        
        [SerializeField]
        private Text uidField;

        [SerializeField]
        private Text timeScaleField;
        
        [SerializeField]
        private DevButtonsPool buttonsPool;

        /// <summary>
        /// The mediator adds a listener to this and to the decrease button when it registers, so
        /// both must be assigned by then.
        /// </summary>
        public Button increaseTimeScaleButton;

        public Button decreaseTimeScaleButton;

        public event UnityAction OnShow = () => { };

        public float TimeScaleChangeValue => timeScaleChangeValue;

        public void Show()
        {
            gameObject.SetActive(true);
            OnShow.Invoke();
        }

        public void SetBuildDate(string text)
        {
            buildDateField.text = text;
        }
        
        public void SetUidField(string text)
        {
            uidField.text = text;
        }

        public void SetTimeScaleText(string text)
        {
            timeScaleField.text = text;
        }

        public void ClearButtons()
        {
            buttonsPool.ReturnAllInstances();
        }

        public void PrepareButton(string title, UnityAction action)
        {
            var instance = buttonsPool.GetInstance();
            instance.Setup(title, action);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// activeSelf reads only this object's own flag, so it stays true even when a parent is
        /// inactive.
        /// </summary>
        public bool IsActive => gameObject.activeSelf;
    }
}
