using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Combo whose popup lists accounts with check boxes; the tooltip names the ticked ones.
    /// </summary>
    public class AccountsPopupComboBox : NPopupCombo
    {
        private NPopup _popup;
        private CtlAccounts _accountsControl;

        private int[] PreviousCheckedIds;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICore Core { get; set; }

        [Browsable(false)]
        public IEnumerable<IAccount> CheckedAccounts
        {
            get
            {
                // Returns null before the popup exists or after disposal, so callers such as
                // CheckedAccountIds must expect that.
                return _accountsControl != null && !IsDisposed ? _accountsControl.ItemsView.CheckedItems.Cast<IAccount>() : null;
            }
        }

        public IEnumerable<int> CheckedAccountIds
        {
            get
            {
                return CheckedAccounts.Select(account => account.Id).ToArray();
            }
            set
            {
                // Ticks exactly the accounts whose Id is in the given set and unticks the rest.
                _accountsControl.ItemsView.SetChecked(account => value.Contains(account.Id));
            }
        }

        public AccountsPopupComboBox()
        {
        }

        public void ReloadAccounts()
        {
            _accountsControl.ReLoadAccounts();
        }

        private void InitializePopup()
        {
            _accountsControl = new CtlAccounts(Core) { SelectionMode = ItemsViewSelectionMode.MultiExtended };
            _accountsControl.ItemsView.CheckedItemsChanged += ItemsView_CheckedItemsChanged;

            _popup = new NPopup
                         {
                             Visible = false,
                             AutoSizeMode = AutoSizeMode.GrowAndShrink
                         };

            _popup.Controls.Add(_accountsControl);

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
            var names = _accountsControl.ItemsView.CheckedItems.Cast<IAccount>().Select(account => account.ToString());
            var enumNames = names as string[] ?? names.ToArray();

            // TrimEnd removes trailing commas and spaces, so with nothing ticked the tip ends with
            // "for:".
            ToolTip = ("Accounts to filter for: " + string.Join(", ", enumNames.ToArray())).TrimEnd(", ".ToCharArray());
            Refresh();
        }

        private void PopupOnPopup(object sender, EventArgs args)
        {
            // Column layout is loaded as the popup opens and saved as it closes, keeping the
            // user's column settings across openings.
            TopMost = true;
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
