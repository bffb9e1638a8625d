using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.GF;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Broker.FxPro;
using Nevron.UI.WinForm.Controls;

namespace GFConnectParamsUI
{
  internal class GFConnectParamsControl : DatafeedConnectParamsControlBase
  {
    private IContainer components;
    private Panel pnl;
    private NTextBox login;
    private NTextBox password;
    private AlroniaComboBox cboConnectionMode;
    private NCheckBox checkBoxShowGFInstruments;

    public GFConnectParamsControl()
    {
      this.InitializeComponent();
    }

    public override DatafeedConnectParameters ConnectParameters
    {
      get
      {
        if(cboConnectionMode.SelectedItem == null)
          throw new InvalidOperationException();

        // SelectedItem must wrap a GFConnectionMode; any other item type throws here, the same as
        // an empty selection.
        var connection = cboConnectionMode.SelectedItem as NListBoxItem;
        if (!(connection?.Value is GFConnectionMode))
          throw new InvalidOperationException();
        // The show-instruments flag is passed straight from the checkbox, which starts checked.
        return (DatafeedConnectParameters) new GFDatafeedConnectParameters((GFConnectionMode) connection.Value, this.login.Text, this.password.Text, this.checkBoxShowGFInstruments.Checked);
      }
      set
      {
        if (value == null)
          return;
        this.login.Text = value.GetAsString(GFDatafeedConnectParameters.LoginKey) ?? string.Empty;
        this.password.Text = value.GetAsString(GFDatafeedConnectParameters.PasswordKey) ?? string.Empty;
        foreach (NListBoxItem item in this.cboConnectionMode.Items)
          if (item.Value.ToString() == value.GetAsString(GFDatafeedConnectParameters.ModeKey))
            this.cboConnectionMode.SelectedItem = item;
        object show;
        if (value.TryGetValue(GFDatafeedConnectParameters.ShowGFInstrumentsKey, out show))
          this.checkBoxShowGFInstruments.Checked = Convert.ToBoolean(show);
      }
    }

    /// <summary>
    /// Every input passes, including an empty login or password.
    /// </summary>
    public override bool CheckIsValid() => true;

    public override void SetUpDefaults(AccountConnection accountConnection)
    {
      // A null connection or null fields leave the boxes empty rather than throwing.
      this.login.Text = accountConnection?.DatafeedParameters?.GetAsString(GFDatafeedConnectParameters.LoginKey) ?? string.Empty;
      this.password.Text = accountConnection?.DatafeedParameters?.GetAsString(GFDatafeedConnectParameters.PasswordKey) ?? string.Empty;
    }

#if UNRESOLVED_API
    // Another generation of the instrument filter (name/ISIN values, market flags); nothing calls it.
    public static IInstrumentsFilter GetInstrumentsFilter()
    {
      return new InstrumentsFilter()
      {
        NameOrIsinValues = new IPluginValueItem[1]
        {
          (IPluginValueItem) new TextSearchListItem("", AgenaControlResources.IF_TextSearchFilter_Operation_Contains)
        },
        US_Instruments = false,
        Forex_Instruments = false,
        PinkSheets_Instruments = false,
        ETF_Instruments = false,
        Pennystocks_Instruments = false,
        Metalls_Instruments = false,
        Hotstocks_Instruments = false
      };
    }

#endif

    public override bool ShowFinishDisclaimer() => true;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Demo is added first and selected, so a fresh form always has a selection and the getter does
    /// not throw.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this.pnl = new Panel();
      this.password = new NTextBox();
      this.login = new NTextBox();
      this.cboConnectionMode = new AlroniaComboBox();

      this.checkBoxShowGFInstruments = new NCheckBox();

      this.checkBoxShowGFInstruments.Left = 110;
      this.checkBoxShowGFInstruments.Top = 95;
      this.checkBoxShowGFInstruments.Width = 300;
        this.checkBoxShowGFInstruments.Checked = true;
      this.checkBoxShowGFInstruments.Text = "Load all instruments (FxPro)";

      this.cboConnectionMode.ItemHeight = 20;
      this.cboConnectionMode.FlatStyle = FlatStyle.Flat;
      this.password.Border.Lighter = false;
      this.password.Mask = TextMaskFormat.Password;
      this.password.Border.Rounding.BottomLeft = 3f;
      this.password.Border.Rounding.BottomRight = 3f;
      this.password.Border.Rounding.TopLeft = 3f;
      this.password.Border.Rounding.TopRight = 3f;
      this.password.Location = new Point(110, 52);
      this.password.Name = "password";
      this.password.Size = new Size(120, 23);
      this.password.TabIndex = 1;
      this.password.Theme = ControlTheme.Office2007NormalColor;
      this.login.Border.Lighter = false;
      this.login.Border.Rounding.BottomLeft = 3f;
      this.login.Border.Rounding.BottomRight = 3f;
      this.login.Border.Rounding.TopLeft = 3f;
      this.login.Border.Rounding.TopRight = 3f;
      this.login.Location = new Point(110, 24);
      this.login.Name = "login";
      this.login.Size = new Size(120, 23);
      this.login.TabIndex = 0;
      this.login.Theme = ControlTheme.Office2007NormalColor;
      this.cboConnectionMode.BeveledItems = false;
      this.cboConnectionMode.Location = new Point(110, 80);
      this.cboConnectionMode.MenuPosition = new Point(369, 988);
      this.cboConnectionMode.Name = "Mode";
      this.cboConnectionMode.TabIndex = 2;
      this.cboConnectionMode.ThreeState = false;
      this.pnl.BackColor = Color.Transparent;
      this.pnl.Dock = DockStyle.Fill;
      this.pnl.Controls.Add((Control) this.password);
      this.pnl.Controls.Add((Control) this.login);
      this.pnl.Controls.Add((Control) this.cboConnectionMode);
      this.pnl.Controls.Add((Control) this.checkBoxShowGFInstruments);
      NListBoxItemCollection items = this.cboConnectionMode.Items;

      object[] items1 = new object[2];
      var GfConnectionModeItem1 = new NListBoxItem();
      GfConnectionModeItem1.Value = GFConnectionMode.Demo;
      GfConnectionModeItem1.Text = "Demo";
      var GfConnectionModeItem2 = new NListBoxItem();
      GfConnectionModeItem2.Value = GFConnectionMode.Live;
      GfConnectionModeItem2.Text = "Live";
      items1[0] = (object)GfConnectionModeItem1;
      items1[1] = (object)GfConnectionModeItem2;
      items.AddRange(items1);
      this.cboConnectionMode.SelectedItem = this.cboConnectionMode.Items[0];
      this.Controls.Add((Control) this.pnl);
      this.Size = new Size(243, 113);
    }
  }
}
