/*
 * Declares named UnityAction callbacks that can be added with an optional category and priority,
 * removed by name and read back as a name-keyed dictionary. Removal takes only the name, so the
 * name alone picks the action.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace CalsaLio.Development.API.Models
{
    public interface IDevCustomActionsModel
    {
        Dictionary<string, UnityAction> GetCustomActions();
        void AddCustomAction(string name, UnityAction action);
        void AddCustomAction(string name, UnityAction action, string category);
        void AddCustomAction(string name, UnityAction action, string category, int priority);
        void RemoveCustomAction(string name);
    }
}
