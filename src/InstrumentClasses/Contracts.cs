/*
 * Request and response contracts for the instrument class create, get, list, update and delete
 * calls. Create and update responses carry the class together with a FieldValidationErrorSet.
 * Their constructors let code build either a successful result or one that reports field errors.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;

namespace SELLATIX.ClientAPI.InstrumentClasses
{
	internal sealed class CreateRequest
	{
		[JsonProperty("instrumentClass")]
		public InstrumentClassContract InstrumentClass { get; set; }
	}

	internal sealed class CreateResponse : Response
	{
		/// <summary>
		/// The success result sets Errors to Empty, never null, and leaves Success untouched.
		/// </summary>
		public CreateResponse(InstrumentClassContract instrumentClass)
		{
			InstrumentClass = instrumentClass;
			Errors = FieldValidationErrorSet.Empty;
		}

		/// <summary>
		/// Success is derived from the errors: an empty set gives true, and any error gives false.
		/// </summary>
		public CreateResponse(FieldValidationErrorSet errors)
		{
			Errors = errors;
			Success = !Errors.HasAny;
		}

		/// <summary>
		/// Used by Json.NET, which fills the properties from the response body.
		/// </summary>
		public CreateResponse()
		{
		}

		[UsedImplicitly]
		[JsonProperty("instrumentClass")]
		public InstrumentClassContract InstrumentClass { get; set; }

		[UsedImplicitly]
		[JsonProperty("errors")]
		public FieldValidationErrorSet Errors { get; set; }
	}

	public sealed class GetRequest
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		/// <summary>
		/// InstrumentClassesApi.GetAsync defaults this to false, so inactive classes are requested
		/// only when the caller opts in.
		/// </summary>
		[JsonProperty("includeInactive")]
		public bool IncludeInactive { get; set; }
	}

	public sealed class GetResponse : Response
	{
		[JsonProperty("instrumentClass")]
		public InstrumentClassContract InstrumentClass { get; set; }
	}

	internal sealed class DeleteRequest
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("force")]
		public bool Force { get; set; }
	}

	internal sealed class DeleteResponse : Response
	{
	}

	public sealed class ListRequest
	{
		[JsonProperty("includeInactive")]
		public bool IncludeInactive { get; set; }

		[JsonProperty("marketSectorId")]
		public string MarketSectorId { get; set; }
	}

	public sealed class ListResponse : Response
	{
		[JsonProperty("instrumentClasses")]
		public ICollection<InstrumentClassContract> InstrumentClasses { get; set; }
	}

	internal sealed class UpdateRequest
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("instrumentClass")]
		public InstrumentClassContract InstrumentClass { get; set; }
	}

	internal sealed class UpdateResponse : Response
	{
		public UpdateResponse(InstrumentClassContract instrumentClass, FieldValidationErrorSet errors = null)
		{
			InstrumentClass = instrumentClass;
			// A null errors argument becomes Empty, so Errors is never null for responses built
			// through this constructor.
			Errors = errors ?? FieldValidationErrorSet.Empty;
		}

		public UpdateResponse()
		{
		}

		[JsonProperty("instrumentClass")]
		public InstrumentClassContract InstrumentClass { get; set; }

		[JsonProperty("errors")]
		public FieldValidationErrorSet Errors { get; set; }
	}
}
