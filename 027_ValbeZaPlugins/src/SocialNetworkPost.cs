using System;
using System.Collections.Generic;
using System.Drawing;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Post data handed to social channels; image and text come from delegates, so they are
	/// produced only when a getter is invoked.
	/// </summary>
	public class SocialNetworkPost : ISocialNetworkPost
	{
		/// <summary>
		/// Prefix character for Tag.
		/// </summary>
		public const string TagSymbol = "#";

        public long ParentPostId { get; set; }

        public string Message { get; set; }

        public Func<Image> ImageGetter { get; set; }

        public Func<string> TextGetter { get; set; }

        public IDocument Document { get; set; }

        public IList<ISocialChannel> Channels { get; set; }

		public string Tag { get; set; }

		/// <summary>
		/// What the post is about (its instrument); null when it is about nothing in particular.
		/// </summary>
		public SocialNetworkPostAttachment Attachment { get; set; }

		/// <summary>
		/// The names of the only channels the post may go to; null allows every channel.
		/// </summary>
		public IList<string> Whitelist { get; set; }
    }
}
