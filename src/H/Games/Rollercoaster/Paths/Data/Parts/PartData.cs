/*
 * Base settings for parts: a border flag, which HillInitializer copies onto each segment it
 * builds, plus spawn-group data for currency and for the on and off bat triggers.
 */
using H.Games.Rollercoaster.Gameplay.Currencies;

namespace H.Games.Rollercoaster.Paths.Data.Parts
{
    [System.Serializable]
    public class PartData
    {
        public bool Border;
        public ItemGroupSpawnData CurrencyData;
        public ItemGroupSpawnData BatsOnTriggerData;
        public ItemGroupSpawnData BatsOffTriggerData;
    }
}
