using System;
using Newtonsoft.Json;
using JetBrains.Annotations;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Documents.Quotes;
using SELLATIX.ClientAPI.Internal;



namespace SELLATIX.ClientAPI.Documents.FinalTrades
{
	/// <summary>
	/// Confirmed is a non-nullable DateTime, so a missing value in the JSON deserializes to
	/// DateTime.MinValue rather than null.
	/// </summary>
	public sealed class FinalTradeContract : BaseDocumentContract
	{
		/// <summary>
		/// Присоединение к сделке.
		/// </summary>
		[UsedImplicitly, JsonProperty("shortNumber")]
		public string ShortNumber { get; set; }

		/// <summary>
		/// id бэк офисной сделки (приложение 26.1.21).
		/// </summary>
		[UsedImplicitly, JsonProperty("backTradeId")]
		public string BackTradeId { get; set; }
		
		/// <summary>
		/// Комментарий к документу/операции
		/// </summary>
		[JsonProperty("comment")]
		public string Comment { get; set; }

		/// <summary>
		/// Сделка.
		/// </summary>
		[JsonProperty("trade")]
		public string GenericTradeId { get; set; }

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
		/// Идентификатор сделки на стороне 1.
		/// </summary>
		[UsedImplicitly, JsonProperty("party1TradeId")]
		public string ExternalTradeIdentifier1 { get; set; }

		/// <summary>
		/// Идентификатор сделки на стороне 2.
		/// </summary>
		[UsedImplicitly, JsonProperty("party2TradeId")]
		public string ExternalTradeIdentifier2 { get; set; }

		/// <summary>
		/// Код связанного с контрагентом клиента. Выставлять документ можно только в систему котирования на 
		/// Торговую систему одной из своих организаций, если выставляется на другую систему,
		/// документ будет выставлен по связи но параметр в документе заполнен не будет.
		/// </summary>
		[UsedImplicitly, JsonProperty("party1ClientCode")]
		public string Party1ClientCode { get; set; }

		/// <summary>
		/// Тип связи. SameCompany – Компания совпадает. SameGroup - Компании из одной Группы.OnBaSisOfContracrual relationship – На основе договорных отношений: например управление по доверенности.
		/// </summary>
		[UsedImplicitly, JsonProperty("party1ClientRelation")]
		public string Party1ClientRelation { get; set; }

		/// <summary>
		/// Code of the client of the Second Party
		/// </summary>
		[UsedImplicitly, JsonProperty("party2ClientCode")]
		public string Party2ClientCode { get; set; }

		/// <summary>
		/// Relationship between the owner of the Front Trade and its client (basis is contractual=OnBaSisOfContracrual relationship).
		/// </summary>
		[UsedImplicitly, JsonProperty("party2ClientRelation")]
		public string Party2ClientRelation { get; set; }

		/// <summary>
		/// Basis of the relationship between the Owner of the Front Trade and its client (if basis is contractual).
		/// </summary>
		[UsedImplicitly, JsonProperty("party1ClientRelationBasis")]
		public string Party1ClientRelationBasis { get; set; }

		/// <summary>
		/// Relationship between the owner of the Front Trade and its client (basis is contractual=OnBaSisOfContracrual relationship).
		/// </summary>
		[UsedImplicitly, JsonProperty("party2ClientRelationBasis")]
		public string Party2ClientRelationBasis { get; set; }

		/// <summary>
		/// Дополнительные условия.
		/// </summary>
		[UsedImplicitly, JsonProperty("additionalTerms")]
		public string AdditionalTerms { get; set; }

		/// <summary>
		/// Дата совершения сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("tradeDate")]
		public DateTime? TradeDate { get; set; }

		/// <summary>
		/// Контрагент которого необходимо убрать из фильтра привязки к документу.
		/// </summary>
		[UsedImplicitly, JsonProperty("counterparty")]
		public string Counterparty { get; set; }

		/// <summary>
		/// Инструмент.
		/// </summary>
		[UsedImplicitly, JsonProperty("instrument")]
		public string InstrumentId { get; set; }

		/// <summary>
		/// Комментарий «Выложить на ФБ» 
		/// true
		/// («Показывать предложение контрагенту» false).
		/// </summary>
		[UsedImplicitly, JsonProperty("isPublic")]
		public bool IsPublic { get; set; }

		/// <summary>
		/// Direction
		/// </summary>
		[UsedImplicitly, JsonProperty("direction")]
		public OperationDirectionContract Direction { get; set; }

		/// <summary>
		/// Признак, является ли сторона 1 клиентом системы. 
		/// </summary>
		[UsedImplicitly, JsonProperty("isParty1Client")]
		public bool IsParty1Client { get; set; }

		/// <summary>
		/// Признак, является ли сторона 2 клиентом системы. 
		/// </summary>
		[UsedImplicitly, JsonProperty("isParty2Client")]
		public bool IsParty2Client { get; set; }

		/// <summary>
		/// Дата и время подтверждения первой стороной итогового документа сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("confirmed")]
		public DateTime Confirmed { get; set; }

		/// <summary>
		/// Мастер соглашение.
		/// </summary>
		[JsonProperty("masterAgreement")]
		public string MasterAgreement { get; set; }

		/// <summary>
		/// Settlement Details.
		/// </summary>
		[JsonProperty("settlementDetails")]
		public string SettlementDetails { get; set; }
	}
}
