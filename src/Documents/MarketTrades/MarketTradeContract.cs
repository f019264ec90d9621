using System;
using Newtonsoft.Json;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;



namespace SELLATIX.ClientAPI.Documents.MarketTrades
{
	/// <summary>
	/// Контракт описывает рыночную сделку. 
	/// </summary>
	public sealed class MarketTradeContract
	{
		/// <summary>
		/// Id сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("id")]
		public int Id { get; set; }

		/// <summary>
		/// Дата сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("date")]
		public DateTime TradeDate { get; set; }

		/// <summary>
		/// Инструмент. 
		/// </summary>
		[UsedImplicitly, JsonProperty("instrument")]
		public string InstrumentId { get; set; }

		/// <summary>
		/// Описание сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("description")]
		public LocalizedText Description { get; set; }

		/// <summary>
		/// Цена сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("price")]
		public decimal? Price { get; set; }

		/// <summary>
		/// Цена сделки в пунктах (стандартная котировка).
		/// </summary>
		[UsedImplicitly, JsonProperty("standardPrice")]
		public decimal? StandardPrice { get; set; }

		/// <summary>
		/// Объем сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("quantity")]
		public decimal? Quantity { get; set; }

		/// <summary>
		/// Id валюты котировки. 
		/// </summary>
		[UsedImplicitly, JsonProperty("priceCurrency")]
		public string PriceCurrencyId { get; set; }

		/// <summary>
		/// XML-представление сделки. 
		/// </summary>
		[UsedImplicitly, JsonProperty("content")]
		public string Content { get; set; }

		/// <summary>
		/// Признак установки (не null и не пустая строка) в поле <see cref="Content" />. 
		/// Например, при выполнении запросов на получение списков сделок, поле <see cref="Content"/> возвращается как пустая строка, но фактически содержимое xml-представления записано в сделку.
		/// В этом случае в поле <see cref="XmlExists"/> записано true, а поле  <see cref="Content"/> остается пустым.
		/// </summary>
		[UsedImplicitly, JsonProperty("xmlExists")]
		public bool XmlExists { get; set; }

		/// <summary>
		/// Версия XSD-схемы, на основе которой был получен xml-документ.
		/// </summary>
		[UsedImplicitly, JsonProperty("schemaVersion")]
		public string SchemaVersion { get; set; }
	}
}
