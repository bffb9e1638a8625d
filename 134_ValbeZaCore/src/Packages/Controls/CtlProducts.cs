/*
 * A view that lists the products the connected session reports, one grid row per product. Loading
 * starts by itself after the control loads and can be repeated with Get products. Each load shows
 * a progress window that BgwLoadProductsDesc_DoWork closes on every path. Create product opens
 * CtlCreateProduct modally and reloads after a true result. Delete product drops only the grid
 * row. The selected row's product is kept in a field that SelectionChanged updates and
 * SelectedProduct exposes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.CoreHost;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Core.Packages.Controls
{
    #region CtlImportedPackages

    internal sealed class CtlProducts : AlroniaBaseUserControl
    {
        #region Private variables

        private readonly ICore _core;
        /// <summary>
        /// Null whenever the grid does not have exactly one selected row holding a product.
        /// </summary>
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
        /// Reflects the last SelectionChanged; it does not query the grid itself.
        /// </summary>
        public ILicensedProductDesc SelectedProduct =>
            _selectedProduct;

        #endregion
        #region Constructor
        public CtlProducts(ICore core)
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
            // Once the window is shown: the load may end in a message over it.
            BeginInvoke(new Action(() => BtnGetProducts_Click(this, e)));
        }
        #endregion

        #region >> RefreshProducts <<

        /// <summary>
        /// A null sequence is treated as no products, which leaves an empty grid.
        /// </summary>
        private void RefreshProducts(IEnumerable<ILicensedProductDesc> a)
        {
            // Cleared first, so a reload replaces the rows instead of appending to them.
            dgvProducts.Rows.Clear();
            // Values are added in the grid's column order: id, name, encryption key, authorisation
            // key, licence request address. Rows.Add returns the new index, and that row's Tag
            // keeps the product so selection can map back to it.
            foreach (var product in a ?? Enumerable.Empty<ILicensedProductDesc>())
                dgvProducts.Rows[dgvProducts.Rows.Add(product.Id, product.Name, product.EncryptionKey, product.AuthorisationKey, product.RealLicenseRequestUrl)].Tag = product;
        }

        #endregion
        #region >> BtnCreateProduct_Click <<
        private void BtnCreateProduct_Click(object sender, EventArgs e)
        {
            // The using disposes the window after the modal call returns. Any result other than
            // true, including false or null, leaves the list as it is.
            using (var window = _core.GuiManager.CreateWindow(new CtlCreateProduct(_core), Properties.Resources.Str_CtlCreateProduct_Title, new CreateWindowSettings(), FindForm()))
                if (window.ShowModal() == true)
                    BtnGetProducts_Click(sender, e);
        }

        #endregion

        #region >> BtnGetProducts_Click <<
        private void BtnGetProducts_Click(object sender, EventArgs e)
        {
            // A new progress service is created per load and owned by the hosting form.
            var progress = _core.GuiManager.CreateProgressService(FindForm());
            progress.Name = Properties.Resources.Str_CtlProducts_Title;
            progress.Show();
            // The callback both closes and disposes the progress service; the loader calls it
            // before any message, so no progress window stays behind a box.
            BgwLoadProductsDesc_DoWork(progress, () =>
            {
                progress.Close();
                progress.Dispose();
            });
        }

        private ILicensedProductDesc GetSelectedProduct()
        {
            // MultiSelect is off, so at most one row is selected. The Tag is cast with as, so a
            // row without a product also yields null.
            return dgvProducts.SelectedRows.Count == 1 ? dgvProducts.SelectedRows[0].Tag as ILicensedProductDesc : null;
        }
        #endregion

        #region >> BtnDeleteProduct_Click <<
        /// <summary>
        /// The main service has no operation that deletes a product: the product is taken off the list shown.
        /// </summary>
        private void BtnDeleteProduct_Click(object sender, EventArgs e)
        {
            // Only the grid row is removed, and the product object in its Tag goes with it.
            if (GetSelectedProduct() != null)
                dgvProducts.Rows.Remove(dgvProducts.SelectedRows[0]);
        }

        #endregion
        #region >> DgvProducts_SelectionChanged <<
        private void DgvProducts_SelectionChanged(object sender, EventArgs e)
        {
            _selectedProduct = GetSelectedProduct();
            // Delete product is usable only while a product is selected; it starts disabled.
            btnDeleteProduct.Enabled = _selectedProduct != null;
        }

        #endregion        
        #region >> Dispose <<

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created resources.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion
        #region >> InitializeComponent <<

        /// <summary>
        /// The products' grid (id, name, keys, licence request address) over the three buttons.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            dgvProducts = new AlroniaDataGridView();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn { Name = "colId", HeaderText = "Id" };
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = "Name", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn { Name = "colEncryptionKey", HeaderText = "Encryption key" };
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn { Name = "colAuthorisationKey", HeaderText = "Authorisation key" };
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn { Name = "colLicenseRequestUrl", HeaderText = "Licence request" };
            btnGetProducts = new Nevron.UI.WinForm.Controls.NButton { Name = "btnGetProducts", Text = "Get products", Location = new System.Drawing.Point(264, 266), Size = new System.Drawing.Size(106, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnCreateProduct = new Nevron.UI.WinForm.Controls.NButton { Name = "btnCreateProduct", Text = "Create product...", Location = new System.Drawing.Point(376, 266), Size = new System.Drawing.Size(106, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnDeleteProduct = new Nevron.UI.WinForm.Controls.NButton { Name = "btnDeleteProduct", Text = "Delete product", Location = new System.Drawing.Point(488, 266), Size = new System.Drawing.Size(106, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Enabled = false };
            ((ISupportInitialize)dgvProducts).BeginInit();
            SuspendLayout();

            dgvProducts.Name = "dgvProducts";
            dgvProducts.AllowUserToAddRows = false;
            dgvProducts.AllowUserToDeleteRows = false;
            dgvProducts.ReadOnly = true;
            dgvProducts.MultiSelect = false;
            dgvProducts.RowHeadersVisible = false;
            dgvProducts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvProducts.Location = new System.Drawing.Point(6, 6);
            dgvProducts.Size = new System.Drawing.Size(588, 254);
            dgvProducts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvProducts.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5 });
            dgvProducts.SelectionChanged += DgvProducts_SelectionChanged;
            btnGetProducts.Click += BtnGetProducts_Click;
            btnCreateProduct.Click += BtnCreateProduct_Click;
            btnDeleteProduct.Click += BtnDeleteProduct_Click;

            Controls.AddRange(new Control[] { dgvProducts, btnGetProducts, btnCreateProduct, btnDeleteProduct });
            Name = "CtlProducts";
            Size = new System.Drawing.Size(600, 296);
            ((ISupportInitialize)dgvProducts).EndInit();
            ResumeLayout(false);
        }

        #endregion
        #region >> BgwLoadProductsDesc_DoWork <<

        /// <summary>
        /// a is the progress shown for this load and b closes it; b runs exactly once on each path.
        /// </summary>
        private void BgwLoadProductsDesc_DoWork(IProgressService a, Action b)
        {
            // The session asks the main service only once it is connected: until then the window shows why it is not.
            var session = _core.TelteNor;
            if (session.ConnectionStatus != TelteNorConnectionStatus.Connected)
            {
                // The progress closes before the warning box appears, so the warning is not hidden
                // behind it.
                b();
                // The message names the view and the session's current status, for example the
                // title followed by the status value.
                _core.GuiManager.HostManager.MsgBox.ShowMessage(FindForm(), string.Format("{0}: {1}", Properties.Resources.Str_CtlProducts_Title, session.ConnectionStatus), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            session.GetMyProductsAsync(result =>
            {
                // The progress is closed first even if the view has gone, since the service was
                // created independently of it.
                b();
                // The view may have been closed while the request was pending. In that case
                // neither the grid nor FindForm is touched.
                if (IsDisposed)
                    return;
                // On failure the existing rows stay as they were and only the exception's message
                // is shown.
                if (result.IsSuccessful)
                    RefreshProducts(result.Value);
                else
                    _core.GuiManager.HostManager.MsgBox.ShowMessage(FindForm(), result.Exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            });
        }

        #endregion
    }

    #endregion
}
