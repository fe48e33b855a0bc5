// Stand-in for DG.Tweening.Ease (DOTween): the easing types the game uses, with their curves.
using System;

namespace DG.Tweening
{
    /// <summary>OutQuad comes first: it is the default ease of tweeners, also for a serialized field left unset.</summary>
    public enum Ease
    {
        OutQuad,
        InCubic,
        InOutQuart,
        OutCirc,
        InBack,
        OutBack
    }

    /// <summary>Maps a 0..1 time to eased progress (Back eases overshoot by the given amount).</summary>
    internal static class Eases
    {
        internal const float Overshoot = 1.70158f;

        internal static Func<float, float> Get(Ease ease, float s)
        {
            switch (ease)
            {
                case Ease.InCubic: return p => p * p * p;
                case Ease.InOutQuart: return p => p < 0.5f ? 8f * p * p * p * p : 1f - 8f * (p - 1f) * (p - 1f) * (p - 1f) * (p - 1f);
                case Ease.OutCirc: return p => (float)Math.Sqrt(Math.Max(0f, 1f - (p - 1f) * (p - 1f)));
                case Ease.InBack: return p => p * p * ((s + 1f) * p - s);
                case Ease.OutBack: return p => 1f + (p - 1f) * (p - 1f) * ((s + 1f) * (p - 1f) + s);
                default: return p => p * (2f - p);
            }
        }
    }
}
