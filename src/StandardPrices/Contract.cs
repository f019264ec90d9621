/*
 * Defines the JSON shapes for the standard-price calculation and recalculation calls, with
 * JsonProperty giving each wire name. Requests have parameterless constructors so Newtonsoft can
 * create them, and responses derive from Response. A recalculation start returns an id that
 * OperationStatusRequest then carries to the status, result and cancel calls.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.StandardPrices
{
	internal sealed class CalcPriceRequest
	{
		[JsonProperty("instrumentId")]
		public string InstrumentId { get; set; }

		[JsonProperty("price")]
		public decimal Price { get; set; }

		/// <summary>
		/// Sent as "currency", not currencyId.
		/// </summary>
		[JsonProperty("currency")]
		public string CurrencyId { get; set; }

		/// <summary>
		/// A null date is still written, as "date": null, since the client's serializer settings
		/// keep nulls.
		/// </summary>
		[JsonProperty("date")]
		public System.DateTime? Date { get; set; }

		public CalcPriceRequest()
		{
			//required for Json deserializer
		}
	}

	internal sealed class CalcPriceResponse : Response
	{
		public CalcPriceResponse()
		{
			//required for Json deserializer
		}

		public CalcPriceResponse(decimal? standardPrice, string standardCurrencyId)
		{
			StandardPrice = standardPrice;
			StandardCurrencyId = standardCurrencyId;
		}

		/// <summary>
		/// Nullable, so a reply without a standard price leaves it null rather than zero.
		/// </summary>
		[JsonProperty("standardPrice")]
		public decimal? StandardPrice { get; set; }

		[JsonProperty("standardCurrency")]
		public string StandardCurrencyId { get; set; }
	}

	public sealed class OperationStatusRequest
	{
		[JsonProperty("id")]
		public System.Guid Id { get; set; }

		public OperationStatusRequest()
		{
			//required for Json deserializer
		}
	}

	public sealed class OperationStatusResponse : Response
	{
		[JsonProperty("progress")]
		public int Progress { get; set; }

		[JsonProperty("status")]
		public string Status { get; set; }

		[JsonProperty("state")]
		public string State { get; set; }

		[JsonProperty("isCompleted")]
		public bool IsCompleted { get; set; }
	}

	internal sealed class RecalculationRequest
	{
		/// <summary>
		/// The wire names are "trades" and "quotes".
		/// </summary>
		[JsonProperty("trades")]
		public bool ProcessMarketTrades { get; set; }

		[JsonProperty("quotes")]
		public bool ProcessQuotes { get; set; }

		public RecalculationRequest()
		{
			//required for Json deserializer
		}
	}

	internal sealed class RecalculationResponse : Response
	{
		[JsonProperty("count")]
		public int Count { get; set; }

		[JsonProperty("failures")]
		public string[] Failures { get; set; }
	}

	public sealed class StartRecalculationResponse : Response
	{
		[JsonProperty("id")]
		public System.Guid Id { get; set; }
	}
}
