/*
 * Declares a settable death reason and death count, and TryEndGame, whose optional reason defaults
 * to null.
 */
namespace CalsaLio.Core.Models
{
    public interface IGameEndModel
    {
        string DeathReason { get; set; }
        int DeathsDuringGameplayCount { get; set; }
        void TryEndGame(string reason = null);
    }
}
