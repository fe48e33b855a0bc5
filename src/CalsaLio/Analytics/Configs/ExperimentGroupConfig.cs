/*
 * A serialized Unity config asset that joins an experiment name and a group name into one
 * analytics label.
 */
namespace CalsaLio.Analytics.Configs {
    using CalsaLio.Config;
    using CalsaLio.Utils.Extensions;
    using UnityEngine;

    [CreateAssetMenu(menuName = "CalsaLio/Analytics/ExperimentGroupConfig", fileName = nameof(ExperimentGroupConfig))]
    public class ExperimentGroupConfig : AbstractConfig {
        [SerializeField] private string experimentName;
        [SerializeField] private string groupName;

        //Example: proposal.1
        public string ExperimentGroupName {
            get {
                // If either part is null or empty, the result is an empty string rather than a
                // label with a dangling dot.
                if (experimentName.IsNullOrEmpty() || groupName.IsNullOrEmpty()) {
                    return string.Empty;
                }

                return $"{experimentName}.{groupName}";
            }
        }
    }
}
