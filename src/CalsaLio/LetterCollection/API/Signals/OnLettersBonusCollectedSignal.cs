using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals
{
    /// <summary>
    /// The reward of a claimed word was collected.
    /// </summary>
    public class OnLettersBonusCollectedSignal : HSignal<IBonusData>
    {
    }
}
