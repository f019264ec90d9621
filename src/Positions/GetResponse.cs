/*
 * Response of a single position lookup; the position is deserialized through PositionContract's
 * polymorphic converter.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Positions
{
    public sealed class GetResponse : Response
    {
        public GetResponse(PositionContract position) =>
            this.Position = position;
        public GetResponse()
        {
        }

        [JsonProperty("position")]
        public PositionContract Position { get; set; }
    }
}
