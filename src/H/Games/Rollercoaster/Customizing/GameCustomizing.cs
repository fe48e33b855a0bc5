/*
 * Debug tools for the game. Subscribe registers developer actions under the "Game" group, and
 * Unsubscribe removes them by the same label text. The actions flip the AlwaysContinue flag, which
 * GameStateControllerMediator reads on death, and the ForceMagnet flag. They also add coins or
 * score, unlock every store item, max the acceleration power-up, trigger power-ups and toggle the
 * VIP purchase. KillPlayer and DamagePlayer are called directly instead of through the action
 * list.
 */
using CalsaLio.API;
using H.Games.Rollercoaster.Configs;
using H.Games.Rollercoaster.Gameplay;
using H.Games.Rollercoaster.Gameplay.Player;
using H.Games.Rollercoaster.Gameplay.PowerUps;
using H.Games.Rollercoaster.Gameplay.Scores;
using CalsaLio.Economy;
using CalsaLio.Economy.Customization;

namespace H.Games.Rollercoaster.Customizing {
  public class GameCustomizing {
    /// <summary>
    /// While true, a player death leads to ContinueIdle instead of a lost game.
    /// </summary>
    public bool AlwaysContinue { get; private set; }
    public bool ForceMagnet { get; private set; }
    
    private readonly PlayerHealthController playerHealthController;
    private readonly ScoreController scoreController;
    private readonly AccelerationPowerUpController accelerationPowerUpController;
    private readonly AverageScorePowerUpController averageScorePowerUpController;
    private readonly SoftCurrencyPowerUpController softCurrencyPowerUpController;
    private readonly IVipSubscriptionController vipSubscriptionController;
    private readonly GameCustomConfig gameCustomConfig;

    public GameCustomizing(PlayerHealthController playerHealthController, ScoreController scoreController, 
      AccelerationPowerUpController accelerationPowerUpController,
      AverageScorePowerUpController averageScorePowerUpController,
      SoftCurrencyPowerUpController softCurrencyPowerUpController,
      IVipSubscriptionController vipSubscriptionController,
      GameCustomConfig gameCustomConfig) {
        this.playerHealthController = playerHealthController;
        this.scoreController = scoreController;
        this.accelerationPowerUpController = accelerationPowerUpController;
        this.averageScorePowerUpController = averageScorePowerUpController;
        this.softCurrencyPowerUpController = softCurrencyPowerUpController;
        this.vipSubscriptionController = vipSubscriptionController;
        this.gameCustomConfig = gameCustomConfig;
    }

    /// <summary>
    /// Appended to each label. The padded label is also the key used for removal, so Subscribe and
    /// Unsubscribe must build identical strings.
    /// </summary>
    private const string Sp = "                                                                             ";

    #region Action handlers

    public void Subscribe() {
      HApi.Development.AddCustomDevAction($"Always continue{Sp}", HandleAlwaysContinueClicked, "Game");
      HApi.Development.AddCustomDevAction($"Force Magnet{Sp}", HandleForceMagnetClicked, "Game");
      HApi.Development.AddCustomDevAction($"Coins +100{Sp}", Handle100CoinsClicked, "Game");
      HApi.Development.AddCustomDevAction($"Coins +1 000{Sp}", Handle1000CoinsClicked, "Game");
      HApi.Development.AddCustomDevAction($"Coins +10 000{Sp}", Handle10000CoinsClicked, "Game");
      HApi.Development.AddCustomDevAction($"Score +100{Sp}", Handle100ScoreClicked, "Game");
      HApi.Development.AddCustomDevAction($"Score +1 000{Sp}", Handle1000ScoreClicked, "Game");
      HApi.Development.AddCustomDevAction($"Score +10 000{Sp}", Handle10000ScoreClicked, "Game");
      HApi.Development.AddCustomDevAction($"Unlock all store items{Sp}", HandleUnlockStoreItemsClicked, "Game");
      HApi.Development.AddCustomDevAction($"Max out acceleration power up{Sp}", HandleMaxAccelerationClicked, "Game");
      HApi.Development.AddCustomDevAction($"Use fast start power up{Sp}", HandleFastStartClicked, "Game");
      HApi.Development.AddCustomDevAction($"Use x2 coins power up{Sp}", HandleSoftCurrencyClicked, "Game");
      HApi.Development.AddCustomDevAction($"Turn on VIP subscription{Sp}", HandleVipSubscriptionClicked, "Game");
    }

