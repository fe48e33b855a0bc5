/*
 * Declares editor checks on a visibility config that find and add missing element types, and count
 * and remove duplicates.
 */
using System.Collections.Generic;

namespace CalsaLio.GameplayUI.Config
{
    public interface IGameplayUIVisibilityConfigEditor
    {
        List<GameplayUIElementType> GetMissingItems();
        void AddMissingItems();
        void RemoveDuplicates();
        int DuplicatesCount();
    }
}
