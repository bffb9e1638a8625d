/*
 * A user control derived from AlroniaBaseUserControl, holding a ProfileService, a component
 * container and a LinkLabel, with members for construction, loading, link clicks, disposal and
 * layout setup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ProfileServices;
using WorkspaceContexts;
using XGEgf1vv2kUOQ2JakP4;

namespace ZendaRiaControls
{
	class ProfileLinkPanel : AlroniaBaseUserControl
	{
		/// <summary>
		/// Being readonly, this can be assigned only in a constructor.
		/// </summary>
		readonly ProfileService profileService;
		IContainer components;
		LinkLabel linkLabel;

		public ProfileLinkPanel(WorkspaceContext workspaceContext, ControlContext controlContext)
		{
		}

		protected override void OnLoad(EventArgs e)
		{
		}

		void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		void InitializeComponent()
		{
		}
	}
}
