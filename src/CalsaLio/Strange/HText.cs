/*
 * Writes a string to whichever text component the object carries, preferring TextMeshPro over the
 * legacy Unity UI Text. Each component is looked up on first use and cached.
 */
using System;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine.UI;
using View = strange.extensions.mediation.impl.View;

namespace CalsaLio.Strange
{
    public class HText : View
    {
        [Obsolete("Use TMP_Text instead of Unity UI.Text")]
        private Text unityUIText;

        private TMP_Text tmpText;

        [Obsolete("Use TMP_Text instead of Unity UI.Text")]
        private Text UnityUIText
        {
            get
            {
                // A null lookup is not cached, so GetComponent is tried again on each access until
                // a component exists.
                if (unityUIText != null)
                {
                    return unityUIText;
                }

                return unityUIText = GetComponent<Text>();
            }
        }

        private TMP_Text TmpText
        {
            get
            {
                if (tmpText != null)
                {
                    return tmpText;
                }

                return tmpText = GetComponent<TMP_Text>();
            }
        }

        public void SetText(string text)
        {
            // The first two branches use fields already filled, so no lookup is needed. The later
            // ones try TextMeshPro first, then Unity UI Text.
            if (tmpText != null)
            {
                tmpText.text = text;
            }
            else if (unityUIText)
            {
                unityUIText.text = text;
            }
            else if (TmpText != null)
            {
                TmpText.text = text;
            }
            else if (UnityUIText != null)
            {
                UnityUIText.text = text;
            }
            else
            {
                // Reached only when neither text component is found on this object.
                throw new NullReferenceException($"{name} dont have TextMeshPro or UnityUI text component attached.");
            }
        }

    }
}
