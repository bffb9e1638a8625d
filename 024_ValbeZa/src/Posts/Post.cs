/*
 * Small sealed JSON model holding a post's text, its owner and its creation time. Unlike
 * PostBlock, content is a string here, so a JSON object under that key makes Newtonsoft throw
 * instead of filling the property.
 */
using System;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Posts
{
	internal sealed class Post
	{
		[JsonProperty("content")]
		public string Content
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

		[JsonProperty("owner")]
		public OwnerInfos.OwnerInfo Owner
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return owner;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				owner = value;
			}
		}

		/// <summary>
		/// Non-nullable, so a missing created_at yields DateTime.MinValue.
		/// </summary>
		[JsonProperty("created_at")]
		public DateTime CreatedAt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return createdAt;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				createdAt = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Post()
		{
		}

		private string content;

		private OwnerInfos.OwnerInfo owner;

		private DateTime createdAt;
	}
}
