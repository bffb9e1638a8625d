/*
 * Describes a notification as a JSON object by extending PostBlock, so the inherited type,
 * content, photos, videos, documents and blockquote keys sit beside the notification's own title,
 * content versions, links, flags, timestamps, place and owner. Newtonsoft maps each property to
 * its key through JsonProperty, and the parameterless constructor lets it create the object before
 * setting properties. Every accessor only reads or writes its backing field, so no value is
 * checked or derived.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using PostBlocks;

namespace Notifications
{
	internal class Notification : PostBlock
	{
		[JsonProperty("title")]
		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return title;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				title = value;
			}
		}

		/// <summary>
		/// Read from the key "new"; the same NotificationContentVersion type also backs trash and
		/// progress, so the three keys share one shape.
		/// </summary>
		[JsonProperty("new")]
		public NotificationContentVersions.NotificationContentVersion NewVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return newVersion;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				newVersion = value;
			}
		}

		[JsonProperty("trash")]
		public NotificationContentVersions.NotificationContentVersion Trash
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return trash;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				trash = value;
			}
		}

		[JsonProperty("progress")]
		public NotificationContentVersions.NotificationContentVersion Progress
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return progress;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				progress = value;
			}
		}

		/// <summary>
		/// With DefaultValueHandling.Ignore and a default of null, Newtonsoft leaves out the links
		/// key when serializing a notification whose list is null; an empty list is not null and is
		/// still written as [].
		/// </summary>
		[JsonProperty("links", DefaultValueHandling = DefaultValueHandling.Ignore)]
		[DefaultValue(null)]
		public List<long> Links
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return links;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				links = value;
			}
		}

		[JsonProperty("processing")]
		public bool Processing
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return processing;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				processing = value;
			}
		}

		/// <summary>
		/// A missing created_at or updated_at leaves DateTime.MinValue, since the type is a
		/// non-nullable struct and no default is set.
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

		[JsonProperty("place")]
		public NotificationPlaces.NotificationPlace Place
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return place;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				place = value;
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

		[JsonProperty("updated_at")]
		public DateTime UpdatedAt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return updatedAt;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				updatedAt = value;
			}
		}

		/// <summary>
		/// These bools lack default handling, so false is serialized and a missing key deserializes
		/// to false, which cannot be told apart from an explicit false.
		/// </summary>
		[JsonProperty("im_like")]
		public bool ImLike
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return imLike;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				imLike = value;
			}
		}

		[JsonProperty("alert")]
		public bool Alert
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return alert;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				alert = value;
			}
		}

		[JsonProperty("unread")]
		public bool Unread
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return unread;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				unread = value;
			}
		}

		/// <summary>
		/// Typed as object, so Newtonsoft stores whatever JSON arrives: a JObject or JArray for
		/// structured values, a primitive for scalars, null for null.
		/// </summary>
		[JsonProperty("old_content")]
		public object OldContent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return oldContent;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				oldContent = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Notification()
		{
		}

		private string title;

		private NotificationContentVersions.NotificationContentVersion newVersion;

		private NotificationContentVersions.NotificationContentVersion trash;

		private NotificationContentVersions.NotificationContentVersion progress;

		private List<long> links;

		private bool processing;

		private DateTime createdAt;

		private NotificationPlaces.NotificationPlace place;

		private OwnerInfos.OwnerInfo owner;

		private DateTime updatedAt;

		private bool imLike;

		private bool alert;

		private bool unread;

		private object oldContent;
	}
}
