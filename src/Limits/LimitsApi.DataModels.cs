/*
 * Data shapes for limits: a filter for the limits feed, the limit body sent on create and update,
 * and the response that wraps a returned limit together with its field validation errors.
 * SetLimitResponse builds on LimitResponse, which holds the limit under the "limit" JSON key, and
 * adds the "errors" key.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Validation;
using SELLATIX.ClientAPI.InstrumentClasses;
using SELLATIX.ClientAPI.MarketSectors;

namespace SELLATIX.ClientAPI.Limits
{
    public class FilterParameters
    {
        /// <summary>
        /// Nullable, so a filter can be built without naming a limit type.
        /// </summary>
        [JsonProperty("limitType")]
        public LimitType? LimitType { get; set; }

        [JsonProperty("parties")]
        public string[] PartyIds { get; set; }
    }

    public class LimitContract
    {
        [JsonProperty("limitType")]
        public LimitType LimitType { get; set; }

        [JsonProperty("marketSector")]
        public MarketSectorReducedContract MarketSector { get; set; }

        [JsonProperty("instrumentClass")]
        public InstrumentClassReducedContract InstrumentClass { get; set; }

        [JsonProperty("operationType")]
        public LimitOperationType? OperationType { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Serialized under the key "counteragent", not under a key matching the C# name.
        /// </summary>
        [JsonProperty("counteragent")]
        public string CounterpartyId { get; set; }
        [JsonProperty("value")]
        public decimal? Value { get; set; }

        [JsonProperty("positionVolume")]
        public decimal? PositionVolume { get; set; }
    }

    public abstract class LimitResponse<TLimitContract> : Response
    {
        /// <summary>
        /// Protected, so only derived responses such as SetLimitResponse call these constructors;
        /// the parameterless one lets a serializer create the object before filling its properties.
        /// </summary>
        protected LimitResponse(TLimitContract limit)
        {
            Limit = limit;
        }
        protected LimitResponse() { }



        [JsonProperty("limit")]
        [UsedImplicitly]
        public TLimitContract Limit { get; set; }
    }

    public class SetLimitResponse<TLimitContract> : LimitResponse<TLimitContract>
    {
        public SetLimitResponse(TLimitContract limit, FieldValidationErrorSet errors = null)
            : base(limit)
        {
            // A null errors argument becomes FieldValidationErrorSet.Empty, so Errors is not null
            // after this constructor.
            Errors = errors ?? FieldValidationErrorSet.Empty;
        }
        public SetLimitResponse() { }



        [JsonProperty("errors")]
        [UsedImplicitly]
        public FieldValidationErrorSet Errors { get; set; }
    }
}
