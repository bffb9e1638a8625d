using System.Diagnostics;
using System.ComponentModel;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.Text;
using ValbeZa.Helper;
using ValbeZa.Resources;
using ValbeZa.Settings;
namespace ChartActionBar
{
  /// <summary>
  /// Action bar with close, reverse, place-order and related buttons. Each trade handler does
  /// nothing while no executer is available.
  /// </summary>
  internal class ChartActionBarControl : AlroniaBaseUserControl
  {
    private readonly CtlActionBar actionBar;
    private readonly ICore core;
    private IContainer components;
    private NGroupBox generalGroupBox;
    private NButton closeAllButton;
    private NButton decreaseButton;
    private NButton closePositionButton;
    private NButton devTraderButton;
    private NButton reversePositionButton;

    public event EventHandler StateChanged;

    public event EventHandler<ChartActionBarSettings> SettingsChanged;

    public ChartActionBarSettings ActionBarSettings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => new ChartActionBarSettings(this.actionBar.Visible, this.actionBar.AlwaysOpened, this.actionBar.StorePersonalSettings);
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        Trace.Assert(value != null);
        this.actionBar.Visible = value.Visible;
        this.actionBar.AlwaysOpened = value.AlwaysOpened;
        // The setter ignores StorePersonalSettings and re-applies the preset background colour on
        // every assignment.
        this.actionBar.BackColor = AlroniaColorTable.Preset.Visual.Apply((CtlColorScheme) null).ChartActionBarBackground;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ChartActionBarControl(ICore core)
    {
      this.core = core;
      this.actionBar = new CtlActionBar();
      this.InitializeComponent();
      // This sets the shared static core that other controls, such as the ValmeTor dialog, read. A
      // control must be constructed before those are used.
      Utility.AlroniaCore = core;
      this.generalGroupBox.Text = PluginResources.GetString("ActionPanel_General");
      this.closePositionButton.ToolTip.SetToolTip((Control) this.closePositionButton, PluginResources.GetString("ActionPanel_General_CloseCurrent"));
      this.devTraderButton.ToolTip.SetToolTip((Control) this.devTraderButton, PluginResources.GetString("ActionPanel_Versuch_Traden"));
      this.reversePositionButton.ToolTip.SetToolTip((Control) this.reversePositionButton, PluginResources.GetString("ActionPanel_General_ReverseCurrent"));
      // The text and tooltips are also registered by resource key, so they follow language changes
      // after construction.
      ValbeZaDesigner.SetDynamicResourceText((Control) this.generalGroupBox, "ActionPanel_General");
      ValbeZaDesigner.SetDynamicTooltipText((Control) this.closePositionButton, "ActionPanel_General_CloseCurrent");
      ValbeZaDesigner.SetDynamicTooltipText((Control) this.devTraderButton, "ActionPanel_Versuch_Traden");
      ValbeZaDesigner.SetDynamicTooltipText((Control) this.reversePositionButton, "ActionPanel_General_ReverseCurrent");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Close-all and reverse are shown only when the accounting site is FXCM. This runs after
      // base.OnLoad, so it overrides the designer's visibility.
#if UNRESOLVED_API // ICore has no AccountingSite and no Executer (the current symbol's and account's trading context of another generation)
      this.closeAllButton.Visible = this.Core.AccountingSite == AlroniaPlugin.AlroniaSite.FXCM;
      this.reversePositionButton.Visible = this.Core.AccountingSite == AlroniaPlugin.AlroniaSite.FXCM;
#endif
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnHideClick(object sender, EventArgs e)
    {
      // StateChanged fires before the settings are sent; listeners receive a copy with Visible set
      // to false, while the bar itself is not hidden here.
      if (this.StateChanged != null)
        this.StateChanged((object) this.actionBar, EventArgs.Empty);
      ChartActionBarSettings settings = this.ActionBarSettings;
      settings.Visible = false;
      if (this.SettingsChanged == null)
        return;
      this.SettingsChanged((object) this.actionBar, settings);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSettingsChanged(object sender, EventArgs e)
    {
      if (this.SettingsChanged == null)
        return;
      this.SettingsChanged((object) this.actionBar, this.ActionBarSettings);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClosePositionClick(object sender, EventArgs e)
    {
#if UNRESOLVED_API // ICore has no Executer (the current symbol's and account's trading context of another generation)
      if (this.Core.Executer == null || !this.Core.Executer.IsExecuterAvailable)
        return;
      // Always acts on quantity 1.
      this.Core.Executer.ClosePosition(1);
#endif
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnPlaceOrderClick(object sender, EventArgs e)
    {
#if UNRESOLVED_API // ICore has no Executer (the current symbol's and account's trading context of another generation)
      if (this.Core.Executer == null || !this.Core.Executer.IsExecuterAvailable)
        return;
      // Sends a one-lot limit one tick below the current bid, rounded to the symbol with an
      // argument of 2. For example, a bid of 1.2345 with a tick of 0.0001 gives 1.2344.
      this.Core.Executer.SetOrder(ChartAlroniaPlugin.DefaultOrderType, 1, Utility.GetRoundedPrice(this.Core.Executer.Bid - (double) this.Core.Executer.Symbol.TickSize, this.Core.Executer.Symbol, 2));
#endif
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnReversePositionClick(object sender, EventArgs e)
    {
#if UNRESOLVED_API // ICore has no Executer (the current symbol's and account's trading context of another generation)
      if (this.Core.Executer == null || !this.Core.Executer.IsExecuterAvailable)
        return;
      this.Core.Executer.ReversePosition(1);
#endif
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
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (ChartActionBarControl));
      this.generalGroupBox = new NGroupBox();
      this.closeAllButton = new NButton();
      this.decreaseButton = new NButton();
      this.closePositionButton = new NButton();
      this.devTraderButton = new NButton();
      this.reversePositionButton = new NButton();
      this.generalGroupBox.BeginInit();
      this.generalGroupBox.SuspendLayout();
      this.closeAllButton.BeginInit();
      this.decreaseButton.BeginInit();
      this.closePositionButton.BeginInit();
      this.devTraderButton.BeginInit();
      this.reversePositionButton.BeginInit();
      this.SuspendLayout();
      this.generalGroupBox.AccessibleName = (string) componentResourceManager.GetObject("groupBox1.AccessibleName");
      this.generalGroupBox.AccessibleRole = (AccessibleRole) (int) componentResourceManager.GetObject("groupBox1.AccessibleRole");
      Control control1 = (Control) this.generalGroupBox;
      Point point1 = (Point) componentResourceManager.GetObject("groupBox1.Location");
      Point point2 = point1;
      control1.Location = point2;
      this.generalGroupBox.Margin = new Padding((int) (byte) componentResourceManager.GetObject("groupBox1.Margin"));
      this.generalGroupBox.Controls.Add((Control) this.closeAllButton);
      this.generalGroupBox.Controls.Add((Control) this.decreaseButton);
      this.generalGroupBox.Controls.Add((Control) this.closePositionButton);
      this.generalGroupBox.Controls.Add((Control) this.devTraderButton);
      this.generalGroupBox.Controls.Add((Control) this.reversePositionButton);
      this.generalGroupBox.ImeMode = (ImeMode) (int) componentResourceManager.GetObject("groupBox1.ImeMode");
      Control control2 = (Control) this.generalGroupBox;
      Padding margin = this.generalGroupBox.Margin;
      int left = margin.Left;
      Control control3 = control2;
      Size size;
      Size size1 = size = new Size(left, 2);
      control3.MinimumSize = size;
      this.generalGroupBox.Name = "groupBox1";
      Control control4 = (Control) this.generalGroupBox;
      size1 = (Size) componentResourceManager.GetObject("groupBox1.Size");
      Size size2 = size1;
      control4.Size = size2;
      this.generalGroupBox.TabIndex = (int) (byte) componentResourceManager.GetObject("groupBox1.TabIndex");
      this.generalGroupBox.Text = (string) componentResourceManager.GetObject("groupBox1.Text");
      this.generalGroupBox.Theme = AlroniaColorTable.Preset.Theme;
      this.generalGroupBox.Visible = (bool) componentResourceManager.GetObject("groupBox1.Visible");
      this.closeAllButton.BackColor = AlroniaColorTable.Preset.Back;
      this.closeAllButton.DisabledImage = ChartManagerResources.Img_Disabled;
      this.closeAllButton.Image = ChartManagerResources.Img_CloseAllOrders_22x22;
      Control control5 = (Control) this.closeAllButton;
      Point point3 = (Point) componentResourceManager.GetObject("SLCancelPositionBtn.Location");
      Point point4 = point3;
      control5.Location = point4;
      this.closeAllButton.Name = "SLCancelPositionBtn";
      this.closeAllButton.Size = new Size((int) (byte) componentResourceManager.GetObject("SLCancelPositionBtn.Size"), 24);
      this.closeAllButton.StyleController = (StyleController) this.generalGroupBox;
      this.closeAllButton.TabIndex = (int) (byte) componentResourceManager.GetObject("SLCancelPositionBtn.TabIndex");
      this.closeAllButton.ToolTip.SetToolTip((Control) this.closeAllButton, (string) componentResourceManager.GetObject("ActionPanel_General_CloseAll.ToolTip"));
      this.decreaseButton.BackColor = AlroniaColorTable.Preset.Back;
      this.decreaseButton.DisabledImage = ChartManagerResources.Img_Disabled;
      this.decreaseButton.Image = ChartManagerResources.Img_Versuch_Traden_22x22;
      Control control6 = (Control) this.decreaseButton;
      Point point5 = (Point) componentResourceManager.GetObject("SLDecreaseBtn.Location");
      Point point6 = point5;
      control6.Location = point6;
      this.decreaseButton.Name = "SLDecreaseBtn";
      this.decreaseButton.Size = new Size((int) (byte) componentResourceManager.GetObject("SLDecreaseBtn.Size"), 24);
      this.decreaseButton.StyleController = (StyleController) this.generalGroupBox;
      this.decreaseButton.TabIndex = (int) (byte) componentResourceManager.GetObject("SLDecreaseBtn.TabIndex");
      this.decreaseButton.ToolTip.SetToolTip((Control) this.decreaseButton, (string) componentResourceManager.GetObject("SLDecreaseBtn.ToolTip"));
      this.closePositionButton.BackColor = AlroniaColorTable.Preset.Back;
      this.closePositionButton.DisabledImage = ChartManagerResources.Img_Disabled;
      this.closePositionButton.Image = ChartManagerResources.Img_ClosePosition_22x22;
      Control control7 = (Control) this.closePositionButton;
      Point point7 = (Point) componentResourceManager.GetObject("SLCancelOrderBtn.Location");
      Point point8 = point7;
      control7.Location = point8;
      this.closePositionButton.Name = "SLCancelOrderBtn";
      this.closePositionButton.Size = new Size((int) (byte) componentResourceManager.GetObject("SLCancelOrderBtn.Size"), 24);
      this.closePositionButton.StyleController = (StyleController) this.generalGroupBox;
      this.closePositionButton.TabIndex = (int) (byte) componentResourceManager.GetObject("SLCancelOrderBtn.TabIndex");
      this.closePositionButton.ToolTip.SetToolTip((Control) this.closePositionButton, (string) componentResourceManager.GetObject("ActionPanel_General_CloseCurrent.ToolTip"));
      this.devTraderButton.BackColor = AlroniaColorTable.Preset.Back;
      this.devTraderButton.DisabledImage = ChartManagerResources.Img_Disabled;
      this.devTraderButton.Image = ChartManagerResources.Img_DevTrader_22x22;
      Control control8 = (Control) this.devTraderButton;
      Point point9 = (Point) componentResourceManager.GetObject("DevTraderBtn.Location");
      Point point10 = point9;
      control8.Location = point10;
      this.devTraderButton.Name = "DevTraderBtn";
      this.devTraderButton.Size = new Size((int) (byte) componentResourceManager.GetObject("DevTraderBtn.Size"), 24);
      this.devTraderButton.StyleController = (StyleController) this.generalGroupBox;
      this.devTraderButton.TabIndex = (int) (byte) componentResourceManager.GetObject("DevTraderBtn.TabIndex");
      this.devTraderButton.ToolTip.SetToolTip((Control) this.devTraderButton, (string) componentResourceManager.GetObject("ActionPanel_Versuch_Traden.ToolTip"));
      this.reversePositionButton.BackColor = AlroniaColorTable.Preset.Back;
      this.reversePositionButton.DisabledImage = ChartManagerResources.Img_Disabled;
      this.reversePositionButton.Image = ChartManagerResources.Img_ReversePosition_22x22;
      Control control9 = (Control) this.reversePositionButton;
      Point point11 = (Point) componentResourceManager.GetObject("SLChancePositionPosBtn.Location");
      Point point12 = point11;
      control9.Location = point12;
      this.reversePositionButton.Name = "SLChancePositionPosBtn";
      this.reversePositionButton.Size = new Size((int) (byte) componentResourceManager.GetObject("SLChancePositionPosBtn.Size"), 24);
      this.reversePositionButton.StyleController = (StyleController) this.generalGroupBox;
      this.reversePositionButton.TabIndex = (int) (byte) componentResourceManager.GetObject("SLChancePositionPosBtn.TabIndex");
      this.reversePositionButton.ToolTip.SetToolTip((Control) this.reversePositionButton, (string) componentResourceManager.GetObject("ActionPanel_General_ReverseCurrent.ToolTip"));
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.BackColor = AlroniaColorTable.Preset.Back;
      this.Controls.Add((Control) this.generalGroupBox);
      this.ForeColor = AlroniaColorTable.Preset.Text;
      this.Margin = new Padding((int) (byte) componentResourceManager.GetObject("$this.Margin"));
      this.Name = nameof (ChartActionBarControl);
      Control control10 = (Control) this;
      int minimumWidth = (int) (byte) componentResourceManager.GetObject("$this.Padding") * 2;
      size = new Size(0, 0);
      Size size3 = size;
      Size size4 = new Size(minimumWidth, size3.Height);
      control10.MinimumSize = size4;
      this.generalGroupBox.Enabled = true;
      this.generalGroupBox.EndInit();
      this.generalGroupBox.ResumeLayout(false);
      this.closeAllButton.EndInit();
      this.decreaseButton.EndInit();
      this.closePositionButton.EndInit();
      this.devTraderButton.EndInit();
      this.reversePositionButton.EndInit();
      this.ResumeLayout(false);
    }
  }
}