    public void Unsubscribe() {
      HApi.Development.RemoveCustomDevAction($"Always continue{Sp}");
      HApi.Development.RemoveCustomDevAction($"Force Magnet{Sp}");
      HApi.Development.RemoveCustomDevAction($"Coins +100{Sp}");
      HApi.Development.RemoveCustomDevAction($"Coins +1 000{Sp}");
      HApi.Development.RemoveCustomDevAction($"Coins +10 000{Sp}");
      HApi.Development.RemoveCustomDevAction($"Score +100{Sp}");
      HApi.Development.RemoveCustomDevAction($"Score +1 000{Sp}");
      HApi.Development.RemoveCustomDevAction($"Score +10 000{Sp}");
      HApi.Development.RemoveCustomDevAction($"Unlock all store items{Sp}");
      HApi.Development.RemoveCustomDevAction($"Max out acceleration power up{Sp}");
      HApi.Development.RemoveCustomDevAction($"Use fast start power up{Sp}");
      HApi.Development.RemoveCustomDevAction($"Use x2 coins power up{Sp}");
      HApi.Development.RemoveCustomDevAction($"Turn on VIP subscription{Sp}");
    }


    #region Game

    /// <summary>
    /// The private setter means only these click handlers change the flag. Each click flips it, and
    /// it stays set across runs until clicked again.
    /// </summary>
    private void HandleAlwaysContinueClicked() {
      AlwaysContinue = !AlwaysContinue;
    }
    
    private void HandleForceMagnetClicked() {
      ForceMagnet = !ForceMagnet;
    }
    
    /// <summary>
    /// The coins go straight to the framework economy, not through this game's controllers.
    /// </summary>
    private void Handle100CoinsClicked() {
      HApi.Economy.AddSoftCurrency(100);
    }

    private void Handle1000CoinsClicked() {
      HApi.Economy.AddSoftCurrency(1000);
    }

    private void Handle10000CoinsClicked() {
      HApi.Economy.AddSoftCurrency(10000);
    }

    private void Handle100ScoreClicked() {
      scoreController.IncreaseScore(100, false);
    }

    private void Handle1000ScoreClicked() {
      scoreController.IncreaseScore(1000, false);
    }

    private void Handle10000ScoreClicked() {
      scoreController.IncreaseScore(10000, false);
    }

    /// <summary>
    /// Walks every category in the economy config and unlocks each item that is still locked, keyed
    /// by category id and item id.
    /// </summary>
    private void HandleUnlockStoreItemsClicked() {
      var economyConfig = HApi.Utils.GetConfig<EconomyConfig>();
      foreach (var category in economyConfig.itemCategories) {
        UnlockAllItems(category);
      }
    }
    
    private void UnlockAllItems(CustomizationCategoryData category) {
      foreach (var item in category.items) {
        var customizationId = new CustomizationID(category.id, item.id);
        // Unlocked items are skipped, so a second run only unlocks what was still locked.
        if (!HApi.Economy.IsCustomizationItemUnlocked(customizationId)) {
          HApi.Economy.UnlockCustomizationItem(customizationId);
        }
      }
    }

    /// <summary>
    /// Sets the level to the last index of AccelerationPowerUps; for example, 5 entries give level
    /// 4, and an empty array gives -1. It then reinitialises the controller and stores its data
    /// through the framework custom save.
    /// </summary>
    private void HandleMaxAccelerationClicked() {
      accelerationPowerUpController.ControllerData.Level = gameCustomConfig.AccelerationPowerUps.Length - 1;
      accelerationPowerUpController.Init();
      HApi.Gameplay.SetCustomSave(accelerationPowerUpController.ControllerData);
    }

    private void HandleFastStartClicked() {
      averageScorePowerUpController.Use();
    }

    private void HandleSoftCurrencyClicked() {
      softCurrencyPowerUpController.Use();
    }

    /// <summary>
    /// Works as a toggle: a purchased subscription is returned, otherwise the purchase is
    /// completed.
    /// </summary>
    private void HandleVipSubscriptionClicked() {
      if (vipSubscriptionController.IsPurchased) {
        vipSubscriptionController.ReturnPurchase();
      }
      else {
        vipSubscriptionController.CompletePurchase();
      }
    }
    
    /// <summary>
    /// Called from the editor-only key handling in GameCustomizingMediator, not from a developer
    /// action.
    /// </summary>
    public void KillPlayer() {
      playerHealthController.Kill();
    }

    public void DamagePlayer() {
      playerHealthController.Damage(1.1f);
    }

    #endregion
    #endregion
  }
}
