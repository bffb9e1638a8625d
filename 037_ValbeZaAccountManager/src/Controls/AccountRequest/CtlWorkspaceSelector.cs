/*
 * Lets the user choose one broker workspace and shows its preview picture and name. The
 * constructor starts a background task that adds each workspace to the list through the list's own
 * thread and starts a download of each preview URL not yet cached. Picking an item enables OK,
 * stores it in SelectedWorkspace and shows its image if that download has finished. OK then closes
 * the parent form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Controls;

namespace ValbeZa.AccountManager.Controls.AccountRequest
{
	public partial class CtlWorkspaceSelector : AlroniaBaseUserControl
	{
		public ValbeZaBrokerWorkspaceConfiguration SelectedWorkspace { get; set; }
		private readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

		public CtlWorkspaceSelector( System.Collections.Generic.IEnumerable<ValbeZaBrokerWorkspaceConfiguration> workspaces )
		{
			InitializeComponent();
			// The list's handle is made here, so the loading thread can invoke on it before the control is shown.
			_ = list.Handle;
			// The task is not awaited, so the constructor returns while items are still being
			// added.
			_ = Invoke(workspaces);
		}

		private async Task Invoke(System.Collections.Generic.IEnumerable<ValbeZaBrokerWorkspaceConfiguration> workspaces) =>
			await Task.Factory.StartNew(() =>
		{
			foreach (var workspace in workspaces)
			{
				list.Invoke(() => list.Items.Add(workspace));
				// A repeated URL whose first download is still running can start a second
				// download.
				if (!images.ContainsKey(workspace.Preview)) _ = GetImage(workspace.Preview);
			}
		});

		#region form events
		private void CtlWorkspaceSelector_Load(object sender, EventArgs e) { this.CenterForm(); }
		private void ok_Click(object sender, EventArgs e) { ParentForm.Close(); }
		private void list_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!ok.Enabled) ok.Enabled = true;
			SelectedWorkspace = (ValbeZaBrokerWorkspaceConfiguration)((ListBox)list).SelectedItem;
			// The picture stays empty when the download has not finished yet.
			pictureBox1.Image = images.TryGetValue(SelectedWorkspace.Preview, out var image) ? image : null;
			label1.Text = SelectedWorkspace.Name;
		}
		#endregion

		private async Task GetImage( string url )
		{
			var request = new PatientWebClient();
			using ( var stream = new System.IO.MemoryStream(await request.DownloadDataTaskAsync(url)) )
				images[url] = Image.FromStream(stream);
		}

		#region Overrides

		/// <inheritdoc />
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#endregion

	}
}
