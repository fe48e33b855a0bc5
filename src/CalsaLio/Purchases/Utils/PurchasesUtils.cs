/*
 * Maps the running Unity platform to a store name: Android gives GooglePlay, iPhone gives
 * AppleAppStore, and any other platform returns null.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace CalsaLio.Purchases.Utils
{
    public static class PurchasesUtils
    {
        public static String GetStoreName()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return "GooglePlay";
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return "AppleAppStore";
            }

            return null;
        }
    }
}
