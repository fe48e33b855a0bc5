// The player's input, Unity's part with the touch screen and the EventSystem: one action a line, each logged.
//   tap             - a touch of the screen (down for one frame)
//   hold SECONDS    - the screen held down for that long
//   wait SECONDS    - no touch for that long
//   click NAME      - a tap on the active object of that name, or whose label (a Text or TMP_Text on it or under it)
//                     shows NAME, as the EventSystem sends it: to its Button, its Toggle and its pointer-click handlers
//   click NAME#N    - the same on the Nth such object, in the order the scenes hold them (the clones of one template)
//   type NAME TEXT  - TEXT (possibly nothing) into the input field of the active object NAME, then the keyboard's Done
// While the window fade blocks input, what lies under it is covered: only the top window and the fade take taps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CalsaLio.Windows;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Start
{
    public static class Actions
    {
        /// <summary>
        /// Plays each line of the reader as an action, frame by frame, until the reader ends or the app quits.
        /// </summary>
        public static void Play(TextReader reader)
        {
            for (string line = reader.ReadLine(); line != null && !Application.QuitCalled; line = reader.ReadLine())
            {
                string[] words = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                {
                    Debug.Log("[Input] " + Act(words[0], words.Length > 1 ? words[1].Trim() : ""));
                }
            }
        }

        /// <summary>
        /// Does the action and tells what it did.
        /// </summary>
        private static string Act(string action, string argument)
        {
            float seconds = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0f;
            switch (action)
            {
                case "tap":
                    Input.SetMouseButton(0, true);
                    Engine.Step();
                    Input.SetMouseButton(0, false);
                    Engine.Step();
                    return "tapped";
                case "hold":
                    Input.SetMouseButton(0, true);
                    Engine.Run(seconds);
                    Input.SetMouseButton(0, false);
                    return "held for " + seconds.ToString(CultureInfo.InvariantCulture) + " s";
                case "wait":
                    Engine.Run(seconds);
                    return "waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s";
                case "click":
                    GameObject tapped = Find(argument, g => Taps(g).Any(), "button, toggle or click handler", out string answer);
                    if (tapped == null)
                    {
                        return answer;
                    }

                    foreach (Component taker in Taps(tapped))
                    {
                        (taker as Button)?.Click();
                        (taker as Toggle)?.Click();
                        (taker as IPointerClickHandler)?.OnPointerClick(new PointerEventData());
                    }

                    Engine.Step();
                    return "clicked " + argument;
                case "type":
                    string[] nameAndText = argument.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
                    string fieldName = nameAndText.FirstOrDefault() ?? "";
                    GameObject typed = Find(fieldName, g => g.GetComponent<TMP_InputField>()?.IsActive() == true, "input field", out answer);
                    if (typed == null)
                    {
                        return answer;
                    }

                    TMP_InputField field = typed.GetComponent<TMP_InputField>();
                    string text = nameAndText.Length > 1 ? nameAndText[1] : "";
                    field.text = text;
                    field.onEndEdit.Invoke(text);
                    Engine.Step();
                    return "typed \"" + text + "\" into " + fieldName;
                default:
                    return "unknown action: " + action + " (tap, hold SECONDS, wait SECONDS, click NAME[#N], type NAME TEXT)";
            }
        }

        /// <summary>
        /// The active object that the argument names (NAME, or NAME#N for the Nth) and that takes the action: the
        /// object of that name, or the nearest one on or above a label showing it, in the order the scenes hold them,
        /// counting those that the window fade leaves uncovered. Null, with the answer, if there is none or all are covered.
        /// </summary>
        private static GameObject Find(string argument, Func<GameObject, bool> takes, string what, out string answer)
        {
            int hash = argument.LastIndexOf('#');
            int number = 1;
            bool numbered = hash > 0 && int.TryParse(argument.Substring(hash + 1), NumberStyles.None, CultureInfo.InvariantCulture, out number) && number > 0;
            string name = numbered ? argument.Substring(0, hash) : argument;
            GameObject[] found = Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)
                .SelectMany(root => root.GetComponentsInChildren<Transform>()).Select(t => t.gameObject)
                .Where(g => takes(g) && (g.name == name || g.GetComponentsInChildren<Graphic>().Any(label => Shows(label, name) && Nearest(label, takes) == g)))
                .ToArray();
            int skip = numbered ? number - 1 : 0;
            answer = found.Length > skip ? argument + " is covered by the window fade" : "no active " + what + " on " + argument;
            return found.Where(g => !Covered(g)).Skip(skip).FirstOrDefault();
        }

        /// <summary>
        /// What on the object takes a tap: an active, interactable Button or Toggle, and enabled pointer-click handlers.
        /// </summary>
        private static IEnumerable<Component> Taps(GameObject gameObject)
        {
            return gameObject.GetComponentsInChildren<Component>().Where(c => c.gameObject == gameObject && (c is Selectable selectable
                ? (selectable is Button || selectable is Toggle) && selectable.IsActive() && selectable.interactable
                : c is IPointerClickHandler && c is Behaviour behaviour && behaviour.isActiveAndEnabled));
        }

        /// <summary>
        /// Whether the graphic is a label (Text or TMP_Text) showing the name, leading and trailing spaces aside.
        /// </summary>
        private static bool Shows(Graphic label, string name)
        {
            return ((label as Text)?.text ?? (label as TMP_Text)?.text)?.Trim() == name;
        }

        /// <summary>
        /// The label's object or its nearest parent that takes the action, as a tap on the label bubbles up.
        /// </summary>
        private static GameObject Nearest(Component label, Func<GameObject, bool> takes)
        {
            Transform t = label.transform;
            while (t != null && !takes(t.gameObject))
            {
                t = t.parent;
            }

            return t?.gameObject;
        }

        /// <summary>
        /// Whether the window fade blocks input (as WindowFade.Refresh sets it from the top window) and the object lies
        /// under it: neither the fade nor in the window drawn above it.
        /// </summary>
        private static bool Covered(GameObject gameObject)
        {
            WindowFade fade = Object.FindObjectOfType<WindowFade>();
            Image image = fade?.GetComponent<Image>();
            if (image == null || !image.isActiveAndEnabled || !image.raycastTarget)
            {
                return false;
            }

            for (Transform t = gameObject.transform; t != null; t = t.parent)
            {
                if (t == fade.transform || (t.parent == fade.transform.parent && t.GetSiblingIndex() > fade.transform.GetSiblingIndex()))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
