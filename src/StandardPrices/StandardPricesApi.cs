/*
 * Maps each standard-price operation onto one POST through the shared HTTP client, so each call is
 * authorized and has its error replies turned into exceptions by that client. Recalculation runs
 * on the server: a start call returns an id, and the caller then uses that id to poll status,
 * fetch the result, or cancel.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.StandardPrices
{
	internal sealed class StandardPricesApi
	{
		private readonly SellatixHttpClient http;

		public StandardPricesApi(SellatixHttpClient http)
		{
			this.http = http;
		}

		internal Task<CalcPriceResponse> CalcAsync(decimal price, string currency, DateTime? date = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			return http.PostAsync<CalcPriceRequest, CalcPriceResponse>("/api/stdprice/calc", new CalcPriceRequest { Price = price, CurrencyId = currency, Date = date }, cancellationToken);
		}

		internal Task<StartRecalculationResponse> StartQuoteRecalculationAsync(CancellationToken cancellationToken = default(CancellationToken))
		{
			// Start calls send an empty {} body and return at once with the operation id, not the
			// outcome.
			return http.PostAsync<StartRecalculationResponse>("/api/stdprice/startRecalcQuotes", cancellationToken);
		}

		internal Task<StartRecalculationResponse> StartTradeRecalculationAsync(CancellationToken cancellationToken = default(CancellationToken))
		{
			return http.PostAsync<StartRecalculationResponse>("/api/stdprice/startRecalcTrades", cancellationToken);
		}

		internal Task<OperationStatusResponse> QueryRecalculationStatusAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken))
		{
			return http.PostAsync<OperationStatusRequest, OperationStatusResponse>("/api/stdprice/queryRecalcStatus", new OperationStatusRequest { Id = id }, cancellationToken);
		}

		/// <summary>
		/// Uses the same id as the status query; no completion check is made here, so callers
		/// decide when to ask.
		/// </summary>
		internal Task<RecalculationResponse> QueryRecalculationResultAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken))
		{
			return http.PostAsync<OperationStatusRequest, RecalculationResponse>("/api/stdprice/queryRecalcResult", new OperationStatusRequest { Id = id }, cancellationToken);
		}

		internal Task CancelRecalculationAsync(Guid id, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The reply body is discarded; the task only completes or faults.
			return http.PostAsync<OperationStatusRequest, Response.EmptyResponse>("/api/stdprice/cancelRecalc", new OperationStatusRequest { Id = id }, cancellationToken);
		}
	}
}
