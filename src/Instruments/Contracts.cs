/*
 * Request and response contracts for the instrument create, get, list, update, delete and bond
 * parameter calls. Instruments are typed as the abstract InstrumentContract, so every instrument
 * field passes through the PolymorphicJsonConverter attached to that type. Create and update
 * responses pair the instrument with a FieldValidationErrorSet.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SELLATIX.ClientAPI.Coupons;
using SELLATIX.ClientAPI.Documents.Validation;

namespace SELLATIX.ClientAPI.Instruments
{
	internal sealed class CreateRequest
	{
		[JsonProperty("instrument")]
		public InstrumentContract Instrument { get; set; }
	}

	internal sealed class CreateResponse : Response
	{
		/// <summary>
		/// The success result sets Errors to Empty, not null, and leaves Success untouched.
		/// </summary>
		public CreateResponse(InstrumentContract instrument)
		{
			Instrument = instrument;
			Errors = FieldValidationErrorSet.Empty;
		}

		/// <summary>
		/// Success comes from the errors: none gives true, and one or more gives false.
		/// </summary>
		public CreateResponse(FieldValidationErrorSet errors)
		{
			Errors = errors;
			Success = !Errors.HasAny;
		}

		public CreateResponse()
		{
		}

		[JsonProperty("instrument")]
		public InstrumentContract Instrument { get; set; }

		[JsonProperty("errors")]
		public FieldValidationErrorSet Errors { get; set; }
	}

	public sealed class GetRequest
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("includeInactive")]
		public bool IncludeInactive { get; set; }
	}

	public sealed class GetResponse : Response
	{
		[JsonProperty("instrument")]
		public InstrumentContract Instrument { get; set; }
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
	}

	/// <summary>
	/// Elements are typed as the abstract InstrumentContract, and each one goes through the
	/// converter on that type when the list is read.
	/// </summary>
	public sealed class ListResponse : Response
	{
		[JsonProperty("instruments")]
		public ICollection<InstrumentContract> Instruments { get; set; }
	}

	internal sealed class UpdateRequest
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("instrument")]
		public InstrumentContract Instrument { get; set; }
	}

	internal sealed class UpdateResponse : Response
	{
		/// <summary>
		/// A null errors argument is replaced by Empty, so Errors is not null for responses built
		/// here.
		/// </summary>
		public UpdateResponse(InstrumentContract instrument, FieldValidationErrorSet errors = null)
		{
			Instrument = instrument;
			Errors = errors ?? FieldValidationErrorSet.Empty;
		}

		public UpdateResponse()
		{
		}

		[JsonProperty("instrument")]
		public InstrumentContract Instrument { get; set; }

		[JsonProperty("errors")]
		public FieldValidationErrorSet Errors { get; set; }
	}

	/// <summary>
	/// Inputs for the bond parameter calculation: the instrument id, plus the date, quantity and
	/// price to compute for. Silent is sent under the silent key, and its effect is decided by the
	/// server.
	/// </summary>
	public sealed class CalcBondParamsRequest
	{
		[JsonProperty("id")]
		public string Id { get; set; }
		
		[JsonProperty("date")]
		public DateTime Date { get; set; }

		[JsonProperty("quantity")]
		public decimal Quantity { get; set; }

		[JsonProperty("price")]
		public decimal Price { get; set; }

		[JsonProperty("silent")]
		public bool Silent { get; set; }
	}

	/// <summary>
	/// Every output is nullable, so a value the server leaves out reads as null rather than 0.
	/// </summary>
	public sealed class CalcBondParamsResponse : Response
	{
		[JsonProperty("nominalAmount")]
		public decimal? NominalAmount { get; set; }

		[JsonProperty("ncd")]
		public decimal? NCD { get; set; }

		[JsonProperty("parValue")]
		public decimal? ParValue { get; set; }

		[JsonProperty("couponStartDate")]
		public DateTime? CouponStartDate { get; set; }

		[JsonProperty("couponRate")]
		public decimal? CouponRate { get; set; }

		[JsonProperty("periodMultiplier")]
		public decimal? PeriodMultiplier { get; set; }
	}
}
