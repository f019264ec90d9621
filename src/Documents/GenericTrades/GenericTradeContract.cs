using System;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Documents.GenericTrades
{
	/// <summary>
	/// Read-only snapshot of a trade across all its stages; the stage ids stay null for stages the
	/// trade has not reached.
	/// </summary>
	public sealed class GenericTradeContract
	{
		/// <summary>
		/// Внутренний идентификатор сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("id")]
		public string Id { get; set; }

		/// <summary>
		/// Присоединение к сделке.
		/// </summary>
		[UsedImplicitly, JsonProperty("shortNumber")]
		public string ShortNumber { get; set; }

		/// <summary>
		/// Признак активности сделки. Сделка активна, если  предыдущих Id сделок нет и активной правки нет.
		/// </summary>
		[UsedImplicitly, JsonProperty("activeId")]
		public string ActiveId { get; set; }

		/// <summary>
		/// Id документа Сделка на переднем офисе.
		/// </summary>
		[UsedImplicitly, JsonProperty("frontTradeId")]
		public string FrontTradeId { get; set; }

		/// <summary>
		/// Id документа Сделка на промежуточном этапе 1.
		/// </summary>
		[UsedImplicitly, JsonProperty("middleTrade1Id")]
		public string MiddleTrade1Id { get; set; }

		/// <summary>
		/// Id документа Сделка на промежуточном этапе 2.
		/// </summary>
		[UsedImplicitly, JsonProperty("middleTrade2Id")]
		public string MiddleTrade2Id { get; set; }

		/// <summary>
		/// Id документа Сделка на заднем офисе.
		/// </summary>
		[UsedImplicitly, JsonProperty("backTradeId")]
		public string BackTradeId { get; set; }

		/// <summary>
		/// Id документа Сделка, фиксирующая и детализирующая исполнение сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("finalTradeId")]
		public string FinalTradeId { get; set; }

		/// <summary>
		/// Last Underlying Trade Id for FXSpot in All Positions from the Origin Position.
		/// </summary>
		[UsedImplicitly, JsonProperty("crossTradeId")]
		public string CrossTradeId { get; set; }

		/// <summary>
		/// Номер последней ревизии в сделке или null, если активная правка отсутствует.
		/// </summary>
		[UsedImplicitly, JsonProperty("activeRevision")]
		public int? ActiveRevision { get; set; }

		/// <summary>
		/// Counterparty from previous stage.
		/// </summary>
		[UsedImplicitly, JsonProperty("counterparty")]
		public string CounterpartyId { get; set; }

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
		/// Инструмент.
		/// </summary>
		[UsedImplicitly, JsonProperty("instrument")]
		public string InstrumentCode { get; set; }

		/// <summary>
		/// Дата совершения сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("tradeDate")]
		public DateTime? TradeDate { get; set; }
		
		/// <summary>
		/// Состояние обработки документов сделки.
		/// Может принимать  одно из значений:
		/// Processing - сделка находится в работе; 
		/// Negotiation - по одному или нескольким промежуточным документам организуется процесс согласования; 
		/// Rejected - сделка отвергнута; 
		/// Execution - сделка исполняется; 
		/// ExecutionReport - сделка прекращена на основе соответствующего отчета, подписанного сторонами.
		/// </summary>
		[UsedImplicitly, JsonProperty("state")]
		public string State { get; set; }

		/// <summary>
		/// Признак корректности данных сделки. Данные сделки корректны, если сделка возможна теоретически. 
		/// </summary>
		[UsedImplicitly, JsonProperty("isValid")]
		public bool? IsValid { get; set; }
		
		/// <summary>
		/// Операции над документом сделки, которые можно произвести исходя из настроек системы, прав пользователя и статуса активного документа.
		/// <para/> Операции: создание "create" / чтение "read" / аннулирование удаление "delete" / запрос корректировки "amend"
		/// /прекратить сделку "terminate" / соорудить более поздний документ "createNextStage" / расторгнуть "reject" /
		/// выражения согласия или несогласия с представленным документом "agreeDisagree" / подписать днем T "sign"/ подписание специального отчета без изменения состояния документов "acknowledge" / удалить подпись документа "removeSign" /
		/// корректировка документа, изменяющая его состояние "amendState"
		/// </summary>
		[UsedImplicitly, JsonProperty("actions")]
		public DocumentOperation[] Actions { get; set; }
		
		/// <summary>
		/// Доступность всех операций на этапах жизни документа. 
		/// True – все операции заблокированы. 
		/// False - доступны все операции, определенные в поле "actions".
		/// </summary>
		[UsedImplicitly, JsonProperty("isLocked")]
		public bool IsLocked { get; set; }

		/// <summary>
		/// Дата и время последней активности сделки в системе.
		/// </summary>
		[UsedImplicitly, JsonProperty("changeDate")]
		public DateTime? ChangeDate { get; set; }

		/// <summary>
		/// Описание сделки.
		/// </summary>
		[UsedImplicitly, JsonProperty("description")]
		public LocalizedText Description { get; set; }

		/// <summary>
		/// Шаблон, по которому создавалась данная сделка.
		/// </summary>
		[UsedImplicitly, JsonProperty("templateId")]
		public string TemplateId { get; set; }

		/// <summary>
		/// Номер сделки, присвоенный контрагентом.
		/// </summary>
		[UsedImplicitly, JsonProperty("anotherExternalIdentifier")]
		public string AnotherExternalIdentifier { get; set; }

		/// <summary>
		/// Номер сделки, присвоенный мной.
		/// </summary>
		[UsedImplicitly, JsonProperty("myExternalIdentifier")]
		public string MyExternalIdentifier { get; set; }

		/// <summary>
		/// Состояние корректировки. 
		/// <para/> Допустимые значения: null, Processing, Confirmation, Adjustment, AdjustmentReport.
		/// </summary>
		[UsedImplicitly, JsonProperty("amendmentState")]
		public string AmendmentState { get; set; }

		/// <summary>
		/// Состояние прекращения. 
		/// <para/> Допустимые значения: null, Processing, Confirmation, Termination, TerminationReport.
		/// </summary>
		[UsedImplicitly, JsonProperty("terminationState")]
		public string TerminationState { get; set; }

		/// <summary>
		/// Состояние исполнения на задней стадии жизни сделки. 
		/// <para/>Допустимые значения: null, Processed, Registered, Confirmed, Accepted.
		/// </summary>
		[UsedImplicitly, JsonProperty("executionState")]
		public string ExecutionState { get; set; }
		
		/// <summary>
		/// Выполняется контроль лимитов.
		/// <para>true: для сделки задан должник; </para><para>false: для сделки не задан должник.</para>
		/// </summary>
		[UsedImplicitly, JsonProperty("checkLimits")]
		public bool CheckLimits { get; set; }

		/// <summary>
		/// OriginStage - горизонт сделки: "front", "middle1", "middle2", "back", "final"
		/// </summary>
		[UsedImplicitly, JsonProperty("originStage")]
		public string OriginStage { get; set; }

		/// <summary>
		/// Идентификатор позиции, в которую зачтен документ, или null, если документ не зачтен в позицию.
		/// </summary>
		[UsedImplicitly, JsonProperty("positionId")]
		public int? PositionId { get; set; }

		/// <summary>
		/// Сделка исключена из позиции.
		/// <para>True – сделка исключена из позиции (дополнительный FXSPOT по сделке с указанным TheoreticalProfitLossDate);</para>
		/// <para>False – сделка не исключена из позиции, если, например, она является Connecting FXSPOT.</para>
		/// </summary>
		[UsedImplicitly, JsonProperty("notCountedInPosition")]
		public bool? NotCountedInPosition { get; set; }
	}
}
