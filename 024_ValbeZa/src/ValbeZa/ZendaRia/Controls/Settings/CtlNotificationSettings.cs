/*
 * A panel of checkboxes for notification sounds and popups. Init loads the checkboxes from a
 * settings object and keeps that object. Save compares each checkbox with the kept object, writes
 * back only what differs, and then passes the changes on to the balloon tooltip or the Resources
 * flags. Init must run before Save, because Save reads the kept object. IsChanged always reports
 * true and Reset does nothing, so callers always save.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.ZendaRia.Properties;

namespace ValbeZa.ZendaRia.Controls.Settings;

public partial class CtlNotificationSettings : AlroniaBaseUserControl
{
	/// <summary>
	/// Set only by Init. Save reads and writes this object, not its own parameter.
	/// </summary>
	private IZendaRiaSettings zendaRiaSettings;

	private System.ComponentModel.IContainer components;

	private Nevron.UI.WinForm.Controls.NGroupBox gbStartup;

	private Nevron.UI.WinForm.Controls.NCheckBox ckbStartupAutoLogon;

	private Nevron.UI.WinForm.Controls.NCheckBox cbPopupOnNewMessage;

	private Nevron.UI.WinForm.Controls.NCheckBox cbSoundOnNewMessage;

	private Nevron.UI.WinForm.Controls.NCheckBox cbSoundOnTrade;

	private Nevron.UI.WinForm.Controls.NCheckBox cbPopupOnStrategyScriptError;

	private System.Windows.Forms.TableLayoutPanel tlpControls;

	private Nevron.UI.WinForm.Controls.NCheckBox cbAutoClose;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CtlNotificationSettings()
	{
		InitializeComponent();
		InitOnline();
		UpdateGUILanguage();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(IZendaRiaSettings tySettings)
	{
		zendaRiaSettings = tySettings;
		cbSoundOnNewMessage.Checked = tySettings.SoundOnNewMessage;
		cbSoundOnTrade.Checked = tySettings.SoundOnTrade;
		cbPopupOnNewMessage.Checked = tySettings.PopupNewMessage;
		cbPopupOnStrategyScriptError.Checked = tySettings.PopupOnStrategyScriptError;
		cbAutoClose.Checked = tySettings.PopupAutoClose;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Save(IZendaRiaSettings tySettings)
	{
		// flag and flag2 track the two popup settings, flag3 and flag4 the two sound settings, and
		// flag5 auto-close.
		bool flag = false;
		bool flag2 = false;
		bool flag3 = false;
		bool flag4 = false;
		bool flag5 = false;
		// Locks on this instance, so concurrent Save calls on the same panel apply their updates
		// one at a time.
		lock (this)
		{
			if (cbSoundOnNewMessage.Checked != zendaRiaSettings.SoundOnNewMessage)
			{
				zendaRiaSettings.SoundOnNewMessage = cbSoundOnNewMessage.Checked;
				flag3 = true;
			}
			if (cbSoundOnTrade.Checked != zendaRiaSettings.SoundOnTrade)
			{
				zendaRiaSettings.SoundOnTrade = cbSoundOnTrade.Checked;
				flag4 = true;
			}
			if (cbPopupOnNewMessage.Checked != zendaRiaSettings.PopupNewMessage)
			{
				zendaRiaSettings.PopupNewMessage = cbPopupOnNewMessage.Checked;
				flag = true;
			}
			if (cbPopupOnStrategyScriptError.Checked != zendaRiaSettings.PopupOnStrategyScriptError)
			{
				zendaRiaSettings.PopupOnStrategyScriptError = cbPopupOnStrategyScriptError.Checked;
				flag2 = true;
			}
			if (cbAutoClose.Checked != zendaRiaSettings.PopupAutoClose)
			{
				zendaRiaSettings.PopupAutoClose = cbAutoClose.Checked;
				flag5 = true;
			}
			// A single emit covers either or both popup changes.
			if (flag || flag2)
			{
				ZendaRiaBalloonTooltip.EventEmit(zendaRiaSettings);
			}
			if (flag3)
			{
				// The Resources copies are updated only for values that actually changed.
				ValbeZa.ZendaRia.Resources.SoundOnNewMessage = zendaRiaSettings.SoundOnNewMessage;
			}
			if (flag4)
			{
				ValbeZa.ZendaRia.Resources.SoundOnTrade = zendaRiaSettings.SoundOnTrade;
			}
			if (flag5)
			{
				ValbeZa.ZendaRia.Resources.PopupAutoClose = zendaRiaSettings.PopupAutoClose;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsChanged()
	{
		// Always true, so every settings save calls Save.
		return true;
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

	/// <summary>
	/// The group box spans both rows of the two-column table. The checkboxes sit at fixed positions
	/// from y 17 to 128, and tab order follows TabIndex, not their position on screen.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		tlpControls = new System.Windows.Forms.TableLayoutPanel();
		gbStartup = new Nevron.UI.WinForm.Controls.NGroupBox();
		cbSoundOnTrade = new Nevron.UI.WinForm.Controls.NCheckBox();
		cbSoundOnNewMessage = new Nevron.UI.WinForm.Controls.NCheckBox();
		ckbStartupAutoLogon = new Nevron.UI.WinForm.Controls.NCheckBox();
		cbPopupOnNewMessage = new Nevron.UI.WinForm.Controls.NCheckBox();
		cbAutoClose = new Nevron.UI.WinForm.Controls.NCheckBox();
		cbPopupOnStrategyScriptError = new Nevron.UI.WinForm.Controls.NCheckBox();
		tlpControls.SuspendLayout();
		gbStartup.SuspendLayout();
		SuspendLayout();
		tlpControls.ColumnCount = 2;
		tlpControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		tlpControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		tlpControls.Controls.Add(gbStartup, 0, 0);
		tlpControls.SetRowSpan(gbStartup, 2);
		tlpControls.Dock = System.Windows.Forms.DockStyle.Fill;
		tlpControls.Location = new System.Drawing.Point(0, 0);
		tlpControls.Name = "tlpControls";
		tlpControls.RowCount = 2;
		tlpControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
		tlpControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
		tlpControls.Size = new System.Drawing.Size(391, 221);
		tlpControls.TabIndex = 0;
		gbStartup.BackColor = System.Drawing.Color.Transparent;
		gbStartup.ColorScheme.BackColor = System.Drawing.Color.Transparent;
		gbStartup.ColorScheme.BackColor2 = System.Drawing.Color.Transparent;
		gbStartup.Controls.Add(cbSoundOnTrade);
		gbStartup.Controls.Add(cbSoundOnNewMessage);
		gbStartup.Controls.Add(ckbStartupAutoLogon);
		gbStartup.Controls.Add(cbPopupOnNewMessage);
		gbStartup.Controls.Add(cbAutoClose);
		gbStartup.Controls.Add(cbPopupOnStrategyScriptError);
		gbStartup.Dock = System.Windows.Forms.DockStyle.Top;
		gbStartup.Location = new System.Drawing.Point(0, 0);
		gbStartup.Margin = new System.Windows.Forms.Padding(0);
		gbStartup.Name = "gbStartup";
		gbStartup.PaddingLeft = 10;
		gbStartup.PaddingRight = 10;
		gbStartup.Size = new System.Drawing.Size(194, 150);
		gbStartup.TabIndex = 2;
		gbStartup.Text = "System Notifications";
		gbStartup.TextInnerPaddingLeft = 0;
		gbStartup.TextInnerPaddingRight = 0;
		ckbStartupAutoLogon.AutoSize = true;
		ckbStartupAutoLogon.Location = new System.Drawing.Point(10, 17);
		ckbStartupAutoLogon.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		ckbStartupAutoLogon.MinimumSize = new System.Drawing.Size(0, 18);
		ckbStartupAutoLogon.Name = "ckbStartupAutoLogon";
		ckbStartupAutoLogon.PaddingLeft = 10;
		ckbStartupAutoLogon.Size = new System.Drawing.Size(80, 18);
		ckbStartupAutoLogon.TabIndex = 0;
		ckbStartupAutoLogon.Text = "Notification 1";
		cbPopupOnNewMessage.AutoSize = true;
		cbPopupOnNewMessage.Location = new System.Drawing.Point(10, 39);
		cbPopupOnNewMessage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		cbPopupOnNewMessage.MinimumSize = new System.Drawing.Size(0, 18);
		cbPopupOnNewMessage.Name = "cbPopupOnNewMessage";
		cbPopupOnNewMessage.PaddingLeft = 10;
		cbPopupOnNewMessage.Size = new System.Drawing.Size(80, 18);
		cbPopupOnNewMessage.TabIndex = 8;
		cbPopupOnNewMessage.Text = "Notification 2";
		cbSoundOnNewMessage.AutoSize = true;
		cbSoundOnNewMessage.Location = new System.Drawing.Point(10, 61);
		cbSoundOnNewMessage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		cbSoundOnNewMessage.MinimumSize = new System.Drawing.Size(0, 18);
		cbSoundOnNewMessage.Name = "cbSoundOnNewMessage";
		cbSoundOnNewMessage.PaddingLeft = 10;
		cbSoundOnNewMessage.Size = new System.Drawing.Size(80, 18);
		cbSoundOnNewMessage.TabIndex = 11;
		cbSoundOnNewMessage.Text = "Notification 3";
		cbSoundOnTrade.AutoSize = true;
		cbSoundOnTrade.Location = new System.Drawing.Point(10, 83);
		cbSoundOnTrade.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		cbSoundOnTrade.MinimumSize = new System.Drawing.Size(0, 18);
		cbSoundOnTrade.Name = "cbSoundOnTrade";
		cbSoundOnTrade.PaddingLeft = 10;
		cbSoundOnTrade.Size = new System.Drawing.Size(80, 18);
		cbSoundOnTrade.TabIndex = 9;
		cbSoundOnTrade.Text = "Notification 4";
		cbPopupOnStrategyScriptError.AutoSize = true;
		cbPopupOnStrategyScriptError.Location = new System.Drawing.Point(10, 106);
		cbPopupOnStrategyScriptError.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
		cbPopupOnStrategyScriptError.MinimumSize = new System.Drawing.Size(0, 16);
		cbPopupOnStrategyScriptError.Name = "cbPopupOnStrategyScriptError";
		cbPopupOnStrategyScriptError.PaddingLeft = 10;
		cbPopupOnStrategyScriptError.Size = new System.Drawing.Size(80, 16);
		cbPopupOnStrategyScriptError.TabIndex = 12;
		cbPopupOnStrategyScriptError.Text = "Notification 5";
		cbAutoClose.AutoSize = true;
		cbAutoClose.Location = new System.Drawing.Point(10, 128);
		cbAutoClose.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
		cbAutoClose.MinimumSize = new System.Drawing.Size(0, 16);
		cbAutoClose.Name = "cbAutoClose";
		cbAutoClose.PaddingLeft = 10;
		cbAutoClose.Size = new System.Drawing.Size(80, 16);
		cbAutoClose.TabIndex = 10;
		cbAutoClose.Text = "Notification 6";
		AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		Controls.Add(tlpControls);
		MinimumSize = new System.Drawing.Size(391, 56);
		Name = "CtlNotificationSettings";
		Size = new System.Drawing.Size(391, 221);
		tlpControls.ResumeLayout(false);
		gbStartup.ResumeLayout(false);
		gbStartup.PerformLayout();
		ResumeLayout(false);
	}
}
