/*
 * Remove-ads settings asset whose serialized private fields are exposed only through read-only
 * properties, so readers cannot change them. It groups the button's behaviour and tints,
 * rewarded-ad handling, a blocking timeout, window show conditions and two rewarded placement
 * masks.
 */
using System;
using CalsaLio.Ads.API.Data;
using CalsaLio.Config;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Ads.Configs
{
[CreateAssetMenu(fileName = "RemoveAdsConfig.asset", menuName = "CalsaLio/Ads/RemoveAdsConfig")]
public class RemoveAdsConfig : AbstractConfig
{
    [SerializeField]
    private bool isButtonEnabled;
    
    [SerializeField]
    private bool includeRewardedAds;
    
    [SerializeField]
    private float blockingAnimationTimeout = 10f;

    /// <summary>
    /// Both objects are created with new, so a fresh asset has them before the Inspector fills them
    /// in.
    /// </summary>
    [SerializeField] private RemoveAdsButtonColors buttonColors = new RemoveAdsButtonColors();
    [SerializeField] private ShowWindowConditionsData windowShowConditions = new ShowWindowConditionsData();
    [SerializeField] private RewardedAdsMask freePlacementsWithRemoveAds;
    [SerializeField] private RewardedAdsMask placementsHiddenAfterRemoveAds;

    public bool IsButtonEnabled => isButtonEnabled;
    
    public bool IncludeRewardedAds => includeRewardedAds;
    
    public float BlockingAnimationTimeout => blockingAnimationTimeout;

    public RemoveAdsButtonColors ButtonColors => buttonColors;
    public ShowWindowConditionsData WindowShowConditionsConfig => windowShowConditions;
    /// <summary>
    /// Rewarded placements that still show with ads off and then grant without an ad.
    /// </summary>
    public RewardedAdsMask FreePlacementsWithRemoveAdsMask => freePlacementsWithRemoveAds;
    public RewardedAdsMask PlacementsHiddenAfterRemoveAds => placementsHiddenAfterRemoveAds;
}

/// <summary>
/// The remove-ads button's tints before and after the purchase.
/// </summary>
[Serializable]
public class RemoveAdsButtonColors
{
    /// <summary>
    /// ColorBlock is Unity UI's set of tints for a selectable's normal, highlighted, pressed and
    /// disabled states.
    /// </summary>
    public ColorBlock NormalStateColors;
    public ColorBlock PurchasedStateColors;
}
}
