/*
 * A clickable Strange view that only reports taps: each pointer click raises OnClick. Its mediator
 * reads the click count and time window exposed here to decide when to open the dev panel.
 */
using System;
using CalsaLio.Development.Implementation.DevButtons;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace CalsaLio.Development.Implementation.Activator
{
    public class DevPanelActivator : View, IPointerClickHandler
    {
        [SerializeField]
        private int clicksCount = 5;

        [SerializeField]
        private float clicksDelays = 2;

        /// <summary>
        /// Starts with an empty handler so Invoke never hits a null delegate when nothing has
        /// subscribed.
        /// </summary>
        public event UnityAction OnClick = () => { };

        public int ClicksCount => clicksCount;
        public float ClicksDelays => clicksDelays;

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            OnClick.Invoke();
        }
    }
}
