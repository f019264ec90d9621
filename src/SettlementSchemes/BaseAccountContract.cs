/*
 * Full account shape, made of the reduced fields plus a Body string sent under "body".
 */
using SELLATIX.ClientAPI.Documents.Validation;
using Newtonsoft.Json;
using JetBrains.Annotations;

namespace SELLATIX.ClientAPI.SettlementSchemes
{
	public class BaseAccountContract : BaseAccountReducedContract
	{
		[UsedImplicitly]
		[JsonProperty("body")]
		public string Body { get; set; }
	}
}
