using System.Windows.Forms;
using ValbeZa.Plugins;

namespace OptionsPad
{
  /// <summary>
  /// The pad's layout, written for the build (the first commit holds no designer part): the order-entry switch, the
  /// listed chain's label, the chain's strikes (call, strike, put a row), and the order's box: its quantity, type,
  /// expiration switch and prices (tblOrderParameters, column 1 rows 0 to 3), its good-till date (tblExpiration,
  /// column 1 row 0), the Buy Call and Buy Put buttons and the message line.
  /// </summary>
  internal partial class OptionsTradingPadControl
  {
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      chkEnabled = new Nevron.UI.WinForm.Controls.NCheckBox();
      lblWatchlist = new Label();
      tblOptions = new TableLayoutPanel();
      grpPlaceOrders = new Nevron.UI.WinForm.Controls.NGroupBox();
      ctlOrderParameters = new ValbeZa.ChartManager.OrderParameters.CtlGeneralOrderParameters();
      tblOrderParameters = new TableLayoutPanel();
      tblExpiration = new TableLayoutPanel();
      btnBuyCall = new Nevron.UI.WinForm.Controls.NButton();
      btnBuyPut = new Nevron.UI.WinForm.Controls.NButton();
      lblMessage = new Label();
      toolTip = new ToolTip(components);
      var cmbOrderType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
      var cmbExpiration = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
      var txtLimitPrice = new TextBox { Dock = DockStyle.Fill };
      var txtStopPrice = new TextBox { Dock = DockStyle.Fill };
      var dtpExpiration = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Short };
      grpPlaceOrders.SuspendLayout();
      SuspendLayout();

      chkEnabled.Dock = DockStyle.Top;
      chkEnabled.Text = "Order entry";
      chkEnabled.CheckedChanged += UpdateButtons;
      toolTip.SetToolTip(chkEnabled, "Lets the Buy Call and Buy Put buttons place orders");

      lblWatchlist.Dock = DockStyle.Top;
      lblWatchlist.Height = 20;

      tblOptions.Dock = DockStyle.Fill;
      tblOptions.AutoScroll = true;
      tblOptions.ColumnCount = 3;
      for (int i = 0; i < 3; i++)
        tblOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));

      tblOrderParameters.Dock = DockStyle.Top;
      tblOrderParameters.Height = 112;
      tblOrderParameters.ColumnCount = 2;
      tblOrderParameters.RowCount = 4;
      tblOrderParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
      tblOrderParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      cmbOrderType.Items.AddRange(new object[] { OrderType.Market, OrderType.Limit, OrderType.StopMarket, OrderType.StopLimit });
      cmbOrderType.SelectedIndex = 0;
      cmbOrderType.SelectedIndexChanged += UpdateButtons;
      cmbExpiration.Items.AddRange(new object[] { "True", "False" });
      cmbExpiration.SelectedIndexChanged += (s, e) => SetExpirationEnabled(GetExpirationFlag());
      txtLimitPrice.TextChanged += UpdateButtons;
      txtStopPrice.TextChanged += UpdateButtons;
      tblOrderParameters.Controls.Add(new Label { Text = "Order type", Dock = DockStyle.Fill }, 0, 0);
      tblOrderParameters.Controls.Add(cmbOrderType, 1, 0);
      tblOrderParameters.Controls.Add(new Label { Text = "Expiration", Dock = DockStyle.Fill }, 0, 1);
      tblOrderParameters.Controls.Add(cmbExpiration, 1, 1);
      tblOrderParameters.Controls.Add(new Label { Text = "Limit price", Dock = DockStyle.Fill }, 0, 2);
      tblOrderParameters.Controls.Add(txtLimitPrice, 1, 2);
      tblOrderParameters.Controls.Add(new Label { Text = "Stop price", Dock = DockStyle.Fill }, 0, 3);
      tblOrderParameters.Controls.Add(txtStopPrice, 1, 3);

      tblExpiration.Dock = DockStyle.Top;
      tblExpiration.Height = 28;
      tblExpiration.ColumnCount = 2;
      tblExpiration.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
      tblExpiration.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tblExpiration.Controls.Add(new Label { Text = "Good till", Dock = DockStyle.Fill }, 0, 0);
      tblExpiration.Controls.Add(dtpExpiration, 1, 0);
      tblExpiration.Visible = false;

      btnBuyCall.Dock = DockStyle.Top;
      btnBuyCall.Text = "Buy Call";
      btnBuyCall.Click += OnBtnBuyOptionClick;
      btnBuyPut.Dock = DockStyle.Top;
      btnBuyPut.Text = "Buy Put";
      btnBuyPut.Click += OnBtnBuyOptionClick;

      lblMessage.Dock = DockStyle.Top;
      lblMessage.Height = 36;

      ctlOrderParameters.Dock = DockStyle.Top;
      ctlOrderParameters.MinQuantity = 1;

      grpPlaceOrders.Text = "Place orders";
      grpPlaceOrders.Dock = DockStyle.Bottom;
      grpPlaceOrders.Height = 400;
      // Docked to the top in reverse order: the last added stands first.
      grpPlaceOrders.Controls.Add(lblMessage);
      grpPlaceOrders.Controls.Add(btnBuyPut);
      grpPlaceOrders.Controls.Add(btnBuyCall);
      grpPlaceOrders.Controls.Add(tblExpiration);
      grpPlaceOrders.Controls.Add(tblOrderParameters);
      grpPlaceOrders.Controls.Add(ctlOrderParameters);

      Controls.Add(tblOptions);
      Controls.Add(grpPlaceOrders);
      Controls.Add(lblWatchlist);
      Controls.Add(chkEnabled);
      Name = "OptionsTradingPadControl";
      Width = 300;
      grpPlaceOrders.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
