/*
 * Client for alerts that combines a push feed with HTTP calls. The constructor registers the
 * "alerts" feed on the shared DataFeedConnection once, so SubscribeAsync only attaches listeners
 * to it. The other methods each POST to an /api/alert endpoint through SellatixHttpClient. Marking
 * read, sending a system alert and updating subscriptions return EmptyResponse, whose only content
 * comes from Response.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Alerts
{
    public sealed class InstrumentSubsctiptionsListResponse : Response
    {
        [JsonProperty("instruments")]
        public IEnumerable<string> Instruments { get; set; }
    }

    public class MarkReadRequest
    {
        [JsonProperty("id")]
        public int Id { get; set; }
    }

    public class EmptyResponse : Response
    {}

    internal sealed class SendSystemAlertRequest
    {
        public LocalizedText Text { get; set; }
    }

    /// <summary>
    /// Uses the fully qualified attribute name, with the same effect as the JsonProperty attributes
    /// elsewhere.
    /// </summary>
    public sealed class SubscribeRequest
    {
        [Newtonsoft.Json.JsonProperty("instruments")]
        public string[] Instruments { get; set; }
    }

    [PublicAPI]
    public sealed class AlertsApi
    {
        private readonly SellatixHttpClient http;
        private readonly Feed<AlertContract, EmptyFilterParameters> feed;

        internal AlertsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
        {
            this.http = http;
            this.feed = dataFeedConnection.RegisterFeed<AlertContract, EmptyFilterParameters>("alerts");
        }

        [PublicAPI]
        public Task<ISubscription<AlertContract>> SubscribeAsync(ISubscriptionListener<AlertContract> listener, string ticker = null)
        {
            // Alerts take no filter, so EmptyFilterParameters.Default is passed. The Then lambda
            // only retypes the result to ISubscription<AlertContract>, which hides the filter type
            // from callers.
            return feed.SubscribeAsync(listener, ticker, EmptyFilterParameters.Default)
                   .Then<ISubscription<AlertContract, EmptyFilterParameters>, ISubscription<AlertContract>>(subscription => subscription);
        }

        [PublicAPI]
        public Task MarkAsReadAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The id is wrapped in MarkReadRequest and sent as the JSON "id".
            return http.PostAsync<MarkReadRequest, EmptyResponse>("/api/alert/markRead", new MarkReadRequest
                {
                    Id = id,
                }, cancellationToken);
        }

        /// <summary>
        /// Internal only. The text rides in SendSystemAlertRequest.
        /// </summary>
        internal Task SendSystemAlertAsync(LocalizedText text, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<SendSystemAlertRequest, EmptyResponse>("/api/alert/sendSystemAlert", new SendSystemAlertRequest
            {
               Text = text,
            }, cancellationToken);
        }

        [PublicAPI]
        public Task<InstrumentSubsctiptionsListResponse> GetSubscriptionAsync(string[] instrumentIds, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<InstrumentSubsctiptionsListResponse>("/api/alert/instrumentSubscriptions", cancellationToken);
        }

        [PublicAPI]
        public Task UpdateSubscriptionAsync(string[] instrumentIds, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The whole array is sent as the JSON "instruments" list.
            return http.PostAsync<SubscribeRequest, EmptyResponse>("/api/alert/updateSubscription", new SubscribeRequest
                {
                    Instruments = instrumentIds,
                }, cancellationToken);
        }
    }
}
