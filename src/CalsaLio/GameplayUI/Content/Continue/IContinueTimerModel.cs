/*
 * Declares a continue countdown with start, update and complete signals and an on flag. It can be
 * started, stopped, continued, skipped or reset, and TryStartTimer reports success.
 */
namespace CalsaLio.GameplayUI.Content.Continue
{
    public interface IContinueTimerModel 
    {
        OnContinueStartSignal OnStart { get; }
        OnContinueUpdateSignal OnUpdate { get; }
        OnContinueCompleteSignal OnComplete { get; }
        void Init();
        bool IsOn { get; }
        bool TryStartTimer();
        void StopTimer();
        void Continue();
        void Skip();
        void Reset();
    }
}
