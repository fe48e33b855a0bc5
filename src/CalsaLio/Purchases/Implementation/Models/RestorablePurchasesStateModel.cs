/*
 * Keeps a player-prefs string array of purchased product ids and reports whether every restorable
 * product in the products config is in it. SavePurchase adds an id through AddUnique, and
 * AreAllRestorablesApplied reads the config again on each call before comparing.
 */
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Purchases.Implementation.Models
{
    [UsedImplicitly]
    public class RestorablePurchasesStateModel : IRestorablePurchasesStateModel
    {
        private const string SAVED_PURCHASES_IDS_KEY = "CalsaLio.Purchases.savedPurchasesIds";

        [Inject] private IConfigService config;

        /// <summary>
        /// Built with ',' as its separator under SAVED_PURCHASES_IDS_KEY.
        /// </summary>
        private readonly StringArrayPP savedPurchasesIds = new StringArrayPP (SAVED_PURCHASES_IDS_KEY, ',');

        public void SavePurchase(IProductInfo productInfo)
        {
            savedPurchasesIds.AddUnique(productInfo.ProductId);
        }

        public bool AreAllRestorablesApplied()
        {
            ProductsConfig productsConfig = config.GetConfig<ProductsConfig>();

            // A missing config, an empty product list or no restorable products all count as fully
            // applied.
            if (productsConfig == null)
            {
                return true;
            }

            var availableProducts = productsConfig.products;

            if (availableProducts == null || availableProducts.Count == 0)
            {
                return true;
            }

            var restorables = availableProducts.FindAll(product => product.IsRestorable());

            if (restorables.Count == 0)
            {
                return true;
            }

            // Restorables exist but nothing was ever saved, so at least one is unapplied.
            if (savedPurchasesIds.Value == null)
            {
                return false;
            }

            var savedIds = savedPurchasesIds.Value.ToList();

            // For example, restorables {A, B} with saved {A} gives false.
            var allConditionsAreSatisfied = restorables.All(product => savedIds.Contains(product.ProductId));

            return allConditionsAreSatisfied;
        }
    }
}
