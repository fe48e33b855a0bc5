/*
 * Read-only group rules for path parts, exposed through IGroupConfig. Each rule holds a group id,
 * an interval, a maximum count, and the parts after which this group must not spawn. Values are
 * set in the inspector and have no setters.
 */
using UnityEngine;
using H.Games.Rollercoaster.Configs.Common;
using H.Games.Rollercoaster.Paths;
using H.Games.Rollercoaster.Paths.Parts;

namespace H.Games.Rollercoaster.Configs.Gameplay.Paths.Groups
{
    [CreateAssetMenu(menuName = "Dorrania/Paths/Groups/Group Config")]
    public class GroupConfig : BaseConfig, IGroupConfig
    {
        [SerializeField]
        private int group;
        [SerializeField]
        private int interval;
        [SerializeField]
        private int maxCount;
        [SerializeField]
        private PartSpawnInfo[] dontSpawnAfter;

        public int Group
        {
            get { return group; }
        }

        public int Interval
        {
            get { return interval; }
        }

        public int MaxCount
        {
            get { return maxCount; }
        }

        public PartSpawnInfo[] DontSpawnAfter
        {
            get { return dontSpawnAfter; }
        }
    }
}
