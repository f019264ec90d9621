using JetBrains.Annotations;
using Newtonsoft.Json;
using SELLATIX.ClientAPI.Documents.Matching.Common;

namespace SELLATIX.ClientAPI.Documents
{
	/// <summary>
	/// expand RFS document with required SELLATIX details
	/// </summary>
	[PublicAPI]
	public abstract class BaseDocumentContract
	{
		/// <summary>
		/// Gets or sets document identifier
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("id")]
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets document revision
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("rev")]
		public int Revision { get; set; }

		/// <summary>
		/// Gets or sets document marks
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("marks")]
		public DocumentItem[] Marks { get; set; }

		/// <summary>
		/// Gets or sets document state
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("state")]
		public DocumentStateContract State { get; set; }

		/// <summary>
		/// Gets or sets document validity flag
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("isValid")]
		public bool? IsValid { get; set; }

		/// <summary>
		/// Gets or sets document description to show in document tooltip
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("description")]
		public LocalizedText Description { get; set; }

		/// <summary>
		/// Gets or sets document content
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("content")]
		public string Content { get; set; }

		/// <summary>
		/// Gets or sets document schema version
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("schemaVersion")]
		public string SchemaVersion { get; set; }
	}

	/// <summary>
	/// Contains document error details
	/// </summary>
	public sealed class DocumentErrorContract
	{
		/// <summary>
		/// Gets or sets document error identifier
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("id")]
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets localized document error message
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("message")]
		public LocalizedText Message { get; set; }
	}

	/// <summary>
	/// Contains document state
	/// </summary>
	[PublicAPI]
	public sealed class DocumentStateContract
	{
		/// <summary>
		/// Gets or sets document identifier
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("id")]
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether document is locked
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("isLocked")]
		public bool IsLocked { get; set; }

		/// <summary>
		/// Gets or sets lock owner user id.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("lockOwnerId")]
		public int? LockOwner { get; set; }

		/// <summary>
		/// Gets or sets list of operations that could be performed against the document.
		/// Note: list of operations is determined against current lock status,
		/// so if document is unlocked and can be locked it will return list of operations
		/// that can be done against this document after it will be locked
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("actions")]
		public DocumentOperation[] Actions { get; set; }

		/// <summary>
		/// Gets or sets detailed error message 
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("error")]
		public DocumentErrorContract Error { get; set; }

		/// <summary>
		/// Gets or sets UTC timestamp of the last document update
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("changeDate")]
		public System.DateTime ChangeDate { get; set; }

		/// <summary>
		/// Gets or sets user who changed the document last time.
		/// Note: this can be system user as well
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("changedBy")]
		public int? ChangedBy { get; set; }
	}

	/// <summary>
	/// Reconciliation report whose body is returned as raw XML text inside JSON.
	/// </summary>
	[PublicAPI]
	public sealed class ReconciliationReportContract
	{
		/// <summary>
		/// Gets or sets report's content in xml-format.
		/// </summary>
		[UsedImplicitly]
		[JsonProperty("content")]
		public string Content { get; set; }
	}
}
