/*
 * Abstract base for the instrument subtypes in this namespace, holding the shared id, name, class,
 * flags and product type. Its JsonConverter attribute sends serialization of any
 * InstrumentContract value through a PolymorphicJsonConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SELLATIX.ClientAPI.Instruments
{
	[JsonConverter(typeof(InstrumentContractJsonConverter))]
	public abstract class InstrumentContract
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("name")]
		public LocalizedText Name { get; set; }
		
		[JsonProperty("classId")]
		public string ClassId { get; set; }

		[JsonProperty("xmlElementName")]
		public string XmlElementName { get; set; }

		[JsonProperty("allowOrderBook")]
		public bool AllowOrderBook { get; set; }

		[JsonProperty("isActive")]
		public bool IsActive { get; set; }

		[JsonProperty("productTypeId")]
		public string ProductTypeId { get; set; }

		[JsonProperty("enableMarketData")]
		public bool EnableMarketData { get; set; }

		/// <summary>
		/// An empty closed subclass named by the attribute above; all of its behavior comes from
		/// PolymorphicJsonConverter&lt;InstrumentContract&gt;.
		/// </summary>
		private sealed class InstrumentContractJsonConverter : PolymorphicJsonConverter<InstrumentContract>
		{
		}
	}
}
