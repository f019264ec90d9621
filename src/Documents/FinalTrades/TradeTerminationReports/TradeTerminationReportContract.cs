using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;



namespace SELLATIX.ClientAPI.Documents.FinalTrades.TradeTerminationReports
{
	/// <summary>
	/// Links a termination report back to both the generic trade and the final trade it ends, so
	/// both ids identify what is being terminated.
	/// </summary>
	public sealed class TradeTerminationReportContract : BaseDocumentContract
	{
		/// <summary>
		/// Присоединение к сделке.
		/// </summary>
		[UsedImplicitly, JsonProperty("shortNumber")]
		public string ShortNumber { get; set; }

		/// <summary>
		/// Сделка.
		/// </summary>
		[JsonProperty("trade")]
		public string GenericTradeId { get; set; }

		/// <summary>
		/// Итоговая сделка.
		/// </summary>
		[JsonProperty("finalTradeId")]
		public string FinalTradeId { get; set; }

		/// <summary>
		/// Конфигурационный код стороны 1.
		/// </summary>
		[UsedImplicitly, JsonProperty("party1")]
		public string Party1Id { get; set; }

		/// <summary>
		/// Конфигурационный код стороны 2.
		/// </summary>
		[UsedImplicitly, JsonProperty("party2")]
		public string Party2Id { get; set; }

		/// <summary>
		/// Counterparty from previous stage
		/// </summary>
		[UsedImplicitly, JsonProperty("counterparty")]
		public string Counterparty { get; set; }

		/// <summary>
		/// Инструмент.
		/// </summary>
		[UsedImplicitly, JsonProperty("instrument")]
		public string InstrumentId { get; set; }

		/// <summary>
		/// Комментарий к документу/операции
		/// </summary>
		[JsonProperty("comment")]
		public string Comment { get; set; }
	}
}
