/*
 * Spawn rules for a path part group: interval, maximum count and parts that must not follow.
 */
using H.Games.Rollercoaster.Paths.Parts;

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Groups
{
    public interface IGroupConfig
    {
        int Group { get; }
        int Interval { get; }
        int MaxCount { get; }
        PartSpawnInfo[] DontSpawnAfter { get; }
    }
}
