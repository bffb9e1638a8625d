/*
 * Holds one post as Newtonsoft.Json reads it, binding each property to the snake_case key named in
 * its JsonProperty attribute, and declares a list type that adds nothing to a generic resource
 * base closed over a post-response type.
 */
using System;
using Newtonsoft.Json;

namespace ZendaRiaPosts
{
	internal sealed class ZendaRiaPost : global::ValbeZa.ZendaRia.ZendaRiaServices.Models.IZendaRiaModel
	{
		[JsonProperty("id")]
		public long Id { get; set; }

		[JsonProperty("content")]
		public string Content { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }

		/// <summary>
		/// A missing key leaves a DateTime property at DateTime.MinValue, so absence can't be told
		/// from a real value.
		/// </summary>
		[JsonProperty("created_at")]
		public DateTime CreatedAt { get; set; }

		[JsonProperty("actualized_at")]
		public DateTime ActualizedAt { get; set; }

		[JsonProperty("published_at")]
		public DateTime PublishedAt { get; set; }

		[JsonProperty("entry")]
		public string Entry { get; set; }

		[JsonProperty("entry_id")]
		public string EntryId { get; set; }

		[JsonProperty("owner")]
		public PostOwners.PostOwner Owner { get; set; }

		[JsonProperty("likes")]
		public long Likes { get; set; }

		[JsonProperty("comments")]
		public long Comments { get; set; }

		[JsonProperty("privacy")]
		public string Privacy { get; set; }

		[JsonProperty("place")]
		public AccountInfos.AccountInfo Place { get; set; }

		[JsonProperty("im_like")]
		public bool ImLike { get; set; }

		/// <summary>
		/// Untyped arrays keep their elements as Newtonsoft JToken values for callers to convert.
		/// </summary>
		[JsonProperty("links")]
		public object[] Links { get; set; }

		[JsonProperty("groups")]
		public object[] Groups { get; set; }

		[JsonProperty("documents")]
		public ProviderInfos.ProviderInfo[] Documents { get; set; }

		[JsonProperty("photos")]
		public object[] Photos { get; set; }

		[JsonProperty("videos")]
		public object[] Videos { get; set; }

		[JsonProperty("signal")]
		public object Signal { get; set; }

		/// <summary>
		/// The parameterless constructor lets the serializer create the object before setting its
		/// properties.
		/// </summary>
		public ZendaRiaPost()
		{
		}
	}
}

namespace ZendaRiaPostLists
{
	internal sealed class PostList : ResourceModels.ResourceBase<PostResponses.PostResponse>
	{
		public PostList()
		{
		}
	}
}
