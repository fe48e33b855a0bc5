/*
 * Serializable struct pairing a url string with a key string, so Unity can serialize both public
 * fields.
 */
using System;

namespace CalsaLio.ClearData.API
{
    [Serializable]
    public struct EndPointConfig
    {
        public string url;
        public string xApiKey;
    }
}
