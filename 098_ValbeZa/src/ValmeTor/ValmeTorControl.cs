using System.Diagnostics;
using System.ComponentModel;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.Text;
using ValbeZa.Helper;
using ValbeZa.DAL;
using ValbeZa.Resources;
namespace ValmeTor
{
  /// <summary>
  /// Dialog that chooses whether automatic stop protection applies to all elements or only to open
  /// orders and positions. It stores the choice per account.
  /// </summary>
  internal class ValmeTorControl : AlroniaBaseUserControl
  {
    private ValmeTorActivationMode activationMode;
    private IContainer components;
    private NButton okButton;
    private NButton cancelButton;
    private AlroniaRadioButton allElementsRadioButton;
    private AlroniaRadioButton openPositionsRadioButton;

    public ValmeTorActivationMode ActivationMode
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.activationMode;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set
      {
        // None is rejected, so callers must map None to a real mode first.
        Trace.Assert(value != ValmeTorActivationMode.None);
        this.allElementsRadioButton.Checked = value == ValmeTorActivationMode.All;
        this.openPositionsRadioButton.Checked = value == ValmeTorActivationMode.Positions;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ValmeTorControl()
    {
      this.InitializeComponent();
      this.allElementsRadioButton.Text = PluginResources.GetString("ActionPanelSL_SL_All_Elements");
      this.openPositionsRadioButton.Text = PluginResources.GetString("ActionPanelSL_SL_Only_Open_Orders_Positions");
      this.okButton.Text = PluginResources.GetString("General_OK");
      this.cancelButton.Text = PluginResources.GetString("General_Cancel");
      ValbeZaDesigner.SetDynamicResourceText((Control) this.allElementsRadioButton, "ActionPanelSL_SL_All_Elements");
      ValbeZaDesigner.SetDynamicResourceText((Control) this.openPositionsRadioButton, "ActionPanelSL_SL_Only_Open_Orders_Positions");
      ValbeZaDesigner.SetDynamicResourceText((Control) this.okButton, "General_OK");
      ValbeZaDesigner.SetDynamicResourceText((Control) this.cancelButton, "General_Cancel");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnLoad(EventArgs e)
    {
#if UNRESOLVED_API // ICore has no Executer (the current symbol's and account's trading context of another generation)
      // Depends on Utility.AlroniaCore being set and on an executer account existing when the
      // control loads.
      ValmeTorActivationMode type = new ValmeTorProperty().GetType(Utility.AlroniaCore.Executer.Account.Id);
      // Any stored None falls back to Positions. The second test is always true when the first one
      // holds.
      if (type == ValmeTorActivationMode.None && type != ValmeTorActivationMode.All)
        type = ValmeTorActivationMode.Positions;
      // The stored mode is applied before base.OnLoad, so Load handlers already see the correct
      // radio state.
      this.ActivationMode = type;
#endif
      base.OnLoad(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnAllElementsClick(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnCancelClick(object sender, EventArgs e)
    {
      // Cancel saves nothing and disposes the control.
      this.Dispose();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnOkClick(object sender, EventArgs e)
    {
      // The mode is read from the radio buttons, stored for the account, and the control is then
      // disposed.
      this.activationMode = this.allElementsRadioButton.Checked ? ValmeTorActivationMode.All : ValmeTorActivationMode.Positions;
#if UNRESOLVED_API // ICore has no Executer (the current symbol's and account's trading context of another generation)
      new ValmeTorProperty().SetType(Utility.AlroniaCore.Executer.Account.Id, this.activationMode);
#endif
      this.Dispose();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnOpenPositionsClick(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (ValmeTorControl));
      this.okButton = new NButton();
      this.cancelButton = new NButton();
      this.allElementsRadioButton = new AlroniaRadioButton();
      this.openPositionsRadioButton = new AlroniaRadioButton();
      this.okButton.BeginInit();
      this.cancelButton.BeginInit();
      this.SuspendLayout();
      this.okButton.AutoSize = true;
      this.okButton.BackColor = AlroniaColorTable.Preset.Back;
      Control control1 = (Control) this.okButton;
      Point point1 = (Point) componentResourceManager.GetObject("btnOk.Location");
      Point point2 = point1;
      control1.Location = point2;
      this.okButton.Name = "btnOk";
      Control control2 = (Control) this.okButton;
      Size size = (Size) componentResourceManager.GetObject("btnOk.Size");
      Size size1 = size;
      control2.Size = size1;
      this.okButton.TabIndex = (int) (byte) componentResourceManager.GetObject("btnOk.TabIndex");
      this.okButton.Theme = StyleProvider.Styles.Theme;
      this.okButton.Click += new EventHandler(this.OnOkClick);
      this.cancelButton.AutoSize = true;
      Control control3 = (Control) this.cancelButton;
      Point point3 = (Point) componentResourceManager.GetObject("btnCancel.Location");
      Point point4 = point3;
      control3.Location = point4;
      this.cancelButton.Name = "btnCancel";
      Control control4 = (Control) this.cancelButton;
      size = (Size) componentResourceManager.GetObject("btnCancel.Size");
      Size size2 = size;
      control4.Size = size2;
      this.cancelButton.TabIndex = (int) (byte) componentResourceManager.GetObject("btnCancel.TabIndex");
      this.cancelButton.Theme = StyleProvider.Styles.Theme;
      this.cancelButton.Click += new EventHandler(this.OnCancelClick);
      this.allElementsRadioButton.BackColor = AlroniaColorTable.LightBack;
      this.allElementsRadioButton.Checked = true;
      Control control5 = (Control) this.allElementsRadioButton;
      Point point5 = (Point) componentResourceManager.GetObject("rbSLForAll.Location");
      Point point6 = point5;
      control5.Location = point6;
      this.allElementsRadioButton.Name = "rbSLForAll";
      this.allElementsRadioButton.Padding = new Padding((int) (byte) componentResourceManager.GetObject("rbSLForAll.Padding"));
      Control control6 = (Control) this.allElementsRadioButton;
      size = (Size) componentResourceManager.GetObject("rbSLForAll.Size");
      Size size4 = size;
      control6.Size = size4;
      this.allElementsRadioButton.TabIndex = (int) (byte) componentResourceManager.GetObject("rbSLForAll.TabIndex");
      this.allElementsRadioButton.TabStop = true;
      this.allElementsRadioButton.Theme = AlroniaColorTable.Preset.Theme;
      this.allElementsRadioButton.Click += new EventHandler(this.OnAllElementsClick);
      this.openPositionsRadioButton.BackColor = AlroniaColorTable.LightBack;
      this.openPositionsRadioButton.Checked = true;
      Control control7 = (Control) this.openPositionsRadioButton;
      Point point7 = (Point) componentResourceManager.GetObject("rbSLForOpenPos.Location");
      Point point8 = point7;
      control7.Location = point8;
      this.openPositionsRadioButton.Name = "rbSLForOpenPos";
      this.openPositionsRadioButton.Padding = new Padding((int) (byte) componentResourceManager.GetObject("rbSLForOpenPos.Padding"));
      Control control8 = (Control) this.openPositionsRadioButton;
      size = (Size) componentResourceManager.GetObject("rbSLForOpenPos.Size");
      Size size5 = size;
      control8.Size = size5;
      this.openPositionsRadioButton.TabIndex = (int) (byte) componentResourceManager.GetObject("rbSLForOpenPos.TabIndex");
      this.openPositionsRadioButton.TabStop = true;
      this.openPositionsRadioButton.Theme = AlroniaColorTable.Preset.Theme;
      this.openPositionsRadioButton.Click += new EventHandler(this.OnOpenPositionsClick);
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.BackColor = AlroniaColorTable.LightBack;
      this.Controls.Add((Control) this.openPositionsRadioButton);
      this.Controls.Add((Control) this.allElementsRadioButton);
      this.Controls.Add((Control) this.cancelButton);
      this.Controls.Add((Control) this.okButton);
      this.ForeColor = AlroniaColorTable.Preset.Text;
      this.Margin = new Padding((int) (byte) componentResourceManager.GetObject("$this.Margin"));
      this.Name = nameof (ValmeTorControl);
      Control control9 = (Control) this;
      size = (Size) componentResourceManager.GetObject("$this.Size");
      Size size6 = size;
      control9.Size = size6;
      this.okButton.EndInit();
      this.cancelButton.EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
