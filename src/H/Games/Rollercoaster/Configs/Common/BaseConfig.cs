/*
 * ScriptableObject config base whose fields can be overwritten from JSON.
 */
using UnityEngine;

namespace H.Games.Rollercoaster.Configs.Common
{
    public class BaseConfig : ScriptableObject
    {
        #region Public API

        public void ApplyJson(string json)
        {
            // Null or empty JSON leaves the config unchanged. Fields missing from the JSON keep
            // their current values.
            if (string.IsNullOrEmpty(json))
            {
                return;
            }

            JsonUtility.FromJsonOverwrite(json, this);
            Debug.LogFormat("[Config] Json applied to config successfully.");
        }

        #endregion //Public API
    }
}
