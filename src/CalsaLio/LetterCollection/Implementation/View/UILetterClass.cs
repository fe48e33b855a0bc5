/*
 * Shows one letter tile: the character goes into a main and a shadow Text, and the background,
 * letter and shadow colors and a shine overlay are set separately. A placeholder flag decides
 * whether both texts are shown. Enabling it writes a space and hides them, while writing any
 * non-space character clears the flag and shows them again. OnEnable reapplies the flag's
 * visibility whenever the object is activated.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.LetterCollection.Implementation.View
{
    public class UILetterClass : MonoBehaviour
    {
        [SerializeField] protected Image image;
        [SerializeField] protected Text letterText;
        [SerializeField] protected Text letterShadowText;
        [SerializeField] protected Image shining;

        /// <summary>
        /// Kept across disable and enable so OnEnable can hide or show the texts;
        /// EnablePlaceholder(false) alone does not reshow them, that waits for a non-space letter
        /// or OnEnable.
        /// </summary>
        private bool isPlaceholder;

        /// <summary>
        /// Writes the letter into both the main and the shadow text; a real letter also clears
        /// placeholder mode.
        /// </summary>
        public void SetLetter(char letter)
        {
            UpdateText(letterText, letter);
            UpdateText(letterShadowText, letter);
        }

        public void SetBackgroundColor(Color value)
        {
            if (image != null) image.color = value;
        }

        public void SetLetterColor(Color value)
        {
            if (letterText != null) letterText.color = value;
        }

        public void SetLetterShadowColor(Color value)
        {
            if (letterShadowText != null) letterShadowText.color = value;
        }

        /// <summary>
        /// Turning the placeholder on blanks and hides the letter.
        /// </summary>
        public void EnablePlaceholder(bool isEnabled)
        {
            isPlaceholder = isEnabled;
            // SetLetter runs after the flag is set, so its SetActive calls hide both texts; a
            // space does not clear the flag in UpdateText, so this call does not undo itself.
            if (isPlaceholder) SetLetter(' ');
        }

        public void EnableShining(bool isEnabled)
        {
            if (shining != null) shining.gameObject.SetActive(isEnabled);
        }

        protected void OnEnable()
        {
            letterText.gameObject.SetActive(!isPlaceholder);
            letterShadowText.gameObject.SetActive(!isPlaceholder);
        }

        private void UpdateText(Text text, char letter)
        {
            text.text = letter.ToString();
            // Clearing the flag before the SetActive below makes a non-space letter visible; a
            // space leaves the flag as it was, so writing ' ' outside placeholder mode keeps the
            // texts visible.
            if (letter != ' ') EnablePlaceholder(false);
            text.gameObject.SetActive(!isPlaceholder);
        }
    }
}
