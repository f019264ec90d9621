/*
 * Dictionary lookup contracts. A list call returns each dictionary type name with an entry count.
 * A get call by type name returns that dictionary's entries, each a value with a localized
 * description and a source string.
 */
using Newtonsoft.Json;

namespace SELLATIX.ClientAPI.Dictionaries
{
	public sealed class DictionaryContract
	{
		[JsonProperty("typeName")]
		public string TypeName { get; set; }

		[JsonProperty("entries")]
		public DictionaryEntryContract[] Entries { get; set; }
	}

	public sealed class DictionaryEntryContract
	{
		[JsonProperty("description")]
		public LocalizedText Description { get; set; }

		[JsonProperty("value")]
		public string Value { get; set; }

		[JsonProperty("source")]
		public string Source { get; set; }
	}

	public sealed class DictionaryTypeContract
	{
		[JsonProperty("typeName")]
		public string TypeName { get; set; }

		/// <summary>
		/// The entry count reported for each type in ListResponse, which does not carry the entries
		/// themselves.
		/// </summary>
		[JsonProperty("count")]
		public int Count { get; set; }
	}

	public sealed class GetRequest
	{
		[JsonProperty("typeName")]
		public string TypeName { get; set; }
	}

	public sealed class GetResponse : Response
	{
		[JsonProperty("dictionary")]
		public DictionaryContract Dictionary { get; set; }
	}

	/// <summary>
	/// Has no properties, so it serializes as an empty JSON object and the list call sends no
	/// parameters.
	/// </summary>
	public sealed class ListRequest
	{
	}

	public sealed class ListResponse : Response
	{
		[JsonProperty("dictionaryTypes")]
		public DictionaryTypeContract[] DictionaryTypes { get; set; }
	}
}
