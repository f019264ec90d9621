/*
 * Request and response shapes for currency quote calls, each property mapped to a camelCase JSON
 * key through JsonProperty.
 */
using System;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.CurrencyQuotes
{
	internal sealed class FetchFromCbrRequest
	{
		[JsonProperty("date")]
		public DateTime? Date { get; set; }
	}

	internal sealed class FetchFromCbrResponse : Response
	{
		/// <summary>
		/// Fills both properties when a response is built in code rather than read from JSON.
		/// </summary>
		public FetchFromCbrResponse(DateTime date, string[] currencies)
		{
			Date = date;
			Currencies = currencies;
		}

		/// <summary>
		/// Lets Json.NET create the object and then set Date and Currencies through their setters.
		/// </summary>
		public FetchFromCbrResponse()
		{
		}

		[JsonProperty("date")]
		public DateTime Date { get; set; }

		[JsonProperty("currencies")]
		public string[] Currencies { get; set; }
	}

	public sealed class GetEffectiveQuoteRequest
	{
		[JsonProperty("currency")]
		public string CurrencyId { get; set; }

		[JsonProperty("date")]
		[CanBeNull]
		public DateTime? Date { get; set; }
	}
}
