using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Remoting;
using System.Windows.Forms;

using ValbeZa.Plugins;

namespace ValbeZa.Core.Packages.Controls
{
	#region CtlImportedPackages

	/// <summary>
	/// Hosts the field where a licensed product is named before it is created; the core passed in
	/// is kept for the control's lifetime.
	/// </summary>
	internal sealed class CtlCreateProduct : AlroniaBaseUserControl
    {
        #region Private variables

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
            // Stored before InitializeComponent so that designer-wired handlers never see a null
            // core.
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
	        // Set after base.OnLoad so the default name replaces anything the designer put in the
	        // field.
	        txtProductName.Text = "Product";
        }
	    #endregion

        #region >> SpeichernToolStripMenuItemClick <<
        private void SpeichernToolStripMenuItemClick(object a, EventArgs b)
        {
        }

        #endregion

        #region >> ÖffnenToolStripMenuItemClick <<

        private void OeffnenToolStripMenuItemClick(object a, EventArgs b)
        {
        }

        #endregion

        #region >> ShowStatus <<
        private void ShowStatus(string a)
        {
        }
#endregion		

		#region >> yldImportPackages_OpenItem <<
        private void YldImportPackages_OpenItem(object a, EventArgs b)
        {
        }

		#endregion

	    #region >> Dispose <<

	    /// <summary>
	    /// Die verwendeten Ressourcen bereinigen.
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
            // The container exists only when the designer added components, so it can be null
            // here.
            if (disposing && components != null)
                components.Dispose();

            // Runs on both the disposing and finalizer paths so the base control still releases
            // its handle.
            base.Dispose(disposing);
	    }

	    #endregion

        #region >> InitializeComponent <<

        private void InitializeComponent()
        {

        }

        #endregion
        #region >> import_ShowError <<
        private void Import_ShowError(Exception a)
        {
        }

        #endregion		
	}

	#endregion
}
