/*
 * Provides a Windows Forms user control that holds a Nevron context menu field and three command
 * fields. The constructor runs InitializeComponent, and Dispose releases the components container.
 */
using System.Runtime.CompilerServices;
using ValbeZa.API;
using ValbeZa.Base;
using ValbeZa.Base.Globals;
using ValbeZa.UserCode;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ContextMenuViews
{
	internal class ContextMenuControl : UserControl
	{
		/// <summary>
		/// Stays null, because InitializeComponent creates no components; Dispose then skips it.
		/// </summary>
		private IContainer components;

		internal NContextMenu ContextMenu;

		internal NCommand NewCommand;

		internal NCommand EditCommand;

		internal NCommand DeleteCommand;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContextMenuControl()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, and only when the
			// container exists.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Empty body, so the menu and command fields remain null after construction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}
	}
}
