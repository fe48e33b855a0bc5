/*
 * Declares a single check of whether a customization ID is blocked.
 */
using CalsaLio.API;

namespace CalsaLio.Economy.BlockedItems.Api
{
    public interface IBlockedItemsModel
    {
        bool IsItemBlocked(CustomizationID id);
    }
}
