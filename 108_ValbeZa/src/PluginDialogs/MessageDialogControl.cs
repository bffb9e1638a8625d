/*
 * A Windows Forms user control that holds a header label, an icon picture box, three Nevron
 * buttons and a white content panel. Most of each child control's look comes from the control's
 * resource file through ComponentResourceManager.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Charting.ChartingToolBox;
using ValbeZa.Controls;
using ValbeZa.UserControls;
using ValbeZa.UserControls.Wizards;
using ValbeZa.Configuration;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
namespace PluginDialogs
{
	internal class MessageDialogControl : AlroniaBaseUserControl
	{
		private IContainer components;
		private NButton secondButton;
		private NButton thirdButton;
		private NButton firstButton;
		private Label headerLabel;
		private PictureBox iconPictureBox;
		private Panel contentPanel;
		private TableLayoutPanel layoutTable;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal MessageDialogControl(string caption, string message)
		{
			// This creates every child control, so it must run before any child field is used.
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FirstHandler_Click(object sender, EventArgs e)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SecondHandler_Click(object sender, EventArgs e)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit dispose and only if one exists. Base
			// cleanup runs in every case.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageDialogControl));
			headerLabel = new Label();
			iconPictureBox = new PictureBox();
			firstButton = new NButton();
			secondButton = new NButton();
			thirdButton = new NButton();
			contentPanel = new Panel();
			layoutTable = new TableLayoutPanel();
			resources.ApplyResources(headerLabel, "SelectAnExistingAccountHeader");
			resources.ApplyResources(iconPictureBox, "ErrorImage");
			iconPictureBox.WaitOnLoad = true;
			resources.ApplyResources(firstButton, "avwvKEZt25q7e1XzKXy");
			firstButton.BackColor = System.Drawing.Color.Transparent;
			firstButton.EmulateFocusedAppearance = false;
			firstButton.Name = "avwvKEZt25q7e1XzKXy";
			firstButton.Pinned = true;
			firstButton.TransparentInvalidateEnabled = false;
			resources.ApplyResources(secondButton, "AYui26rGrq64mUCHqr7");
			secondButton.BackColor = System.Drawing.Color.Transparent;
			secondButton.EmulateFocusedAppearance = false;
			secondButton.MouseOutBackColor = System.Drawing.Color.White;
			secondButton.MouseOutBorderColor = System.Drawing.Color.Blue;
			secondButton.MouseOverBackColor = System.Drawing.Color.Blue;
			secondButton.MouseOverBorderColor = System.Drawing.Color.Blue;
			secondButton.Name = "AYui26rGrq64mUCHqr7";
			secondButton.Pinned = true;
			secondButton.TransparentInvalidateEnabled = false;
			resources.ApplyResources(thirdButton, "khJUEZpGAMystZrkhap");
			thirdButton.BackColor = System.Drawing.Color.Transparent;
			thirdButton.EmulateFocusedAppearance = false;
			thirdButton.MouseOutBackColor = System.Drawing.Color.White;
			thirdButton.MouseOutBorderColor = System.Drawing.Color.Blue;
			thirdButton.MouseOverBackColor = System.Drawing.Color.Blue;
			thirdButton.MouseOverBorderColor = System.Drawing.Color.Blue;
			thirdButton.Name = "khJUEZpGAMystZrkhap";
			thirdButton.Pinned = true;
			thirdButton.TransparentInvalidateEnabled = false;
			contentPanel.BackColor = System.Drawing.Color.White;
			contentPanel.ForeColor = System.Drawing.Color.Black;
			contentPanel.Name = "";
			resources.ApplyResources(this, "$this");
			resources.ApplyResources(this, "");
			BackColor = System.Drawing.Color.White;
			ForeColor = System.Drawing.Color.Black;
			AutoScaleMode = AutoScaleMode.Dpi;
			Name = "";
		}
	}

}
