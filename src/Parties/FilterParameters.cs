/*
 * Subscription filter for the parties feed, with one flag sent as "allParties".
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Parties
{
    public sealed class FilterParameters
    {

        [JsonProperty("allParties")]
        public bool AllParties { get; set; }

    }
}
