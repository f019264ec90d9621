/*
 * Request body for party search: the query text, the scope sent as "where" and an optional result
 * cap sent as "max".
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Parties
{
    public sealed class SearchRequest
    {
        public SearchRequest()
        {
        }

        public SearchRequest(string query, PartySearchScope scope = PartySearchScope.Any, int? maxResults = null)
        {
            this.Query      = query;
            this.Scope      = scope;
            this.MaxResults = maxResults;
        }

        [JsonProperty("query")]
        public string Query { get; set; }

        [JsonProperty("where")]
        public PartySearchScope Scope { get; set; }

        /// <summary>
        /// Null when the caller sets no cap, as with SearchAsync's default.
        /// </summary>
        [JsonProperty("max")]
        public int? MaxResults { get; set; }

    }

}
