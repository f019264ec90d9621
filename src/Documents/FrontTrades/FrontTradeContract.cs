using System;
using Newtonsoft.Json;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Documents.Quotes;



namespace SELLATIX.ClientAPI.Documents.FrontTrades
{
	/// <summary>
	/// Document fields such as id and revision come from the base contract; this class adds only
	/// front-stage trade details.
	/// </summary>
	public sealed class FrontTradeContract : BaseDocumentContract
	{
		/// <summary>
		/// Комментарий к документу/операции.
		/// </summary>
		[JsonProperty("comment")]
		public string Comment { get; set; }

		/// <summary>
		/// Сделка.
		/// </summary>
		[JsonProperty("trade")]
		public string GenericTradeId { get; set; }

		/// <summary>
		/// Инструмент.
		/// </summary>
		[JsonProperty("instrument")]
		public string InstrumentId { get; set; }

		/// <summary>
		/// Конфигурационный код стороны 1.
		/// </summary>
		[JsonProperty("party1")]
		public string Party1Id { get; set; }

		/// <summary>
		/// Конфигурационный код стороны 2.
		/// </summary>
		[JsonProperty("party2")]
		public string Party2Id { get; set; }

		/// <summary>
		/// Дата совершения сделки.
		/// </summary>
		[JsonProperty("tradeDate")]
		public DateTime? TradeDate { get; set; }

		/// <summary>
		/// Комментарий «Выложить на ФБ» true («Показывать предложение контрагенту» false).
		/// </summary>
		[JsonProperty("isPublic")]
		public bool IsPublic { get; set; }

		/// <summary>
		/// Направление операции.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("direction")]
		public OperationDirectionContract Direction { get; set; }

		/// <summary>
		/// Признак, является ли сторона 1 клиентом системы. 
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("isParty1Client")]
		public bool IsParty1Client { get; set; }

		/// <summary>
		/// Признак, является ли сторона 2 клиентом системы. 
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("isParty2Client")]
		public bool IsParty2Client { get; set; }

		/// <summary>
		/// Признак наличия связанного клиента на стороне 1. True – связанный клиент есть; False – соответствующего связанного клиента нет. 
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("hasParty1Client")]
		public bool HasParty1Client { get; set; }

		/// <summary>
		/// Конфигурационный код связанного клиента на стороне 1. 
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("party1ClientCode")]
		public string Party1ClientCode { get; set; }

		/// <summary>
		/// Признак наличия связанного клиента на стороне 2. True – связанный клиент есть; False – соответствующего связанного клиента нет. 
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("hasParty2Client")]
		public bool HasParty2Client { get; set; }

		/// <summary>
		/// Конфигурационный код связанного клиента на стороне 2.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("party2ClientCode")]
		public string Party2ClientCode { get; set; }

		/// <summary>
		/// Символьное представление номера сделки на переднем офисе (присоединения).
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("shortNumber")]
		public string ShortNumber { get; set; }

		/// <summary>
		/// Выполняется контроль лимитов: true – для сделки задан должник; false – для сделки не задан должник.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("checkLimits")]
		public bool CheckLimits { get; set; }

		/// <summary>
		/// Цена сделки.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("price")]
		public decimal? Price { get; set; }

		/// <summary>
		/// Объем сделки.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("quantity")]
		public decimal? Quantity { get; set; }

		/// <summary>
		/// Id валюты котировки. 
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("priceCurrency")]
		public string PriceCurrencyId { get; set; }

		/// <summary>
		/// Метод поставки.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("deliveryMethod")]
		public string DeliveryMethod { get; set; }

		/// <summary>
		/// Дата расчетов.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("settlementDate")]
		public DateTime? SettlementDate { get; set; }

		/// <summary>
		/// Дата поставки.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("deliveryDate")]
		public DateTime? DeliveryDate { get; set; }

		/// <summary>
		/// Id валюты расчетов.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("settlementCurrency")]
		public string SettlementCurrencyId { get; set; }

		/// <summary>
		/// Курс обмена.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("exchangeRate")]
		public decimal? ExchangeRate { get; set; }
	}
}
