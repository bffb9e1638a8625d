/*
 * Builds two context menus on one user control: a row menu of trading commands and a header menu
 * of Settings and Columns. Each command is an internal field, so a host can attach click handlers
 * and enable or disable it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace DomCommandMenu
{
    internal class DomContextMenuControl : UserControl
    {
        private IContainer components;
        internal NContextMenu RowMenu;
        internal NCommand BuyCommand;
        internal NCommand SellCommand;
        internal NCommand CancelAllCommand;
        internal NCommand ModifyCommand;
        internal NCommand CloseCommand;
        internal NCommand FlattenCommand;
        internal NCommand RefreshCommand;
        internal NContextMenu HeaderMenu;
        internal NCommand SettingsCommand;
        internal NCommand ColumnsCommand;

        public DomContextMenuControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order in each AddRange sets the menu order, and DomPluginHost passes the first
        /// command of each menu (Buy and Settings) to its template handlers, so reordering changes
        /// what they receive.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            RowMenu = new NContextMenu(components);
            BuyCommand = new NCommand("Buy");
            SellCommand = new NCommand("Sell");
            CancelAllCommand = new NCommand("Cancel All Orders");
            ModifyCommand = new NCommand("Modify");
            CloseCommand = new NCommand("Close Position");
            FlattenCommand = new NCommand("Flatten");
            RefreshCommand = new NCommand("Refresh");
            RowMenu.Commands.AddRange(new[] { BuyCommand, SellCommand, CancelAllCommand, ModifyCommand, CloseCommand, FlattenCommand, RefreshCommand });
            HeaderMenu = new NContextMenu(components);
            SettingsCommand = new NCommand("Settings");
            ColumnsCommand = new NCommand("Columns");
            HeaderMenu.Commands.AddRange(new[] { SettingsCommand, ColumnsCommand });
            Name = "DomContextMenuControl";
        }
    }
}
