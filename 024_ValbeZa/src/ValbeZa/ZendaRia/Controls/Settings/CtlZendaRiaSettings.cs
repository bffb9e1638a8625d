/*
 * The ZendaRia page of the GUI settings. The constructor builds the controls and starts the
 * login-status view. It also subscribes to the web-client and socket connection statuses so the
 * page refreshes on either, tags the checkboxes with setting names, and hands them and the
 * notification panel to the base Init. SaveSettings merges the YouTube audio-only choice into a
 * JSON settings string and then lets the base save the rest.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.Properties;
using Newtonsoft.Json;

namespace ValbeZa.ZendaRia.Controls.Settings;

public sealed partial class CtlZendaRiaSettings : GuiSettingsBaseControl
{
	private readonly BoardHost.ClientManager settingsLock = new BoardHost.ClientManager();

	private System.ComponentModel.IContainer components;

	private Nevron.UI.WinForm.Controls.NGroupBox gbYouTube;

	private Nevron.UI.WinForm.Controls.NCheckBox cbYouTubeAudioOnly;

	private Nevron.UI.WinForm.Controls.NGroupBox gbLoginStatus;

	private ValbeZa.Controls.CtlZendaRiaLoginStatus ctlLoginStatus;

	private Nevron.UI.WinForm.Controls.NGroupBox gbTraderspaces;

	private Nevron.UI.WinForm.Controls.NCheckBox cbTraderspaces;

	private CtlNotificationSettings ctlNotificationSettings;

	private System.Windows.Forms.TableLayoutPanel tlpControls;

	private Nevron.UI.WinForm.Controls.NCheckBox cbRestoreLayout;

	private Nevron.UI.WinForm.Controls.NCheckBox cbRestoreMinimizedEmbeddedWindows;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CtlZendaRiaSettings(IZendaRiaManager manager)
		: base(Properties.Settings.Default, manager)
	{
		InitializeComponent();
		ctlLoginStatus.Init(manager, isGuiSettings: true);
		// The handlers are stored in locals so the same delegate instances can be removed when the
		// page is disposed; an inline lambda could not be unsubscribed.
		EventHandler<EventArgs<ZendaRiaConnectionStatus>> value = (sender, e) => OnWebClientConnectionStatusChanged();
		manager.BindIWebClientConnectionStatus.ConnectionStatusChanged += value;
		EventHandler<EventArgs<ZendaRiaConnectionStatus>> value2 = (sender, e) => OnSocketConnectionStatusChanged();
		manager.ZendaRiaSocketWrapper.ConnectionStatusChanged += value2;
		// A closed page is taken off both statuses, so the running manager no longer holds it.
		Disposed += (sender, e) =>
		{
			manager.BindIWebClientConnectionStatus.ConnectionStatusChanged -= value;
			manager.ZendaRiaSocketWrapper.ConnectionStatusChanged -= value2;
		};
		// The tags are set before Init receives these controls; the second checkbox's tag carries
		// two comma-separated names.
		cbRestoreLayout.Tag = "RestoreLayout";
		cbRestoreMinimizedEmbeddedWindows.Tag = "RestoreLayout,RestoreMinimizedEmbeddedWindows";
		cbYouTubeAudioOnly.Tag = "Enabled";
		cbTraderspaces.Tag = "Traderspaces";
		// Only these two checkboxes are wired to OnCheckBoxCheckChanged here.
		cbYouTubeAudioOnly.CheckedChanged += new EventHandler(OnCheckBoxCheckChanged);
		cbTraderspaces.CheckedChanged += new EventHandler(OnCheckBoxCheckChanged);
		// appendItems is true, and the notification panel is passed along with the checkboxes.
		Init(new object[] { cbRestoreLayout, cbRestoreMinimizedEmbeddedWindows, cbYouTubeAudioOnly, cbTraderspaces, ctlNotificationSettings }, appendItems: true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SaveSettings(bool invokeEvents = true)
	{
		// Used here only for logging a failed read.
		ZendaRiaWrapper instance = ZendaRiaManager.Instance;
		YouTubeSettings val;
		try
		{
			// The video settings live as a JSON string; null fields are ignored so missing values
			// keep the type's defaults, and an empty string (Mono's user.config can hold one) gives the defaults.
			val = JsonConvert.DeserializeObject<YouTubeSettings>(Properties.Settings.Default.YoutubeSettings, new JsonSerializerSettings
			{
				NullValueHandling = NullValueHandling.Ignore
			}) ?? new YouTubeSettings();
		}
		catch (Exception arg)
		{
			// A malformed string is logged along with its raw value, and the defaults are used so
			// the save continues.
			instance.TySocketsLogger.LogError(string.Format("CtlZendaRiaSettings.SaveSettings() - Error: {0}", arg));
			instance.TySocketsLogger.LogError(string.Format("CtlZendaRiaSettings.SaveSettings() - Settings.Default.YoutubeSettings: {0}", Properties.Settings.Default.YoutubeSettings));
			val = new YouTubeSettings();
		}
		// The JSON is rewritten only on a change; for example, a stored false with the box checked
		// sets true and reserializes the whole object.
		if (!val.AudioOnly.Equals(cbYouTubeAudioOnly.Checked))
		{
			val.AudioOnly = cbYouTubeAudioOnly.Checked;
			Properties.Settings.Default.YoutubeSettings = JsonConvert.SerializeObject(val);
		}
		// The group's expanded state follows the login-status control's visibility before the base
		// save runs.
		gbLoginStatus.IsExpanded = ctlLoginStatus.Visible;
		base.SaveSettings(invokeEvents);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void ResetSettings()
	{
		base.ResetSettings();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnWebClientConnectionStatusChanged()
	{
		// Both connection events end in the same refresh.
		RefreshSettings();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnSocketConnectionStatusChanged()
	{
		RefreshSettings();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
