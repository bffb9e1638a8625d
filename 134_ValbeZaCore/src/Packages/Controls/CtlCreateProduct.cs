/*
 * A modal form for requesting a new product by name. OK trims the name and rejects it if it is
 * empty or if the session is not connected. Otherwise the session checks that the name is unused,
 * and only then is an e-mail sent to support. Once the send reports no error, the dialog ends with
 * DialogResult.OK. Cancel ends it with DialogResult.Cancel. Every outcome, including failures,
 * reaches the user through ShowStatus as an information box owned by the hosting form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Remoting;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Core.Packages.Controls
{
	#region CtlImportedPackages

	/// <summary>
	/// Hosted in a window created by CtlProducts or CtlViewImportedPackages. Those callers show it
	/// modally and read its result.
	/// </summary>
	internal sealed class CtlCreateProduct : AlroniaBaseUserControl
    {
        #region Private variables

        /// <summary>
        /// Supplies the session, the support e-mail call and the GUI host's message box; it is used
        /// on every path through OK.
        /// </summary>
        private readonly ICore _core;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblProductName;
        private Nevron.UI.WinForm.Controls.NTextBox txtProductName;
        private Nevron.UI.WinForm.Controls.NButton btnOk;
        private Nevron.UI.WinForm.Controls.NButton btnCancel;

        #endregion

        #region Constructor
        public CtlCreateProduct(ICore core)
        {
            _core = core;

            //
            // Windows-Formular-Designer-Unterstützung
            //
            InitializeComponent();
        }

		#endregion

		#region >> OnLoad <<

	    protected override void OnLoad(EventArgs e)
	    {
	        base.OnLoad(e);
	        // The default name is set when the control loads, so it is filled each time the dialog
	        // opens.
	        txtProductName.Text = "Product";
        }
	    #endregion

        #region >> SpeichernToolStripMenuItemClick <<
        /// <summary>
        /// OK: the main service checks that the name is new, then the product is requested from support by e-mail;
        /// the dialog closes once the request has been sent.
        /// </summary>
        private void SpeichernToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Trim turns a name of only spaces into an empty string, so "   " is refused as empty;
            // the trimmed text is also what goes into the check and the e-mail body.
            var name = txtProductName.Text.Trim();
            var session = _core.TelteNor;
            // The checks run in a fixed order: empty name first, then the connection, and only
            // then the asynchronous name check. An offline session therefore never receives a
            // request.
            if (name.Length == 0)
                ShowStatus(Properties.Resources.Str_CtlCreateProduct_ProductNameCannotBeEmpty);
            else if (session.ConnectionStatus != TelteNorConnectionStatus.Connected)
                ShowStatus(string.Format("{0}: {1}", Properties.Resources.Str_CtlCreateProduct_Title, session.ConnectionStatus));
            else
                session.CheckNewProductNameAsync(name, result =>
                {
                    // Three outcomes: a failed call shows the exception's message, false means the
                    // name is taken, and true goes on to the e-mail.
                    if (!result.IsSuccessful)
                        Import_ShowError(result.Exception);
                    else if (!result.Value)
                        ShowStatus(Properties.Resources.Str_CtlCreateProduct_ProductNameAlreadyExists);
                    else
                        _core.SendEmailToSupport(Properties.Resources.Str_CtlCreateProduct_RequestProductEmailSubject, string.Format(Properties.Resources.Str_CtlCreateProduct_RequestProductEmailBody, name),
                            completeCallback: error => BeginInvoke(new Action(() =>
                            {
                                // A null error is read as a sent e-mail; any other value is shown,
                                // and the dialog stays open so the user can retry.
                                if (error != null)
                                    Import_ShowError(error);
                                else
                                {
                                    // The confirmation box is modal, so the dialog only ends after
                                    // the user dismisses it.
                                    ShowStatus(Properties.Resources.Str_CtlCreateProduct_CreateProductRequestHasBeenSent);
                                    // CtlProducts reloads its list only when the modal window
                                    // reports true.
                                    EndDialog(DialogResult.OK);
                                }
                            })));
                });
        }

        #endregion

        #region >> ÖffnenToolStripMenuItemClick <<

        private void OeffnenToolStripMenuItemClick(object sender, EventArgs e)
        {
        }

        #endregion

        #region >> ShowStatus <<
        private void ShowStatus(string message)
        {
            // FindForm makes the hosting form the owner, so the box stays over the dialog.
            _core.GuiManager.HostManager.MsgBox.ShowMessage(FindForm(), message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
#endregion		

		#region >> yldImportPackages_OpenItem <<
        private void YldImportPackages_OpenItem(object sender, EventArgs e)
        {
        }

		#endregion

	    #region >> Dispose <<

	    /// <summary>
	    /// Die verwendeten Ressourcen bereinigen.
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
            // components is created in InitializeComponent and holds designer-owned resources.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
	    }

	    #endregion

        #region >> InitializeComponent <<

        /// <summary>
        /// The product's name with OK, which sends the product request, and Cancel, which closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblProductName = new System.Windows.Forms.Label { Name = "lblProductName", Text = "Product name:", AutoSize = true, Location = new System.Drawing.Point(12, 15) };
            txtProductName = new Nevron.UI.WinForm.Controls.NTextBox { Name = "txtProductName", Location = new System.Drawing.Point(110, 12), Size = new System.Drawing.Size(220, 21), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            btnOk = new Nevron.UI.WinForm.Controls.NButton { Name = "btnOk", Text = "OK", Location = new System.Drawing.Point(174, 48), Size = new System.Drawing.Size(75, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnCancel = new Nevron.UI.WinForm.Controls.NButton { Name = "btnCancel", Text = "Cancel", Location = new System.Drawing.Point(255, 48), Size = new System.Drawing.Size(75, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnOk.Click += SpeichernToolStripMenuItemClick;
            btnCancel.Click += (sender, e) => EndDialog(DialogResult.Cancel);
            Name = "CtlCreateProduct";
            Size = new System.Drawing.Size(342, 84);
            Controls.AddRange(new Control[] { lblProductName, txtProductName, btnOk, btnCancel });
        }

        #endregion
        #region >> import_ShowError <<
        private void Import_ShowError(Exception exception)
        {
            // Only the message text is shown, with the same information icon as every other
            // status.
            ShowStatus(exception.Message);
        }

        #endregion		
	}

	#endregion
}
