/*
 * Holds a message payload for Newtonsoft.Json. Its kind is written under "type" as a camel-case
 * string, alongside an untyped content value. Optional lists of long ids for photos, videos and
 * documents and an optional blockquote id complete it.
 */
using System.Collections.Generic;
using ValbeZa.Plugins.Json;
using Newtonsoft.Json;
using ContentKind = MessageTypes.MessageType;

internal class MessageContent : IDataModel
{
	private ContentKind contentType;
	/// <summary>
	/// Typed as object, so the JSON written follows the runtime value. When read, it holds whatever
	/// Newtonsoft builds for an untyped token, such as a JObject.
	/// </summary>
	private object content;
	private List<long> photos;
	private List<long> videos;
	private List<long> documents;
	private long? blockquote;

	[Newtonsoft.Json.JsonPropertyAttribute("type")]
	[Newtonsoft.Json.JsonConverter(typeof(StringCamelCaseEnumConverter))]
	public ContentKind ContentType {
		get {
			return contentType;
		}
		set {
			contentType = value;
		}
	}

	[Newtonsoft.Json.JsonPropertyAttribute("content")]
	public object Content {
		get {
			return content;
		}
		set {
			content = value;
		}
	}

	/// <summary>
	/// DefaultValue null paired with DefaultValueHandling.Ignore drops the key when the list is
	/// null. The properties below use the same pattern.
	/// </summary>
	[System.ComponentModel.DefaultValue((string)null)]
	[Newtonsoft.Json.JsonPropertyAttribute("photos", DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
	public List<long> Photos
	{
		get {
			return photos;
		}
		set {
			photos = value;
		}
	}

	[System.ComponentModel.DefaultValue((string)null)]
	[Newtonsoft.Json.JsonPropertyAttribute("videos", DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
	public List<long> Videos {
		get {
			return videos;
		}
		set {
			videos = value;
		}
	}

	[System.ComponentModel.DefaultValue((string)null)]
	[Newtonsoft.Json.JsonPropertyAttribute("documents", DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
	public List<long> Documents
	{
		get
		{
			return documents;
		}
		set
		{
			documents = value;
		}
	}

	[System.ComponentModel.DefaultValue((string)null)]
	[Newtonsoft.Json.JsonPropertyAttribute("blockquote", DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
	public long? Blockquote {
		get {
			return blockquote;
		}
		set {
			blockquote = value;
		}
	}
}
