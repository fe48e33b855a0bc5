// The player's input, Unity's part with the touch screen and the EventSystem: one action a line, each logged.
//   tap             - a touch of the screen (down for one frame)
//   hold SECONDS    - the screen held down for that long
//   wait SECONDS    - no touch for that long
//   click NAME      - a tap on the active, interactable Button of the active object of that name in the loaded scenes
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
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
                    Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == argument && b.IsActive() && b.interactable);
                    if (button == null)
                    {
                        return "no active button on " + argument;
                    }

                    button.Click();
                    Engine.Step();
                    return "clicked " + argument;
                default:
                    return "unknown action: " + action + " (tap, hold SECONDS, wait SECONDS, click NAME)";
            }
        }
    }
}
