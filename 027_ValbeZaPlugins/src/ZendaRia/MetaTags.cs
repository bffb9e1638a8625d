using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Plugins.ZendaRia
{
	/// <summary>
	/// Plain data holder with no validation, so Actions and Value may be null.
	/// </summary>
	public class MetaTag
	{
		public bool Grouping { get; set; }
		public string Name { get; set; }
		public string DisplayName { get; set; }
		public List<MetaTagAction> Actions { get; set; }
		public object Value { get; set; }
		/// <summary>
		/// Further values of the tag by key, e.g. "backColor" (a Color) for the colours its data is shown in.
		/// </summary>
		public Dictionary<string, object> Metadata { get; set; } = new Dictionary<string, object>();
	}

	public class MetaTagAction
	{
		public string DisplayName { get; set; }
		/// <summary>
		/// Returns a Task so the caller can await the action.
		/// </summary>
		public Func<Task> Action { get; set; }
	}

	/// <summary>
	/// Immutable pair of ids. default(PostSource) has both ids zero.
	/// </summary>
	public struct PostSource
	{
		private readonly long _postId;
		private readonly long _sourceId;

		public PostSource(long postId, long sourceId)
		{
			this._postId = postId;
			this._sourceId = sourceId;
		}

		public long PostId { get { return _postId; } }
		public long SourceId { get { return _sourceId; } }
	}
}
