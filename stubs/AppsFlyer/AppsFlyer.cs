// Stand-in for the AppsFlyer SDK's static AppsFlyer class: setup calls are kept, each event is accepted and logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppsFlyer
{
    private static string appId;

    public static void setCustomerUserID(string id) {}
    public static void setIsDebug(bool isDebug) {}
    public static void setAppsFlyerKey(string key) {}
    public static void trackAppLaunch() {}

    public static void setAppID(string id)
    {
        appId = id;
    }

    public static void init(string devKey)
    {
        Debug.Log("[AppsFlyer] Started for " + appId + ".");
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Debug.Log("[AppsFlyer] " + eventName + " " + string.Join(", ", eventValues.Select(p => p.Key + "=" + p.Value)));
    }
}
