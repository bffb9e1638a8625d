using System.Collections.Generic;
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace ValbeZa.GuiManager
{
	/// <summary>
	/// Optional settings for one message box: identifier for suppression, options, preferred width
	/// and button captions.
	/// </summary>
	public class MsgBoxParameter : IMsgBoxParameter
	{
		private string _id;
		private MessageBoxOptions _options;
		/// <summary>
		/// Nullable so that no preferred width can be told apart from a width of zero.
		/// </summary>
		private int? _preferWidth;
		private Dictionary<string, string> _customButtonNames;

		public string Id
		{
			get { return null; }
			set { }
		}

		public MessageBoxOptions Options
		{
			get { return _options; }
			set { }
		}

		public int? PreferableWidth
		{
			get { return null; }
			set { }
		}

		/// <summary>
		/// Maps button names to replacement captions; the getter returns null.
		/// </summary>
		public Dictionary<string, string> CustomButtonNames
		{
			get { return null; }
			set { }
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public MsgBoxParameter()
		{
		}
	}
}
