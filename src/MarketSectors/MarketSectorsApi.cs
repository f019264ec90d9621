/*
 * Public read calls for market sectors: GetAsync fetches one by id and ListAsync fetches all, both
 * through the httpClient given to the internal constructor. Both take an includeInactive argument,
 * false by default, and send it as the "includeInactive" flag in their request body.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.MarketSectors
{
    public sealed partial class MarketSectorsApi
    {
        private readonly SellatixHttpClient httpClient;

        /// <summary>
        /// Internal, so only this library creates the API and supplies the shared client.
        /// </summary>
        internal MarketSectorsApi(SellatixHttpClient httpClient)
        {
            this.httpClient = httpClient;
        }
    }

    /// <summary>
    /// Represents a request to get a market sector.
    /// </summary>
    public sealed class GetRequest
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Filled from GetAsync's includeInactive argument, so a plain GetAsync call sends false.
        /// </summary>
        [JsonProperty("includeInactive")]
        public bool IncludeInactive { get; set; }
    }

    public sealed class GetResponse : Response
    {
        [JsonProperty("marketSector")]
        public MarketSectorContract MarketSector { get; set; }
    }

    public sealed partial class MarketSectorsApi
    {
        /// <summary>
        /// Returns a market sector by id
        /// </summary>
        [PublicAPI]
        public Task<GetResponse> GetAsync(string id, bool includeInactive = false, CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<GetRequest, GetResponse>("/api/marketSector/get", new GetRequest
            {
                Id              = id,
                IncludeInactive = includeInactive
            }, cancellationToken);
    }

    /// <summary>
    /// Represents a request to get all market sectors.
    /// </summary>
    public sealed class ListRequest
    {
        /// <summary>
        /// ListAsync fills this from its includeInactive argument, which is false unless passed.
        /// </summary>
        [JsonProperty("includeInactive")]
        public bool IncludeInactive { get; set; }
    }

    public sealed class ListResponse : Response
    {
        /// <summary>
        /// Declared as ICollection, so callers get Count directly on the deserialized list.
        /// </summary>
        [JsonProperty("marketSectors")]
        public ICollection<MarketSectorContract> MarketSectors { get; set; }
    }

    public sealed partial class MarketSectorsApi
    {
        /// <summary>
        /// Always sends a ListRequest body, even with defaults, unlike the loan term list, which
        /// posts none.
        /// </summary>
        [PublicAPI]
        public Task<ListResponse> ListAsync(bool includeInactive = false, CancellationToken cancellationToken = default(CancellationToken))
            => httpClient.PostAsync<ListRequest, ListResponse>("/api/marketSector/list", new ListRequest
            {
                IncludeInactive = includeInactive
            }, cancellationToken);
    }
}
