/*
 * Holds dev-panel actions in one dictionary keyed by display name. Adding a name that already
 * exists replaces its action.
 */
using System.Collections.Generic;
using CalsaLio.Development.API.Models;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Models
{
    /// <summary>
    /// Tells JetBrains code analysis that the class is used implicitly, so it isn't reported as
    /// unused.
    /// </summary>
    [UsedImplicitly]
    public class DevCustomActionsModel : IDevCustomActionsModel
    {
        private readonly Dictionary<string, UnityAction> customActions = new Dictionary<string, UnityAction>();
        
        /// <summary>
        /// Returns the live dictionary, not a copy. Callers see later additions and removals, and
        /// any changes they make alter the model.
        /// </summary>
        public Dictionary<string, UnityAction> GetCustomActions()
        {
            return customActions;
        }

        public void AddCustomAction(string name, UnityAction action)
        {
            customActions[name] = action;
        }

        /// <summary>
        /// The panel has no categories or order, so only the name and action are kept.
        /// </summary>
        public void AddCustomAction(string name, UnityAction action, string category)
        {
            AddCustomAction(name, action);
        }

        /// <summary>
        /// Both category and priority are dropped; only name and action are stored.
        /// </summary>
        public void AddCustomAction(string name, UnityAction action, string category, int priority)
        {
            AddCustomAction(name, action);
        }

        public void RemoveCustomAction(string name)
        {
            // Unknown names are ignored.
            if (customActions.ContainsKey(name))
            {
                customActions.Remove(name);
            }
        }
    }
}
