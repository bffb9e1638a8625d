using System.Windows.Forms;
using ValbeZa.License.FirstStartWizart;
using ValbeZa.License.Properties;
using ValbeZa.Plugins;

// The tests go through the first-start wizard as the licence validator shows it.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ValbeZa.Tests")]

namespace ValbeZa.License
{
	/// <summary>
	/// The window the licence validator shows the first-start wizard in; while it is open it is the licence
	/// part's main form (Program.MainForm), whose core the wizard's steps work against.
	/// </summary>
	internal sealed class FrmFirstStartWizart : Form
	{
		public FrmFirstStartWizart(ICore core)
		{
			Core = core;
			Program.MainForm = this;
			Text = Resources.Str_LicenseValidator_LaunchFirstStartWizart_Title;
			StartPosition = FormStartPosition.CenterScreen;
			Wizart = new CtlFirstStartupEverConfigurationDialog(core) { Dock = DockStyle.Fill };
			ClientSize = Wizart.Size;
			Controls.Add(Wizart);
			FormClosing += (s, e) =>
			{
				var cancel = false;
				if (e.CloseReason == CloseReason.UserClosing && DialogResult != DialogResult.OK)
					Wizart.OnClosing(ref cancel);
				e.Cancel = cancel;
			};
			FormClosed += (s, e) => Wizart.OnClosed();
			// A step that didn't go ahead (a refused registration) keeps the window open and in front.
			Wizart.TryGoNext += (s, e) =>
			{
				DialogResult = DialogResult.None;
				Activate();
			};
		}

		public ICore Core { get; }

		public CtlFirstStartupEverConfigurationDialog Wizart { get; }
	}

	/// <summary>
	/// The licence part's hold on the window it shows at the start.
	/// </summary>
	internal static class Program
	{
		public static FrmFirstStartWizart MainForm { get; set; }
	}
}

namespace ValbeZa.Presentation.Services
{
	/// <summary>
	/// Shows the wait cursor while a call to a service runs (the wizard's registration).
	/// </summary>
	internal sealed class WaitService : System.IDisposable
	{
		private readonly Cursor _previous = Cursor.Current;

		public WaitService(ICore core)
		{
			Cursor.Current = Cursors.WaitCursor;
		}

		public void Dispose()
		{
			Cursor.Current = _previous;
		}
	}
}

namespace ValbeZa.DataAccessLayer.SqlDBAccess
{
}
