/*
 * Posts currency quote requests through the shared HTTP client. One method is a public lookup of a
 * single currency's effective quote; the other is an internal call to the fetchFromCbr endpoint.
 */
using SELLATIX.ClientAPI.Internal;
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using System.Threading;

namespace SELLATIX.ClientAPI.CurrencyQuotes
{
    [PublicAPI]
    public sealed class CurrencyQuotesApi
    {
        readonly SellatixHttpClient http;

        internal CurrencyQuotesApi(SellatixHttpClient http)
        {
            this.http = http;
        }

        [PublicAPI]
        public Task<GetEffectiveQuoteResponse> GetAsync(string currencyId, DateTime? date = null, CancellationToken cancellationToken = default)
        {
            // The date is optional and passed through unchanged, so null reaches the request's
            // Date, even though the response's Date is non-nullable.
            return http.PostAsync<GetEffectiveQuoteRequest, GetEffectiveQuoteResponse>("/api/currencyQuote/get", new GetEffectiveQuoteRequest
            {
                CurrencyId = currencyId, Date = date
            }, cancellationToken);
        }

        /// <summary>
        /// Internal, so only code in this assembly can call it. It takes just an optional date and
        /// no currency.
        /// </summary>
        internal Task<FetchFromCbrResponse> FetchFromCbrAsync(DateTime? date = null, CancellationToken cancellationToken = default)
        {
            return http.PostAsync<FetchFromCbrRequest, FetchFromCbrResponse>("/api/currencyQuote/fetchFromCbr", new FetchFromCbrRequest
            {
                Date = date
            }, cancellationToken);
        }
    }
}
