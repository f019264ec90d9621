/*
 * Client for certificates. At construction it registers a "certificates" push feed once on the
 * shared DataFeedConnection. It also makes POST calls to /api/certificate endpoints for reading,
 * registering, updating and unregistering certificates. Public registration sends the certificate
 * bytes as Base64 text, while the internal calls register or list by party id and thumbprint
 * instead. The request and response types resolve to this namespace's own contracts, not the
 * same-named account ones.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Certificates
{
    [PublicAPI]
    public sealed class CertificatesApi
    {
        private readonly SellatixHttpClient http;
        private readonly Feed<CertificateContract, FilterParameters> feed;

        internal CertificatesApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection)
        {
            this.http = http;
            this.feed = dataFeedConnection.RegisterFeed<CertificateContract, FilterParameters>("certificates");
        }

        [PublicAPI]
        public Task<ISubscription<CertificateContract, FilterParameters>> SubscribeAsync(ISubscriptionListener<CertificateContract> listener, string ticker = null, FilterParameters filter = null)
        {
            // Unlike AlertsApi, returns the filtered subscription type and passes ticker and
            // filter, null by default, straight to the feed.
            return feed.SubscribeAsync(listener, ticker, filter);
        }

        [PublicAPI]
        public Task<GetResponse> GetAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // GetRequest is sent with only its Id set.
            return http.PostAsync<GetRequest, GetResponse>("/api/certificate/get", new GetRequest { Id = id }, cancellationToken);
        }

        [PublicAPI]
        public Task<RegisterResponse> RegisterAsync(string partyId, byte[] certificate, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Convert.ToBase64String turns every 3 bytes into 4 characters, so a 300-byte
            // certificate becomes 400 characters. A null array makes it throw before any request
            // is sent.
            return http.PostAsync<RegisterRequest, RegisterResponse>("/api/certificate/register", new RegisterRequest
            {
                PartyId = partyId,
                Certificate = Convert.ToBase64String(certificate),
            }, cancellationToken);
        }

        [PublicAPI]
        public Task<UpdateResponse> UpdateAsync(int id, CertificateContract certificate, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Sends the id beside the full certificate contract.
            return http.PostAsync<UpdateRequest, UpdateResponse>("/api/certificate/update", new UpdateRequest
            {
                Id = id,
                Certificate = certificate,
            }, cancellationToken);
        }

        [PublicAPI]
        public Task<UnregisterResponse> UnregisterAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<UnregisterRequest, UnregisterResponse>("/api/certificate/unregister", new UnregisterRequest
            {
                Id = id,
            }, cancellationToken);
        }

        [PublicAPI]
        public Task<OwnCertificatesResponse> GetOwnCertificatesAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<OwnCertificatesResponse>("/api/certificate/ownCertificates", cancellationToken);
        }

        /// <summary>
        /// Internal: registers by thumbprint instead of raw bytes and reuses RegisterResponse.
        /// </summary>
        internal Task<RegisterResponse> RegisterFromStoreAsync(string partyId, string thumbprint, CancellationToken cancellationToken = default(CancellationToken))
        {
            return http.PostAsync<RegisterFromStoreRequest, RegisterResponse>("/api/certificate/registerFromStore", new RegisterFromStoreRequest
            {
                PartyId = partyId,
                Thumbprint = thumbprint,
            }, cancellationToken);
        }

        internal Task<ListResponse> ListStoreAsync(string partyId, string thumbprint, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Reuses RegisterFromStoreRequest as its body, so listing sends the same party id and
            // thumbprint as registration but returns a ListResponse.
            return http.PostAsync<RegisterFromStoreRequest, ListResponse>("/api/certificate/listStore", new RegisterFromStoreRequest
            {
                PartyId = partyId,
                Thumbprint = thumbprint,
            }, cancellationToken);
        }
    }
}
