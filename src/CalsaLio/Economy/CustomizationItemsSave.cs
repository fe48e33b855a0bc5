using System;
using System.Collections.Generic;
using CalsaLio.API;

namespace CalsaLio.Economy
{
    /// <summary>
    /// The unlocked items and the active item of each category, saved as JSON. IDs are compared
    /// with CustomizationID.Equals, as the class does not override object.Equals.
    /// </summary>
    [Serializable]
    public class CustomizationItemsSave
    {
        public List<CustomizationID> unlockedItems = new List<CustomizationID>();
        public List<CustomizationID> activeItems = new List<CustomizationID>();

        public bool HasItemUnlocked(CustomizationID id)
        {
            return unlockedItems.Exists(id.Equals);
        }

        public void SetItemUnlocked(CustomizationID id)
        {
            unlockedItems.Add(id);
        }

        /// <summary>
        /// Returns the item that replaces the locked one as active: another unlocked item of its
        /// category, or null when the locked item was not active or nothing else is unlocked.
        /// </summary>
        public CustomizationID SetItemLocked(CustomizationID id)
        {
            unlockedItems.RemoveAll(id.Equals);
            if (activeItems.RemoveAll(id.Equals) == 0)
            {
                return null;
            }

            var replacement = unlockedItems.Find(i => i.categoryID == id.categoryID);
            if (replacement != null)
            {
                activeItems.Add(replacement);
            }

            return replacement;
        }

        public void SetActiveItem(CustomizationID id)
        {
            activeItems.RemoveAll(i => i.categoryID == id.categoryID);
            activeItems.Add(id);
        }

        /// <summary>
        /// Null when the category has no active item.
        /// </summary>
        public CustomizationID GetActiveItem(string category)
        {
            return activeItems.Find(i => i.categoryID == category);
        }
    }
}
