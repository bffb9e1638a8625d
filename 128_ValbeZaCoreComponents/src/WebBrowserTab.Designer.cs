using System.Windows.Forms;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.CoreComponents
{

  partial class WebBrowserTab
  {
    private System.ComponentModel.IContainer components = null;

    private NButton BtnGoBack;
    private NButton BtnGoForward;
    private AlroniaComboBox CbUrl;
    private NButton BtnRefresh;
    private AlroniaButton BtnFavoriten;
    private AlroniaButton BtnViewFavorites;
    #region NativeControls

    private Panel PnlNative;

    #endregion

    #region TableLayoutPanelWindows

    private TableLayoutPanel TableLayoutPanelWebBrowser;
    private TableLayoutPanel TableLayoutPanelNavBar;
    private AlroniaOptionButton ChBoxIsMuted;

    #endregion

    #region Commands

    private NCommand CmdSetDefaultPage;
    private NCommand CmdSettings;

    #endregion

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();

      this.BtnGoBack = new Nevron.UI.WinForm.Controls.NButton();
      this.BtnGoForward = new Nevron.UI.WinForm.Controls.NButton();
      this.CbUrl = new ValbeZa.Controls.AlroniaComboBox();
      this.BtnRefresh = new Nevron.UI.WinForm.Controls.NButton();
      this.BtnFavoriten = new ValbeZa.Controls.AlroniaButton();
      this.BtnViewFavorites = new ValbeZa.Controls.AlroniaButton();
      this.PnlNative = new System.Windows.Forms.Panel();
      this.TableLayoutPanelWebBrowser = new System.Windows.Forms.TableLayoutPanel();
      this.TableLayoutPanelNavBar = new System.Windows.Forms.TableLayoutPanel();
      this.ChBoxIsMuted = new AlroniaOptionButton();
      this.CmdSetDefaultPage = new Nevron.UI.WinForm.Controls.NCommand();
      this.CmdSettings = new Nevron.UI.WinForm.Controls.NCommand();
      this.TableLayoutPanelWebBrowser.SuspendLayout();
      this.TableLayoutPanelNavBar.SuspendLayout();
      this.SuspendLayout();
      // 
      // BtnGoBack
      // 
      this.BtnGoBack.AutoSize = true;
      this.BtnGoBack.ButtonMode = Nevron.UI.WinForm.Controls.ButtonMode.PushButton;
      this.BtnGoBack.Cursor = System.Windows.Forms.Cursors.Default;
      this.BtnGoBack.DefaultBackgroundColorType = Nevron.UI.WinForm.Controls.ElementColorType.Default;
      this.BtnGoBack.Dock = System.Windows.Forms.DockStyle.Fill;
      this.BtnGoBack.DockArrangeDirection = Nevron.UI.ArrangeDirection.LeftRight;
      this.BtnGoBack.Image = global::ValbeZa.CommonResources.WebTabImages.GoBackAndForward;
      this.BtnGoBack.Location = new System.Drawing.Point(3, 3);
      this.BtnGoBack.Name = "BtnGoBack";
      this.BtnGoBack.Size = new System.Drawing.Size(32, 27);
      this.BtnGoBack.SizeMode = Nevron.UI.WinForm.Controls.ElementSizeMode.NoStretchCenter;
      this.BtnGoBack.Style = Nevron.UI.WinForm.Controls.ButtonStyle.AG;
      this.BtnGoBack.TabIndex = 1;
      this.BtnGoBack.Click += new System.EventHandler(this.BtnGoBackClick);
      // 
      // BtnGoForward
      // 
      this.BtnGoForward.AutoSize = true;
      this.BtnGoForward.ButtonMode = Nevron.UI.WinForm.Controls.ButtonMode.PushButton;
      this.BtnGoForward.Cursor = System.Windows.Forms.Cursors.Default;
      this.BtnGoForward.DefaultBackgroundColorType = Nevron.UI.WinForm.Controls.ElementColorType.Default;
      this.BtnGoForward.Dock = System.Windows.Forms.DockStyle.Fill;
      this.BtnGoForward.DockArrangeDirection = Nevron.UI.ArrangeDirection.LeftRight;
      this.BtnGoForward.Image = global::ValbeZa.CommonResources.WebTabImages.GoBackAndForward;
      this.BtnGoForward.Location = new System.Drawing.Point(41, 3);
      this.BtnGoForward.Name = "BtnGoForward";
      this.BtnGoForward.Size = new System.Drawing.Size(32, 27);
      this.BtnGoForward.SizeMode = Nevron.UI.WinForm.Controls.ElementSizeMode.NoStretchCenter;
      this.BtnGoForward.Style = Nevron.UI.WinForm.Controls.ButtonStyle.AG;
      this.BtnGoForward.TabIndex = 2;
      this.BtnGoForward.Click += new System.EventHandler(this.BtnGoForwardClick);
      // 
      // CbUrl
      // 
      this.CbUrl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CbUrl.Location = new System.Drawing.Point(117, 3);
      this.CbUrl.MaximumSize = new System.Drawing.Size(0, 27);
      this.CbUrl.Name = "CbUrl";
      this.CbUrl.Size = new System.Drawing.Size(497, 27);
      this.CbUrl.TabIndex = 4;
      this.CbUrl.TextChanged += new System.EventHandler(this.CbUrlTextChanged);
      this.CbUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CbUrlKeyDown);
      // 
      // BtnRefresh
      // 
      this.BtnRefresh.AutoSize = true;
      this.BtnRefresh.ButtonMode = Nevron.UI.WinForm.Controls.ButtonMode.PushButton;
      this.BtnRefresh.Cursor = System.Windows.Forms.Cursors.Default;
      this.BtnRefresh.DefaultBackgroundColorType = Nevron.UI.WinForm.Controls.ElementColorType.Default;
      this.BtnRefresh.DockArrangeDirection = Nevron.UI.ArrangeDirection.LeftRight;
      this.BtnRefresh.Image = global::ValbeZa.CommonResources.WebTabImages.Refresh;
      this.BtnRefresh.Location = new System.Drawing.Point(79, 3);
      this.BtnRefresh.Name = "BtnRefresh";
      this.BtnRefresh.Size = new System.Drawing.Size(32, 27);
      this.BtnRefresh.SizeMode = Nevron.UI.WinForm.Controls.ElementSizeMode.NoStretchCenter;
      this.BtnRefresh.Style = Nevron.UI.WinForm.Controls.ButtonStyle.AG;
      this.BtnRefresh.TabIndex = 3;
      this.BtnRefresh.Click += new System.EventHandler(this.BtnRefreshClick);
      // 
      // BtnFavoriten
      // 
      this.BtnFavoriten.AutoSize = true;
      this.BtnFavoriten.ContentStyle = Nevron.UI.WinForm.Controls.ButtonContentStyle.Image;
      this.BtnFavoriten.Cursor = System.Windows.Forms.Cursors.Default;
      this.BtnFavoriten.DefaultBackgroundColorType = Nevron.UI.WinForm.Controls.ElementColorType.Default;
      this.BtnFavoriten.Dock = System.Windows.Forms.DockStyle.Fill;
      this.BtnFavoriten.DockArrangeDirection = Nevron.UI.ArrangeDirection.LeftRight;
      this.BtnFavoriten.Image = global::ValbeZa.CommonResources.WebTabImages.AddFavorite;
      this.BtnFavoriten.Location = new System.Drawing.Point(653, 3);
      this.BtnFavoriten.Name = "BtnFavoriten";
      this.BtnFavoriten.Size = new System.Drawing.Size(32, 27);
      this.BtnFavoriten.SizeMode = Nevron.UI.WinForm.Controls.ElementSizeMode.NoStretchCenter;
      this.BtnFavoriten.Style = Nevron.UI.WinForm.Controls.ButtonStyle.AG;
      this.BtnFavoriten.TabIndex = 5;
      this.BtnFavoriten.Click += new System.EventHandler(this.BtnFavoritenClick);
      // 
      // BtnViewFavorites
      // 
      this.BtnViewFavorites.AutoSize = true;
      this.BtnViewFavorites.ContentStyle = Nevron.UI.WinForm.Controls.ButtonContentStyle.Image;
      this.BtnViewFavorites.Cursor = System.Windows.Forms.Cursors.Default;
      this.BtnViewFavorites.DefaultBackgroundColorType = Nevron.UI.WinForm.Controls.ElementColorType.Default;
      this.BtnViewFavorites.Dock = System.Windows.Forms.DockStyle.Fill;
      this.BtnViewFavorites.DockArrangeDirection = Nevron.UI.ArrangeDirection.LeftRight;
      this.BtnViewFavorites.Image = global::ValbeZa.CommonResources.WebTabImages.ViewFavorites;
      this.BtnViewFavorites.Location = new System.Drawing.Point(691, 3);
      this.BtnViewFavorites.Name = "BtnViewFavorites";
      this.BtnViewFavorites.Size = new System.Drawing.Size(32, 27);
      this.BtnViewFavorites.SizeMode = Nevron.UI.WinForm.Controls.ElementSizeMode.NoStretchCenter;
      this.BtnViewFavorites.Style = Nevron.UI.WinForm.Controls.ButtonStyle.AG;
      this.BtnViewFavorites.TabIndex = 6;
      this.BtnViewFavorites.Click += new System.EventHandler(this.BtnViewFavoritesClick);
      // 
      // PnlNative
      // 
      this.PnlNative.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PnlNative.Location = new System.Drawing.Point(3, 36);
      this.PnlNative.Name = "PnlNative";
      this.PnlNative.Size = new System.Drawing.Size(722, 112);
      this.PnlNative.TabIndex = 0;
      // 
      // TableLayoutPanelWebBrowser
      // 
      this.TableLayoutPanelWebBrowser.ColumnCount = 1;
      this.TableLayoutPanelWebBrowser.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.TableLayoutPanelWebBrowser.Controls.Add(this.TableLayoutPanelNavBar, 0, 0);
      this.TableLayoutPanelWebBrowser.Controls.Add(this.PnlNative, 0, 1);
      this.TableLayoutPanelWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
      this.TableLayoutPanelWebBrowser.Location = new System.Drawing.Point(0, 0);
      this.TableLayoutPanelWebBrowser.Name = "TableLayoutPanelWebBrowser";
      this.TableLayoutPanelWebBrowser.RowCount = 2;
      this.TableLayoutPanelWebBrowser.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
      this.TableLayoutPanelWebBrowser.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.TableLayoutPanelWebBrowser.Size = new System.Drawing.Size(728, 151);
      this.TableLayoutPanelWebBrowser.TabIndex = 0;
      // 
      // TableLayoutPanelNavBar
      // 
      this.TableLayoutPanelNavBar.ColumnCount = 7;
      this.TableLayoutPanelNavBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
      this.TableLayoutPanelNavBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
      this.TableLayoutPanelNavBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
      this.TableLayoutPanelNavBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.TableLayoutPanelNavBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
      this.TableLayoutPanelNavBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
      this.TableLayoutPanelNavBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
      this.TableLayoutPanelNavBar.Controls.Add(this.BtnGoBack, 0, 0);
      this.TableLayoutPanelNavBar.Controls.Add(this.BtnGoForward, 1, 0);
      this.TableLayoutPanelNavBar.Controls.Add(this.BtnRefresh, 2, 0);
      this.TableLayoutPanelNavBar.Controls.Add(this.ChBoxIsMuted, 6, 0);
      this.TableLayoutPanelNavBar.Controls.Add(this.CbUrl, 3, 0);
      this.TableLayoutPanelNavBar.Controls.Add(this.BtnFavoriten, 4, 0);
      this.TableLayoutPanelNavBar.Controls.Add(this.BtnViewFavorites, 5, 0);
      this.TableLayoutPanelNavBar.Dock = System.Windows.Forms.DockStyle.Fill;
      this.TableLayoutPanelNavBar.Location = new System.Drawing.Point(3, 3);
      this.TableLayoutPanelNavBar.Name = "TableLayoutPanelNavBar";
      this.TableLayoutPanelNavBar.RowCount = 1;
      this.TableLayoutPanelNavBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.TableLayoutPanelNavBar.Size = new System.Drawing.Size(722, 27);
      this.TableLayoutPanelNavBar.TabIndex = 6;
      // 
      // ChBoxIsMuted
      // 
      this.ChBoxIsMuted.AutoSize = true;
      this.ChBoxIsMuted.Cursor = System.Windows.Forms.Cursors.Default;
      this.ChBoxIsMuted.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ChBoxIsMuted.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(50)))), ((int)(((byte)(56)))));
      this.ChBoxIsMuted.Name = "ChBoxIsMuted";
      this.ChBoxIsMuted.Size = new System.Drawing.Size(32, 27);
      this.ChBoxIsMuted.TabIndex = 7;
      this.ChBoxIsMuted.ButtonCheckedStateChanged += new ValbeZa.Controls.NOptionButtonEventHandler(this.OnMuteButtonCheckedStateChanged);
      // 
      // CmdSetDefaultPage
      // 
      this.CmdSetDefaultPage.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSetDefaultPageCommand);
      // 
      // CmdSettings
      // 
      this.CmdSettings.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSettingsCommand);
      // 
      // WebBrowserTab
      // 
      this.Controls.Add(this.TableLayoutPanelWebBrowser);
      this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Margin = new System.Windows.Forms.Padding(2);
      this.Name = "WebBrowserTab";
      this.Size = new System.Drawing.Size(140, 151);
      this.TableLayoutPanelWebBrowser.ResumeLayout(false);
      this.TableLayoutPanelNavBar.ResumeLayout(false);
      this.TableLayoutPanelNavBar.PerformLayout();
      this.ResumeLayout(false);

    }
  }
}
