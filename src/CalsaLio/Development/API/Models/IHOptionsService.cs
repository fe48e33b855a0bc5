/*
 * Extends SRDebugger's IOptionsService with named action options. Each can take an optional
 * category and sort priority. One can be removed by name, or all options removed at once.
 */
using SRDebugger.Services;
using UnityEngine.Events;

namespace CalsaLio.Development.API.Models
{
    public interface IHOptionsService : IOptionsService
    {
        void AddActionOption(string name, UnityAction action);
        void AddActionOption(string name, UnityAction action, string category);
        void AddActionOption(string name, UnityAction action, string category, int sortPriority);
        void RemoveActionOption(string name);
        void RemoveAllOptions();
    }
}
