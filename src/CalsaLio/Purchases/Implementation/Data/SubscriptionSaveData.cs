/*
 * Serializable save record for one subscription. Id, paid flag and expiration timestamp are
 * private serialized fields behind properties.
 */
using System;
using UnityEngine;

namespace CalsaLio.Purchases.Implementation.Data
{
    [Serializable]
    public class SubscriptionSaveData
    {
        [SerializeField] private string id;
        [SerializeField] private bool isPaid;
        [SerializeField] private long expirationTimestamp;

        /// <summary>
        /// Leaves every field at its default: null id, not paid, timestamp 0.
        /// </summary>
        public SubscriptionSaveData()
        {
        }

        public SubscriptionSaveData(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// The id has no setter; only the paid flag and expiration timestamp change after
        /// construction.
        /// </summary>
        public string Id => id;

        public bool IsPaid
        {
            get => isPaid;
            set => isPaid = value;
        }

        public long ExpirationTimestamp
        {
            get => expirationTimestamp;
            set => expirationTimestamp = value;
        }
    }
}
