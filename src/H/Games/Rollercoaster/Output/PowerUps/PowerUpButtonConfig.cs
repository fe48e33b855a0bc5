/*
 * Background and icon-glow colors for the Active, Locked and ReachedLimit states, plus the
 * currency sprites for soft-currency and rewarded-video purchases.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Output.PowerUps
{
    [CreateAssetMenu(menuName = "Dorrania/Output/Power Ups/Power Up Button Config")]
    public class PowerUpButtonConfig : ScriptableObject
    {
        public Color ActiveColor;
        public Color LockedColor;
        public Color UsedColor;
        public Color ActiveGlowColor;
        public Color LockedGlowColor;
        public Color UsedGlowColor;
        public Sprite SoftCurrency;
        public Sprite RewardedVideo;
    }
}
