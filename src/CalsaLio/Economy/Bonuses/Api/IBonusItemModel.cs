/*
 * Declares a bonus item with Init, its current IBonusData, collection, and a check of whether a
 * customization ID belongs to the bonus.
 */
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.Api
{
    public interface IBonusItemModel
    {
        void Init();
        IBonusData GetBonusData();
        void CollectItem();
        bool IsItemInBonus(CustomizationID id);
    }
}
