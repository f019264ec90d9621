using JetBrains.Annotations;
using Newtonsoft.Json;



namespace SELLATIX.ClientAPI.Documents.GenericTrades
{
	/// <summary>
	/// Every property here is optional: a null value means no restriction on that criterion, so an
	/// empty instance matches all trades except archived ones.
	/// </summary>
	public sealed class FilterParameters
	{
		/// <summary>
		/// Инструменты/группы инструментов, которые могут быть включены в список сделок.
		/// Если значение параметра null, то возвращаются сделки по всем инструментам/группам инструментов.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("instruments")]
		public InstrumentFilter Instruments { get; set; }

		/// <summary>
		/// Контрагенты, отбор по которым ведется в сделках по первой и второй сторонам.
		/// Допускается указывать несколько контрагентов из списка организаций торговой системы.
		/// Если значение параметра null, то возвращаются сделки указанных контрагентов
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("parties")]
		public string[] Parties { get; set; }

		/// <summary>
		/// Этапы жизни сделки, в которых должны находиться документы сделки.
		/// Допускается указывать несколько этапов жизни. Если значение параметра null, то возвращаются сделки в любом этапе.
		/// <para>Допустимые значения: Front, Middle1, Middle2, Back, Final</para>
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("stages")]
		public string[] Stages { get; set; }

		/// <summary>
		/// Этапы жизни сделки, с которых начинался жизненный цикл сделки.
		/// Допускается указывать несколько начальных этапов жизни. Если значение параметра null,
		/// то возвращаются сделки у которых начальный этап жизни любой из представленных в системе.
		/// <para>Допустимые значения: Front, Middle1, Middle2, Back, Final</para>
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("originStages")]
		public string[] OriginStages { get; set; }

		/// <summary>
		/// Состояния обработки документов сделки. Допускается указывать несколько состояний.
		/// Если значение параметра null, то возвращаются сделки с документами в любом состоянии.
		/// <para>Допустимые значения: Null, Processing, Negotiation, Execution, ExecutionReport, Rejected</para>
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("states")]
		public string[] States { get; set; }

		/// <summary>
		/// Мастер соглашения.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("masterAgreements")]
		public string[] MasterAgreements { get; set; }

		/// <summary>
		/// Диапазон дат отбора сделок.
		/// Если значение параметра null (если отсутствуют даты <i>from</i> и <i>to</i>), то возвращаются сделки за любые даты.
		/// Интерпретация параметров <i>from</i> и <i>to</i> идентична правилам, описанным в описании класса <see cref="DatetimeRange"/>
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("date")]
		public DatetimeRange Date { get; set; }

		/// <summary>
		/// Отбор документов сделки, ожидающих подписания на бэк-офисе моей организации ("Backoffice") или контрагентом ("Counterparty").
		/// Если значение параметра null, то в списке будут документы как дожидающиеся моей подписи, так и контрагента. 
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("whoSign")]
		public WhoseAction? WhoSign { get; set; }

		/// <summary>
		/// Признак поиска сделок в архиве. Если для параметра архив указано значение 'true', то список формируется только из закрытых сделок, находящихся в архиве.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("archive")]
		public bool Archive { get; set; }
	}
}
