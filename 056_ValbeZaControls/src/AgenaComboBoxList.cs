/*
 * A Nevron combo-box list that draws its items through ComboItemRenderer. Any exception thrown
 * while the base class handles a mouse-up is written to the plugin log and goes no further.
 */
#region usings
using System;
using Nevron.UI.WinForm.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ComboRendering;
using Nevron.GraphicsCore;
#endregion

namespace ValbeZa.Controls
{
	#region usings

	#endregion usings

	public class AgenaComboBoxList : NComboBoxList
	{
		#region fields


		#endregion fields


		#region properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public bool AllowDelete
		{
			// Reads true whatever was last assigned, and the setter discards its value.
			get => true;
			set
			{
			}
		}
		#endregion properties

		#region events

		public event EventHandler<NListBoxItemEventArgs> ItemRemoved;

		public event EventHandler<NListBoxItemRemovingEventArgs> ItemRemoving;
		#endregion events


		#region methods

		/// <summary>
		/// The Nevron base calls this to get the list's renderer, and each call returns a new
		/// ComboItemRenderer.
		/// </summary>
		protected override NListBoxRenderer CreateRendererCore()
		{
			return new ComboItemRenderer();
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
                base.OnMouseUp(e);
			}
			catch(Exception E)
			{
				// The exception is logged instead of rethrown, so a failure in the base mouse-up
				// handling does not escape into the window's message loop.
				Log.Error(nameof(AgenaComboBoxList) + ".OnHover", E);
			}
		}
		#endregion methods

	}
}
