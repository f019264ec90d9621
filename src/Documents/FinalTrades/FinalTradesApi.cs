using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Extensions;
using SELLATIX.ClientAPI.Documents.FinalTrades.TradeAmendments;
using SELLATIX.ClientAPI.Documents.FinalTrades.TradeTerminationReports;
using SELLATIX.ClientAPI.Documents.Quotes;
using SELLATIX.ClientAPI.Internal;



namespace SELLATIX.ClientAPI.Documents.FinalTrades
{
	/// <summary>
	/// Итоговые сделки.
	/// </summary>
	[PublicAPI]
	public sealed class FinalTradesApi : DocumentApiFacade<FinalTradeContract>
	{
		/// <summary>
		/// The trailing slash in the prefix matters because MakeUrl appends operation names
		/// directly to it.
		/// </summary>
		internal FinalTradesApi(SellatixHttpClient http)
            : base(http, "/api/finalTrade/")
		{
		}

		/// <summary>
		/// Создать новый документ на основе текущего. AmendReuse.
		/// </summary>
		/// <param name="id">Id текущего документа.</param>
		/// <param name="revision">Номер ревизии текущего документа.</param>
		[PublicAPI]
		public Task<CopyDocumentResponse<FinalTradeContract, QuoteContract>> CopyAsync(string id, int revision,
			CancellationToken cancellationToken = default(CancellationToken))
		{
			// The copy response carries both the new final trade and a related quote, hence the
			// two type arguments.
			return Http.PostAsync<CopyDocumentRequest, CopyDocumentResponse<FinalTradeContract, QuoteContract>>(
				MakeUrl(DocumentOperation.Copy),
				new CopyDocumentRequest(id, revision), cancellationToken);
		}
		
		/// <summary>
		/// Создать корректировку текущего документа со сведениями, соответствующими состоянию исходного документа.
		/// </summary>
		/// <param name="id">Id текущего документа.</param>
		/// <param name="revision">Номер ревизии текущего документа.</param>
		[PublicAPI]
		public Task<StartAmendDocumentResponse<FinalTradeContract, TradeAmendmentContract>> StartAmendAsync(string id, int revision,
			CancellationToken cancellationToken = default(CancellationToken))
		{
			// The revision is sent with the id so the server can tell which version of the
			// document the amendment starts from; the amendment is read as the amendment it is.
			return Http.PostAsync<StartAmendDocumentRequest, StartAmendDocumentResponse<FinalTradeContract, TradeAmendmentContract>>(
				MakeUrl(DocumentOperation.StartAmend),
				new StartAmendDocumentRequest(id, revision), cancellationToken);
		}

		/// <summary>
		/// Прекратить действие текущего документа.
		/// </summary>
		/// <param name="id">Id текущего документа.</param>
		/// <param name="revision">Номер ревизии текущего документа.</param>
		[PublicAPI]
		public Task<StartTerminationDocumentResponse<FinalTradeContract, TradeTerminationReportContract>> StartTerminationAsync(string id, int revision,
			CancellationToken cancellationToken = default(CancellationToken))
		{
			// Termination uses the same id and revision pair as amendment, and its response types
			// the related document as a termination report.
			return Http.PostAsync<StartTerminationDocumentRequest, StartTerminationDocumentResponse<FinalTradeContract, TradeTerminationReportContract>>(
				MakeUrl(DocumentOperation.StartTermination),
				new StartTerminationDocumentRequest(id, revision), cancellationToken);
		}

		/// <summary>
		/// Получить id файла для загрузки xml.
		/// </summary>
		/// <param name="id">Id документа</param>
		/// <returns>Ссылка на активную версию документа в формате xml.</returns>
		[PublicAPI]
		public Task<GetFileLinkResponse> GetFileLinkAsync(string id, 
			CancellationToken cancellationToken = default(CancellationToken))
		{
			// The URL is fixed rather than built through MakeUrl, so changing the facade prefix
			// does not move this endpoint.
			return Http.PostAsync<GetFileLinkRequest, GetFileLinkResponse>(
				"/api/finalTrade/getFileLink", new GetFileLinkRequest { Id = id }, cancellationToken);
		}

		/// <summary>
		/// Используя полученный id получает файл.
		/// </summary>
		/// <param name="link">Объект, на который нужно перейти xml</param>
		[PublicAPI]
		public Task<byte[]> GetFileLinkAsync(GetFileLinkResponse link, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Format "D" gives the hyphenated 36-character GUID form, for example
			// 00000000-0000-0000-0000-000000000000. Passing a null link throws here, before any
			// request is made.
			return Http.GetBytesAsync("/api/finalTradeFiles/get?guid=" + System.Uri.EscapeDataString(link.Id.ToString("D")), cancellationToken);
		}
	}
	
	/// <summary>
	/// Sent as the body of the file-link request; only the document id is needed.
	/// </summary>
	public class GetFileLinkRequest
	{
		/// <summary>
		/// уникальный идентификатор документа
		/// </summary>
		[JsonProperty("id")]
		public string Id { get; set; }
	}

	/// <summary>
	/// Id is the file GUID that the byte download overload uses; Url is returned but is not read by
	/// this library.
	/// </summary>
	public class GetFileLinkResponse: Response
	{
		/// <summary>
		/// уникальный идентификатор xml-файла (не хранится в БД)
		/// </summary>
		[JsonProperty("id")]
		public System.Guid Id { get; set; }

		/// <summary>
		/// Ссылка на xml-файл в интернете
		/// </summary>
		[JsonProperty("url")]
		public string Url { get; set; }
	}
}
