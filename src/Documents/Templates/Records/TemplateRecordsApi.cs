/*
 * Defines registered templates: an empty contract over the template base, a filter without the
 * draft filter's amendment flag, and a collection bound to "/api/template/registered/" and the
 * "templateRegistry" feed. Copying a record or starting its amendment both return drafts. For that
 * reason the collection adds non-generic methods that fix the second response type to
 * TemplateDraftContract.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Documents.Extensions;
using SELLATIX.ClientAPI.Documents.Templates.Drafts;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.Templates.Records
{
	public sealed class FilterParameters
	{
		[CanBeNull, UsedImplicitly, JsonProperty("productTypes")]
		public string[] ProductTypes { get; set; }

		[CanBeNull, UsedImplicitly, JsonProperty("masterAgreements")]
		public string[] MasterAgreements { get; set; }

		[CanBeNull, UsedImplicitly, JsonProperty("parties")]
		public string[] Parties { get; set; }

		[CanBeNull, UsedImplicitly, JsonProperty("states")]
		public string[] States { get; set; }
	}

	public sealed class TemplateRecordContract : BaseTemplateContract
	{
	}

    [PublicAPI]
    public sealed class TemplateRecordsApi : DocumentCollection<TemplateRecordContract, FilterParameters>
	{
		internal TemplateRecordsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection) : 
			base (
				http,
				"/api/template/registered/",
                dataFeedConnection.RegisterFeed<TemplateRecordContract, FilterParameters>("templateRegistry")
			)
		{
		}

		/// <summary>
		/// These are new non-generic methods, not overrides. The generic CopyAsync&lt;TCopy&gt; of
		/// the base stays callable, and this one calls it with TemplateDraftContract.
		/// </summary>
		[PublicAPI]
        public Task<CopyDocumentResponse<TemplateRecordContract, TemplateDraftContract>> CopyAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
		{
			return base.CopyAsync<TemplateDraftContract>(id, revision, cancellationToken);
		}

		[PublicAPI]
		public Task<StartAmendDocumentResponse<TemplateRecordContract, TemplateDraftContract>> StartAmendAsync(string id, int revision,
            CancellationToken cancellationToken = default(CancellationToken))
		{
			// base. selects the generic StartAmendAsync of DocumentApiFacade. The request is the
			// same StartAmend POST, and only the response is read with a draft as the amendment
			// type.
			return base.StartAmendAsync<TemplateDraftContract>(id, revision, cancellationToken);
		}
    }
}
