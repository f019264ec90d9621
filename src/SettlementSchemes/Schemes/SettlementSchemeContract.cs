/*
 * Full settlement scheme, sent and received by the scheme calls and by the "settlementSchemes"
 * feed. It links a DepoAccount and a set of settlement accounts by integer id.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SELLATIX.ClientAPI.SettlementSchemes.Schemes
{
	public class SettlementSchemeContract
	{

		[UsedImplicitly]
		[JsonProperty("id")]
		public int Id { get; set; }

		[UsedImplicitly]
		[JsonProperty("name")]
		public string Name { get; set; }

		[UsedImplicitly]
		[JsonProperty("party")]
		public string Party { get; set; }

		[UsedImplicitly]
		[JsonProperty("description")]
		public string Description { get; set; }

		/// <summary>
		/// Nullable, so a JSON null or a missing key leaves this without a value.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("depoAccount")]
		public int? DepoAccount { get; set; }

		[UsedImplicitly]
		[JsonProperty("settlementAccounts")]
		public ICollection<int> SettlementAccounts { get; set; }

		[UsedImplicitly]
		[JsonProperty("partyClient")]
		public string PartyClient { get; set; }

        /// <summary>
        /// Has no JsonProperty attribute, so its JSON name is left to the serializer's naming
        /// settings.
        /// </summary>
        public string Body { get; set; }
	}
}
