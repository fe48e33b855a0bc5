/*
 * Simple message window with a title, a text and a row of buttons, instantiated from a prefab into
 * a panel. One overload adds a single button with no click action, labelled "Ok" unless told
 * otherwise. The other overload adds one button per data entry, each with its own label and
 * callback. Buttons are never cleared, so a second call adds to the buttons already there.
 */
using System.Collections.Generic;
using CalsaLio.Utils.Extensions;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CalsaLio.Windows.API;
using CalsaLio.Windows.Data;

namespace CalsaLio.Windows.Windows
{
    public class InfoWindow : Window
    {
        [SerializeField] private InfoButton buttonPrefab;
        [SerializeField] private RectTransform buttonsPanel;
        [SerializeField] private TMP_Text titleText;
        [SerializeField] private TMP_Text messageText;

        private List<InfoButton> buttons = new List<InfoButton>();

        public void InitWindow(string title, string text, string buttonText = "Ok")
        {
            titleText.text = title;
            messageText.text = text;
			
            var button = CreateButton(buttonText);
            
            buttons.Add(button);
        }
        
        public void InitWindow(InfoWindowData windowData)
        {
            titleText.text = windowData.Title;
            messageText.text = windowData.Description;

            foreach (var buttonData in windowData.ButtonsData)
            {
                var button = CreateButton(buttonData.ButtonLabel, buttonData.ButtonClickCallback);
                
                buttons.Add(button);
            }
        }

        private InfoButton CreateButton(string text, UnityAction action = null)
        {
            var button = Instantiate(buttonPrefab, buttonsPanel);
            button.SetupButton(text, action);

            return button;
        }
    }
}
