/*
 * Defines the draft-template API: a filter, a draft contract, and a collection bound to
 * "/api/template/draft/" and a feed registered as "templateDrafts". The filter becomes the TFilter
 * of DocumentCollection, which requires a class with a parameterless constructor.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.DataFeed;
using SELLATIX.ClientAPI.Internal;

namespace SELLATIX.ClientAPI.Documents.Templates.Drafts
{
	[UsedImplicitly]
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

		/// <summary>
		/// The JSON name "amendments" maps to AmendmentsOnly. Being nullable, a filter can leave it
		/// unset.
		/// </summary>
		[CanBeNull, UsedImplicitly, JsonProperty("amendments")]
		public bool? AmendmentsOnly { get; set; }
	}

	public sealed class TemplateDraftContract : BaseTemplateContract
	{
		[UsedImplicitly, JsonProperty("amendment")]
		public bool IsAmendment { get; set; }

		[UsedImplicitly, JsonProperty("target")]
		public string TargetId { get; set; }
	}

    [PublicAPI]
    public sealed class TemplateDraftsApi : DocumentCollection<TemplateDraftContract, FilterParameters>
	{
		/// <summary>
		/// RegisterFeed runs during construction, before the base stores the feed, so each new
		/// TemplateDraftsApi registers a feed on the connection.
		/// </summary>
		internal TemplateDraftsApi(SellatixHttpClient http, DataFeedConnection dataFeedConnection) : 
			base (http, "/api/template/draft/", dataFeedConnection.RegisterFeed<TemplateDraftContract, FilterParameters>("templateDrafts"))
		{
		}
	}
}
