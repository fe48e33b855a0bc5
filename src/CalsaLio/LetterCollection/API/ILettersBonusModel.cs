/*
 * Extends IBonusItemModel with an any-reward flag, the current icon and Refresh.
 */
using CalsaLio.Economy.Bonuses.Api;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    public interface ILettersBonusModel : IBonusItemModel
    {
        bool IsAnyRewardAvailable { get; }
        Sprite GetCurrentIcon();
        void Refresh();
    }
}
