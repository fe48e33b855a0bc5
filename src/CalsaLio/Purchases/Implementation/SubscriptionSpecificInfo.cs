/*
 * Holds per-store subscription and trial lengths in days, set through Unity serialization. The two
 * properties choose by platform: iPhone reads the apple fields, Android reads the gp fields, and
 * any other platform reads 0. Callers therefore get a zero period off those two platforms,
 * whatever the serialized values are.
 */
using System;
using CalsaLio.Utils;

namespace CalsaLio.Purchases.Implementation
{
    [Serializable]
    public class SubscriptionSpecificInfo
    {
        /// <summary>
        /// These fields are private and serialized, so values come from serialized data and are
        /// read only through the properties below.
        /// </summary>
        [UnityEngine.SerializeField]
        private int gpPeriodInDays;
        [UnityEngine.SerializeField]
        private int applePeriodInDays;
        [UnityEngine.SerializeField]
        private int gpTrialPeriodInDays;
        [UnityEngine.SerializeField]
        private int appleTrialPeriodInDays;

        public int PeriodInDays
        {
            get
            {
                switch (ApplicationUtil.Platform)
                {
                    case UnityEngine.RuntimePlatform.IPhonePlayer:
                        return applePeriodInDays;
                    case UnityEngine.RuntimePlatform.Android:
                        return gpPeriodInDays;
                    default:
                        return 0;
                }
            }
        }
        
        /// <summary>
        /// This uses the same platform switch as PeriodInDays, applied to the trial fields.
        /// </summary>
        public int TrialPeriodInDays
        {
            get
            {
                switch (ApplicationUtil.Platform)
                {
                    case UnityEngine.RuntimePlatform.IPhonePlayer:
                        return appleTrialPeriodInDays;
                    case UnityEngine.RuntimePlatform.Android:
                        return gpTrialPeriodInDays;
                    default:
                        return 0;
                }
            }
        }
    }
}
