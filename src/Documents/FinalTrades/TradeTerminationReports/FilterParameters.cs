using Newtonsoft.Json;



namespace SELLATIX.ClientAPI.Documents.FinalTrades.TradeTerminationReports
{
	/// <summary>
	/// Unlike the generic trade filter, this one narrows by a single trade id and termination
	/// states; a null WhoSign covers documents waiting on either side.
	/// </summary>
	public sealed class FilterParameters
	{
		/// <summary>
		/// Id сделки.
		/// </summary>
		[JsonProperty("tradeId")]
		public string TradeId { get; set; }

		/// <summary>
		/// Стадии обработки интересующих документов.
		/// <para/> Допустимые значения: Processing, Confirmation, Termination, TerminationReport. 
		/// </summary>
		[JsonProperty("states")]
		public string[] States { get; set; }

		/// <summary>
		/// Отбор документов, ожидающих подписания на БО моей организации ("Backoffice") или контрагентом ("Counterparty"). 
		/// Если значение параметра null, то в списке будут документы как дожидающиеся моей подписи, так и контрагента. 
		/// </summary>
		[JsonProperty("whoSign")]
		public WhoseAction? WhoSign { get; set; }
	}
}
