/*
 * Mutable bag of settings that MsgBoxService reads when it shows a message: an id, an option
 * value, an optional preferred width and captions that replace button names. Properties map
 * directly to fields with no checks.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace ValbeZa.GuiManager
{
	public class MsgBoxParameter : IMsgBoxParameter
	{
		private string _id;
		private MessageBoxOptions _options;
		/// <summary>
		/// Null means no width was requested; MsgBoxService applies the width only when it is above
		/// zero.
		/// </summary>
		private int? _preferWidth;
		private Dictionary<string, string> _customButtonNames;

		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public MessageBoxOptions Options
		{
			get { return _options; }
			set { _options = value; }
		}

		public int? PreferableWidth
		{
			get { return _preferWidth; }
			set { _preferWidth = value; }
		}

		/// <summary>
		/// Maps button names to replacement captions.
		/// </summary>
		public Dictionary<string, string> CustomButtonNames
		{
			get { return _customButtonNames; }
			set { _customButtonNames = value; }
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public MsgBoxParameter()
		{
		}
	}
}
