/*
 * Part config that also carries group rules and a probability for a given x.
 */
using H.Games.Rollercoaster.Configs.Gameplay.Paths.Groups;

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts
{
    public interface IExtendedPartConfig<out TData> : IPartConfig<TData>
    {
        GroupConfig GroupConfig { get; }

        float GetProbability(float x);
    }
}
