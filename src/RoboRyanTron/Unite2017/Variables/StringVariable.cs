/*
 * ScriptableObject asset holding one string, edited in the Inspector as a text area of one to five
 * lines and creatable from the asset menu.
 */
using UnityEngine;

namespace RoboRyanTron.Unite2017.Variables
{
    [CreateAssetMenu(fileName = "StringVariable", menuName = "CalsaLio/Utils/StringVariable")]
    public class StringVariable : ScriptableObject
    {
        [SerializeField, TextArea(1, 5)]
        private string value = string.Empty;

        public string Value
        {
            get => value;
            set => this.value = value;
        }
    }
}
