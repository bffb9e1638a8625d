/*
 * A drop-down combo whose popup hosts a CtlAccounts list for ticking accounts. Check state lives
 * only in that hosted control: Core, CheckedAccounts and CheckedAccountIds all forward to it.
 * Setting a non-null Core reloads the list and keeps the currently ticked ids. Each change
 * reported by the list rebuilds the tooltip from the ticked names, repaints and raises
 * CheckedChanged. Opening the popup loads column settings, and closing it saves them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    public class AccountsPopupComboBox : NPopupCombo
    {
        private NPopup _popup;
        private CtlAccounts _accountsControl;

        private int[] PreviousCheckedIds;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICore Core
        {
            get { return _accountsControl.Core; }
            set
            {
                // Assigned before the reload so the list has a core to load from; a null core is
                // stored but starts no reload.
                _accountsControl.Core = value;
                if (value != null)
                    ReloadAccounts();
            }
        }

        public string CheckAllText { get; set; }

        public string CheckNoneText { get; set; }

        public Color SelectionColor { get; set; }

        public Color SelectedAccountTextColor { get; set; }

        public Color UnselectedAccountColor { get; set; }

        public Color UnselectedAccountTextColor { get; set; }

        public Color SelectorBackgroundColor { get; set; }

        public Color SelectorForegroundColor { get; set; }

        public Color HeaderIconColor { get; set; }

        public Color HeaderFontColor { get; set; }

        /// <summary>
        /// Raised when an account is ticked or unticked.
        /// </summary>
        public event EventHandler CheckedChanged;

        [Browsable(false)]
        public IEnumerable<IAccount> CheckedAccounts
        {
            get
            {
                // Null once the combo is disposed; CheckedAccountIds turns that into an empty
                // array.
                return _accountsControl != null && !IsDisposed ? _accountsControl.CheckedAccounts : null;
            }
            set
            {
                // Converted to ids and routed through CheckedAccountIds, so it has the same
                // no-core guard.
                CheckedAccountIds = value.Select(account => account.Id).ToArray();
            }
        }

        public IEnumerable<int> CheckedAccountIds
        {
            get
            {
                var checkedAccounts = CheckedAccounts;
                // Builds a fresh array on each read, and returns an empty one rather than null.
                return checkedAccounts != null ? checkedAccounts.Select(account => account.Id).ToArray() : new int[0];
            }
            set
            {
                // Without a Core the ids are dropped; this class keeps no copy to apply later.
                if (Core != null)
                    _accountsControl.CheckAccounts(value.ToArray());
            }
        }

        public AccountsPopupComboBox()
        {
            InitializePopup();
        }

        public void ReloadAccounts()
        {
            // Passes the ids ticked now so the reload can keep them ticked.
            _accountsControl.ReloadAccounts(CheckedAccountIds);
        }

        public void UncheckAll()
        {
            // Goes through the setter, so it does nothing while Core is null.
            CheckedAccountIds = new int[0];
        }

        public void UpdateText()
        {
            // Reuses the change handler to rebuild the tooltip and repaint; it also raises
            // CheckedChanged.
            ItemsView_CheckedItemsChanged(this, EventArgs.Empty);
        }

        private void InitializePopup()
        {
            _accountsControl = new CtlAccounts();
            // Every tick or untick in the hosted list flows through this one handler.
            _accountsControl.CheckedAccountsChanged += ItemsView_CheckedItemsChanged;

            _popup = new NPopup
                         {
                             Visible = false,
                             AutoSizeMode = AutoSizeMode.GrowAndShrink
                         };

            _popup.Controls.Add(_accountsControl);

            // Column settings are saved when the popup closes and loaded again the next time it
            // opens.
            _popup.Opened += PopupOnPopup;
            _popup.Closing += PopupOnClosing;
            _popup.AttachTo(this);
        }

        private static Control FindParentWindow(Control active)
        {
            while (active != null && active.Parent != null)
                active = active.Parent;

            return active;
        }

        private void ItemsView_CheckedItemsChanged(object sender, EventArgs e)
        {
            var names = _accountsControl.CheckedAccounts.Select(account => account.ToString());
            // Materialises the names once before they are joined.
            var enumNames = names as string[] ?? names.ToArray();

            // Ticked "A" and "B" give "Accounts to filter for: A, B". With none ticked, TrimEnd
            // strips the trailing space, leaving "Accounts to filter for:".
            ToolTip = ("Accounts to filter for: " + string.Join(", ", enumNames.ToArray())).TrimEnd(", ".ToCharArray());
            Refresh();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        private void PopupOnPopup(object sender, EventArgs args)
        {
            // Set on every opening so the popup stays above other windows.
            _popup.TopMost = true;
            if (_accountsControl != null)
                _accountsControl.LoadColumnSettings();
        }

        private void PopupOnClosing(object sender, CancelEventArgs args)
        {
            if (_accountsControl != null)
                _accountsControl.SaveColumnSettings();
        }
    }
}
