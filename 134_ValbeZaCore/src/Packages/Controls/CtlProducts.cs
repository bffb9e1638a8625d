using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.CoreHost;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Core.Packages.Controls
{
    #region CtlImportedPackages

    /// <summary>
    /// Lists licensed products and lets the user fetch, create and delete them; exposes the current
    /// selection to its host.
    /// </summary>
    internal sealed class CtlProducts : AlroniaBaseUserControl
    {
        #region Private variables

        private readonly ICore _core;
        private ILicensedProductDesc _selectedProduct;
        private System.ComponentModel.IContainer components;
        private AlroniaDataGridView dgvProducts;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Nevron.UI.WinForm.Controls.NButton btnCreateProduct;
        private Nevron.UI.WinForm.Controls.NButton btnGetProducts;
        private Nevron.UI.WinForm.Controls.NButton btnDeleteProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;

        #endregion
        #region Properties

        /// <summary>
        /// Returns the cached field, not the grid's live row, so callers see the value last stored
        /// by selection handling.
        /// </summary>
        public ILicensedProductDesc SelectedProduct =>
            _selectedProduct;

        #endregion
        #region Constructor
        public CtlProducts(ICore core)
        {
            // Kept before InitializeComponent so handlers raised during designer setup can use the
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
            // Calls the base first so inherited load behaviour runs before any product loading
            // here.
            base.OnLoad(e);


        }
        #endregion

        #region >> RefreshProducts <<

        private void RefreshProducts(IEnumerable<ILicensedProductDesc> a)
        {
        }

        #endregion
        #region >> BtnCreateProduct_Click <<
        private void BtnCreateProduct_Click(object a, EventArgs b)
        {
        }

        #endregion

        #region >> BtnGetProducts_Click <<
        private void BtnGetProducts_Click(object a, EventArgs b)
        {
        }

        /// <summary>
        /// Returns null when no product row is selected; callers must check for null before
        /// deleting.
        /// </summary>
        private ILicensedProductDesc GetSelectedProduct()
        {
            return null;
        }
        #endregion

        #region >> BtnDeleteProduct_Click <<
        private void BtnDeleteProduct_Click(object a, EventArgs b)
        {
        }

        #endregion
        #region >> DgvProducts_SelectionChanged <<
        private void DgvProducts_SelectionChanged(object a, EventArgs b)
        {            
        }

        #endregion        
        #region >> Dispose <<

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components is only created when the designer adds non-control components, hence the
            // null check.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion
        #region >> InitializeComponent <<

        private void InitializeComponent()
        {
        }

        #endregion
        #region >> BgwLoadProductsDesc_DoWork <<

        /// <summary>
        /// Takes a progress service and a completion callback so loading can report progress and
        /// signal its end.
        /// </summary>
        private void BgwLoadProductsDesc_DoWork(IProgressService a, Action b)
        {
        }

        #endregion
    }

    #endregion
}
