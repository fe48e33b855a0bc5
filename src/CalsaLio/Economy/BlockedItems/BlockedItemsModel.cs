/*
 * Answers blocked-item queries by looking the ID up in the config, which is fetched again on each
 * call.
 */
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.BlockedItems.Api;
using JetBrains.Annotations;

namespace CalsaLio.Economy.BlockedItems
{
    /// <summary>
    /// An item is blocked when BlockedItemsConfig lists it.
    /// </summary>
    [UsedImplicitly]
    public class BlockedItemsModel : IBlockedItemsModel
    {
        [Inject] private IConfigService configService;

        public bool IsItemBlocked(CustomizationID id)
        {
            var config = configService.GetConfig<BlockedItemsConfig>();
            // With no config loaded nothing counts as blocked; matching uses CustomizationID
            // equality.
            return config != null && config.Items.Exists(id.Equals);
        }
    }
}
