using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Config
{
    /// <summary>
    /// Base of the framework configs: a Resources asset known by its ConfigID, whose values remote
    /// JSON may overwrite.
    /// </summary>
    public abstract class AbstractConfig : ScriptableObject
    {
        /// <summary>
        /// A serialized field, not the asset name, so copies made with Instantiate keep it.
        /// </summary>
        [SerializeField] private string configID;

        [SerializeField] private bool isRemote;

        public event UnityAction<AbstractConfig> OnChanged;

        public string ConfigID => configID;

        /// <summary>
        /// Whether remote values may replace the local ones.
        /// </summary>
        public bool IsRemote => isRemote;

        /// <summary>
        /// Only fields present in the JSON change; the config is then validated and OnChanged
        /// raised.
        /// </summary>
        public void ApplyJson(string json)
        {
            JsonUtility.FromJsonOverwrite(json, this);
            ValidateConfig();
            OnChanged.Dispatch(this);
        }

        /// <summary>
        /// Logs what is wrong with the values; does nothing by default.
        /// </summary>
        public virtual void ValidateConfig()
        {
        }
    }
}
