using CalsaLio.Challenges.API.Configs;

namespace CalsaLio.Challenges.API.Models
{
    /// <summary>
    /// A challenge's config entry and its place in the list.
    /// </summary>
    public class ChallengeData
    {
        public ChallengeConfigData ConfigData { get; }
        public int Index { get; }

        public ChallengeData(ChallengeConfigData configData, int index)
        {
            ConfigData = configData;
            Index = index;
        }
    }
}
