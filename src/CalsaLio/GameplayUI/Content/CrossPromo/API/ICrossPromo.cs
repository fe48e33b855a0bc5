/*
 * Declares a cross-promo source with a loaded event that carries game data, a ready check, the
 * game data itself and a way to mark it watched.
 */
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.Content.CrossPromo.API
{
    public interface ICrossPromo
    {
        event UnityAction<CrossPromoGame> OnLoaded;
        bool IsReady();
        CrossPromoGame GameData { get; }
        void SetWatched();
    }
}
