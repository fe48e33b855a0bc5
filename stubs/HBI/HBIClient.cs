// Stand-in for the client of the maker's in-house analytics backend (HBI): events are accepted and logged, the user id
// is generated once and kept in prefs, and a clear-data request forgets it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HBI
{
    public class HBIClient
    {
        private const string USER_ID_KEY = "HBI.userId";

        private readonly string sku;

        public HBIClient(string sku)
        {
            this.sku = sku;
        }

        public string UserId
        {
            get
            {
                if (!PlayerPrefs.HasKey(USER_ID_KEY))
                {
                    PlayerPrefs.SetString(USER_ID_KEY, Guid.NewGuid().ToString("N"));
                }
                return PlayerPrefs.GetString(USER_ID_KEY);
            }
        }

        public void LogEvent(string eventName, IDictionary<string, object> parameters)
        {
            Debug.Log("[HBI] " + eventName + " (" + sku + ") " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
        }

        public void ClearData()
        {
            Debug.Log("[HBI] Clear data of user " + UserId + ".");
            PlayerPrefs.DeleteKey(USER_ID_KEY);
        }
    }
}
