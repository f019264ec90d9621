/*
 * Unsecured loan instrument tagged "UnsecuredLoan": a currency plus a loan term given both as an
 * id and as localized text.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Instruments
{
	[PolymorphicJsonType("UnsecuredLoan")]
	public sealed class UnsecuredLoanContract : InstrumentContract
	{
		[JsonProperty("currency")]
		public string Currency { get; set; }

		[JsonProperty("loanTermId")]
		public string LoanTermId { get; set; }

		[JsonProperty("loanTerm")]
		public LocalizedText LoanTerm { get; set; }
	}
}
