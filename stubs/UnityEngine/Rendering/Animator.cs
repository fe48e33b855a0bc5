// Stand-in for UnityEngine.Animator (Unity engine): keeps the parameters set on it; runs no state machine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public bool keepAnimatorControllerStateOnDisable { get; set; }

        public void SetBool(string name, bool value) => parameters[name] = value;

        /// <summary>The bool or trigger last set under that name; false when none was.</summary>
        public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && value is bool b && b;

        /// <summary>Sets the trigger; with no state machine to consume it, it stays set (GetBool reads it).</summary>
        public void SetTrigger(string name) => parameters[name] = true;

        public void SetInteger(string name, int value) => parameters[name] = value;

        public int GetInteger(string name) => parameters.TryGetValue(name, out object value) && value is int i ? i : 0;
    }
}
