/*
 * WinForms settings control built on the marketplace settings base control, which the alias below
 * names separately because both classes share the simple name ExchangeSettingsControl.
 * LoadSettings and Save override base hooks that take an IExchangeDescription sequence and an
 * ExchangeDescription array. The fields hold a grid, three columns, two buttons and a split
 * container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CsvHelper;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Helper.XML;
using ValbeZa.MarketplaceManager;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

using ExchangeSettingsControlBase = MarketplaceSettings.ExchangeSettingsControl;
namespace App.Exchanges.Settings
{
    internal class ExchangeSettingsControl : ExchangeSettingsControlBase
    {
        private IContainer components;
        private AlroniaDataGridView dataGridView;
        private NButton button1;
        private NButton button2;
        private SplitContainer splitContainer;
        private AlroniaDataGridViewComboBoxColumn comboBoxColumn;
        private DataGridViewMaskTextBoxColumn maskTextBoxColumn1;
        private DataGridViewMaskTextBoxColumn maskTextBoxColumn2;

        public ExchangeSettingsControl(MarketplaceManager parent)
        {
        }

        protected override void LoadSettings(IEnumerable<IExchangeDescription> settings)
        {
        }

        protected override void Save(ExchangeDescription[] gridData)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Standard Control dispose pattern: disposing is true on an explicit Dispose call and
        /// false when called from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
