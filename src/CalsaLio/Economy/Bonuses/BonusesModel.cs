using CalsaLio.API;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.LetterCollection.API;
using JetBrains.Annotations;

namespace CalsaLio.Economy.Bonuses
{
    /// <summary>
    /// An item is a bonus item when the retention gift or the letter quest gives it.
    /// </summary>
    [UsedImplicitly]
    public class BonusesModel : IBonusesModel
    {
        [Inject] private IRetentionBonusModel retentionBonusModel;
        [Inject] private ILettersBonusModel lettersBonusModel;

        public bool IsRetentionBonus(CustomizationID id) => retentionBonusModel.IsItemInBonus(id);

        public bool IsLetterQuestBonus(CustomizationID id) => lettersBonusModel.IsItemInBonus(id);

        public bool IsBonusItem(CustomizationID id) => IsRetentionBonus(id) || IsLetterQuestBonus(id);
    }
}
