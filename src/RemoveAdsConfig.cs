using CalsaLio.Config;
using UnityEngine;

[CreateAssetMenu(fileName = "RemoveAdsConfig.asset", menuName = "CalsaLio/Ads/RemoveAdsConfig")]
public class RemoveAdsConfig : AbstractConfig
{
    [SerializeField]
    private bool isButtonEnabled;
    
    [SerializeField]
    private bool includeRewardedAds;
    
    [SerializeField]
    private float blockingAnimationTimeout = 10f;

    public bool IsButtonEnabled => isButtonEnabled;
    
    public bool IncludeRewardedAds => includeRewardedAds;
    
    public float BlockingAnimationTimeout => blockingAnimationTimeout;
}
