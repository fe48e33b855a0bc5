/*
 * Returns a random data item; covariant in TData.
 */
namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Parts
{
    public interface IPartConfig<out TData>
    {
        TData GetRandom();
    }
}
