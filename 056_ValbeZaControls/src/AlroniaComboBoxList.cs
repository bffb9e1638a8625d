/*
 * Subclasses the Nevron NComboBoxList and overrides its renderer creation, window-message handling
 * and mouse-up handling. It adds an AllowDelete property and ItemRemoved and ItemRemoving events
 * with custom accessors.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
	public class AlroniaComboBoxList : NComboBoxList
	{
		#region Properties

		/// <summary>
		/// DefaultValue(false) tells the designer that false is the default, so it writes the
		/// property into form code only when the value differs.
		/// </summary>
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool AllowDelete { get { return true; } set {} }

        #endregion

        #region Events       

		public event EventHandler<NListBoxItemEventArgs> ItemRemoved {
		     add{  }
		     remove {  }
		}

		public event EventHandler<NListBoxItemRemovingEventArgs> ItemRemoving {
		    add{}
		    remove{}
		}

		#endregion

		protected override NListBoxRenderer CreateRendererCore()
		{
			return null;
		}

        #region Private Methods

		protected override void WndProc(ref Message m) {}

		protected override void OnMouseUp(MouseEventArgs e) {}

		#endregion
   }
}
