/*
 * Base JSON shape for a content block: a type enum, arbitrary content, optional lists of long
 * values and a nullable blockquote. Notification derives from it, so these keys appear in
 * notifications too.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Json;
using Newtonsoft.Json;

namespace PostBlocks
{
	internal class PostBlock : PostBlockBases.PostBlockBase
	{
		/// <summary>
		/// Converted by StringCamelCaseEnumConverter rather than Newtonsoft's default, which writes
		/// enums as numbers.
		/// </summary>
		[JsonProperty("type")]
		[JsonConverter(typeof(StringCamelCaseEnumConverter))]
		public PostBlockTypes.PostBlockType Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// Object-typed, so a JSON string, object or array lands here as whatever Newtonsoft
		/// produces for it; callers must check the runtime type.
		/// </summary>
		[JsonProperty("content")]
		public object Content
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return content;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				content = value;
			}
		}

		/// <summary>
		/// Photos, videos and documents are each omitted from output when null, through
		/// DefaultValueHandling.Ignore paired with DefaultValue(null).
		/// </summary>
		[JsonProperty("photos", DefaultValueHandling = DefaultValueHandling.Ignore)]
		[DefaultValue(null)]
		public List<long> Photos
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return photos;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				photos = value;
			}
		}

		[JsonProperty("videos", DefaultValueHandling = DefaultValueHandling.Ignore)]
		[DefaultValue(null)]
		public List<long> Videos
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return videos;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				videos = value;
			}
		}

		[JsonProperty("documents", DefaultValueHandling = DefaultValueHandling.Ignore)]
		[DefaultValue(null)]
		public List<long> Documents
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return documents;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				documents = value;
			}
		}

		/// <summary>
		/// Nullable so that an absent blockquote stays null and is then skipped on output; a value
		/// of 0 is not null and is written.
		/// </summary>
		[JsonProperty("blockquote", DefaultValueHandling = DefaultValueHandling.Ignore)]
		[DefaultValue(null)]
		public long? Blockquote
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return blockquote;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				blockquote = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PostBlock()
		{
		}

		private PostBlockTypes.PostBlockType type;

		private object content;

		private List<long> photos;

		private List<long> videos;

		private List<long> documents;

		private long? blockquote;
	}
}
