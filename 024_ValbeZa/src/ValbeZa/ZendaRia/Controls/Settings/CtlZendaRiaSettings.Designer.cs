using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.ZendaRia.Controls.Settings;

public sealed partial class CtlZendaRiaSettings
{
	/// <summary>
	/// Shows the check boxes' settings, the audio-only choice of the video settings and the notification settings.
	/// </summary>
	public override void LoadSettings()
	{
		base.LoadSettings();
		try
		{
			cbYouTubeAudioOnly.Checked = JsonConvert.DeserializeObject<YouTubeSettings>(Properties.Settings.Default.YoutubeSettings)?.AudioOnly == true;
		}
		catch (JsonException)
		{
			cbYouTubeAudioOnly.Checked = false;
		}
	}

	protected override void LoadItem(object item)
	{
		if (item == ctlNotificationSettings)
			ctlNotificationSettings.Init(ValbeZa.Plugins.Core.Instance.PreferenceManager.ZendaRia);
	}

	protected override void SaveItem(object item)
	{
		if (item != ctlNotificationSettings)
			return;
		var preferences = ValbeZa.Plugins.Core.Instance.PreferenceManager;
		ctlNotificationSettings.Save(preferences.ZendaRia);
		preferences.Save();
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		tlpControls = new TableLayoutPanel();
		gbLoginStatus = new NGroupBox();
		ctlLoginStatus = new ValbeZa.Controls.CtlZendaRiaLoginStatus();
		gbTraderspaces = new NGroupBox();
		cbTraderspaces = new NCheckBox();
		cbRestoreLayout = new NCheckBox();
		cbRestoreMinimizedEmbeddedWindows = new NCheckBox();
		gbYouTube = new NGroupBox();
		cbYouTubeAudioOnly = new NCheckBox();
		ctlNotificationSettings = new CtlNotificationSettings();
		tlpControls.SuspendLayout();
		SuspendLayout();
		ctlLoginStatus.Dock = DockStyle.Fill;
		gbLoginStatus.Controls.Add(ctlLoginStatus);
		gbLoginStatus.Text = "Trader's Yard account";
		gbLoginStatus.Size = new Size(420, 100);
		cbTraderspaces.Text = "Open Trader's Yard spaces";
		cbTraderspaces.Location = new Point(10, 20);
		cbTraderspaces.AutoSize = true;
		cbRestoreLayout.Text = "Restore the layout of the community windows";
		cbRestoreLayout.Location = new Point(10, 44);
		cbRestoreLayout.AutoSize = true;
		cbRestoreMinimizedEmbeddedWindows.Text = "Restore minimized embedded windows";
		cbRestoreMinimizedEmbeddedWindows.Location = new Point(28, 68);
		cbRestoreMinimizedEmbeddedWindows.AutoSize = true;
		gbTraderspaces.Controls.AddRange(new Control[] { cbTraderspaces, cbRestoreLayout, cbRestoreMinimizedEmbeddedWindows });
		gbTraderspaces.Text = "Spaces";
		gbTraderspaces.Size = new Size(420, 96);
		cbYouTubeAudioOnly.Text = "Play videos as audio only";
		cbYouTubeAudioOnly.Location = new Point(10, 20);
		cbYouTubeAudioOnly.AutoSize = true;
		gbYouTube.Controls.Add(cbYouTubeAudioOnly);
		gbYouTube.Text = "Videos";
		gbYouTube.Size = new Size(420, 50);
		tlpControls.ColumnCount = 1;
		tlpControls.Dock = DockStyle.Fill;
		tlpControls.AutoScroll = true;
		tlpControls.Controls.Add(gbLoginStatus, 0, 0);
		tlpControls.Controls.Add(gbTraderspaces, 0, 1);
		tlpControls.Controls.Add(gbYouTube, 0, 2);
		tlpControls.Controls.Add(ctlNotificationSettings, 0, 3);
		tlpControls.RowCount = 4;
		Controls.Add(tlpControls);
		Name = "CtlZendaRiaSettings";
		Size = new Size(440, 520);
		tlpControls.ResumeLayout(false);
		ResumeLayout(false);
	}
}
