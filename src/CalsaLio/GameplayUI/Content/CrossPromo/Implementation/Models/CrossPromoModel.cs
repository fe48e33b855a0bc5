using CalsaLio.GameplayUI.Content.CrossPromo.API;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.Content.CrossPromo.Implementation.Models
{
    /// <summary>
    /// Promotes the config's games in turn: the saved index names the current one, and watching it
    /// moves on to the next, promoted from the next show on.
    /// </summary>
    public class CrossPromoModel : ICrossPromo, ICrossPromoSetup
    {
        private readonly IntPP gameIndex = new IntPP("CrossPromoGameIndex", 0);
        private CrossPromoGame[] games;

        public event UnityAction<CrossPromoGame> OnLoaded;

        public CrossPromoGame GameData { get; private set; }

        public bool IsReady() => GameData != null;

        /// <summary>
        /// Nothing loads while cross-promo is off or lists no game.
        /// </summary>
        public void Setup(CrossPromoConfig config)
        {
            games = config.Games;
            if (config.IsEnabled && games != null && games.Length > 0)
                Load();
        }

        public void SetWatched()
        {
            gameIndex.Value++;
            GameData = games[gameIndex.Value % games.Length];
        }

        private void Load()
        {
            GameData = games[gameIndex.Value % games.Length];
            OnLoaded.Dispatch(GameData);
        }
    }
}
