using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.DefaultColumns;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
namespace Dialogs
{
	internal partial class FilterControl : UserControl
	{
        private System.ComponentModel.IContainer components;

        private Label nameLabel;

        private Label titleLabel;

        private readonly ICore core;
        private NComboBox sortComboBox;
        private NComboBox valueTypeComboBox;
        private NTextBox nameTextBox;
        private AlroniaButton addButton;
        private System.Windows.Forms.Panel separatorPanel;
        private Label valueTypeLabel;
        /// <summary>
        /// Raised by AddButtonClick with the newly built column; handlers are attached through
        /// AddColumnChanged and RemoveColumnChanged rather than a public event.
        /// </summary>
        private EventHandler<EventArgs<ColumnBase>> columnChanged;
        /// <summary>
        /// Raised with null event args on Escape, on the close button and after a column is added;
        /// FilterPopup subscribes to it to close itself.
        /// </summary>
        private EventHandler statusChanged;

		public void AddColumnChanged(EventHandler<EventArgs<ColumnBase>> handler)
		{
			columnChanged += handler;
		}

		public void RemoveColumnChanged(EventHandler<EventArgs<ColumnBase>> handler)
		{
			columnChanged -= handler;
		}

		public void AddStatusChanged(EventHandler handler)
		{
			statusChanged += handler;
		}

		public void RemoveStatusChanged(EventHandler handler)
		{
			statusChanged -= handler;
		}

		/// <summary>
		/// The core is stored before Initialize runs, because Initialize reads core.Language and
		/// core.Theme for captions and colours.
		/// </summary>
		public FilterControl(ICore core, string sTitle)
		{
			this.core = core;

			Initialize();
			Name = sTitle;
		}

		public void Initialize()
		{
			InitializeComponent();

			// Captions are translated through core.Language, and a colon is appended after
			// translation so it is not part of the text being translated.
			var sLabel_AddColumn = new StringBuilder(core.Language.Translate("Add Column"));
			titleLabel.Text = sLabel_AddColumn + ":";
			nameLabel.Text = core.Language.Translate("Name") + ":";
			valueTypeLabel.Text = core.Language.Translate("Value Type") + ":";

			Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);

			ResumeLayout(false);

			// Colours are applied only after InitializeComponent, since ApplyColors writes to
			// controls that it creates.
			ApplyColors();

			BackColor = core.Theme.ColorScheme.BackgroundControl;
			SwitchDirection();
		}

		private void ApplyColors()
		{
			// The separator's colour comes from its own current back colour through ContrastColor,
			// so it stands out against that colour.
			separatorPanel.BackColor = separatorPanel.BackColor.ContrastColor();

			nameLabel.ForeColor = core.Theme.ColorScheme.LabelForeground;
			valueTypeLabel.ForeColor = core.Theme.ColorScheme.LabelForeground;

			foreach (var nTextBox in new[] { nameTextBox })
			{
				nTextBox.FocusInColors.BackColor = nTextBox.Colors.BackColor = core.Theme.ColorScheme.TextBoxBackground;
				nTextBox.FocusInColors.TextColor = nTextBox.Colors.TextColor = core.Theme.ColorScheme.TextBoxForeground;
			}
			// On the sort combo box, the text box colours are also copied to its text box and its
			// drop-down list area.
			sortComboBox.TextBox.FocusInColors.BackColor = sortComboBox.TextBox.Colors.BackColor = sortComboBox.ListAreaColors.BackColor = core.Theme.ColorScheme.TextBoxBackground;
			sortComboBox.TextBox.FocusInColors.TextColor = sortComboBox.TextBox.Colors.TextColor = sortComboBox.ListAreaColors.TextColor = core.Theme.ColorScheme.TextBoxForeground;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// Focus starts in the name box, so typing goes straight into the column name.
			ActiveControl = nameTextBox;
		}

		/// <summary>
		/// Returns true for every dialog key, including keys not handled in the switch, so none of
		/// them reach the base handling; Escape raises statusChanged, and NumPad0 to NumPad2 select
		/// the matching sort entry.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Escape:
					if (statusChanged != null) statusChanged(this, null);
					break;
				case Keys.NumPad0:
					sortComboBox.SelectedIndex = 0;
					break;
				case Keys.NumPad1:
					sortComboBox.SelectedIndex = 1;
					break;
				case Keys.NumPad2:
					sortComboBox.SelectedIndex = 2;
					break;

			}
			return true;
		}

        private void CloseButtonClick(object sender, System.EventArgs e)
        {
            if (statusChanged != null) statusChanged(this, null);
        }

        private void AddButtonClick(object sender, System.EventArgs e)
        {
		    // The value type is the raw selected index of the value-type combo box.
		    var kColumnBase = new CColumnHtml(core) { Name = nameTextBox.Text, ValueType = valueTypeComboBox.SelectedIndex };
			// The integer index is compared through a difference below 0.001, which amounts to
			// equality: 0 gives None, 1 Descending and 2 Ascending; any other index, such as -1,
			// leaves SortType as CColumnHtml sets it.
			if (Math.Abs(sortComboBox.SelectedIndex - 0) < 0.001)
			    kColumnBase.SortType = SortDirection.None;
			else if (Math.Abs(sortComboBox.SelectedIndex - 1) < 0.001)
			    kColumnBase.SortType = SortDirection.Descending;
			else if (Math.Abs(sortComboBox.SelectedIndex - 2) < 0.001)
			    kColumnBase.SortType = SortDirection.Ascending;

			// columnChanged fires before statusChanged, so subscribers get the column before the
			// popup closes and disposes this control.
			if (columnChanged != null) columnChanged(this, new EventArgs<ColumnBase>(kColumnBase));
			if (statusChanged != null) statusChanged(this, null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void FillComboBoxes()
        {
            string columnBaseTypeName = "ValbeZa.API.ColumnBase";
            // Sort entries are added only while the ColumnBase type resolves from the ValbeZa.API
            // assembly; if it does not, the list stays empty.
            for (int i = 0; i < 3; i++)
            {
                // Type.GetType returns null when the assembly-qualified name does not resolve,
                // which ends the loop.
                if (!IsTypeDefined(Type.GetType(columnBaseTypeName + ",ValbeZa.API")))
                    break;
                // Entries 0 to 2 are added in the same order that AddButtonClick maps to None,
                // Descending and Ascending.
                NComboBoxItem item = new NComboBoxItem(CColumn.GetName(i));
                sortComboBox.Items.AddRange(new NComboBoxItem[] { item });
            }

            for (int i = 0; i < 3; i++)
            {
                NComboBoxItem item = new NComboBoxItem(EasyLanguage.GetValueTypeName(i));
                valueTypeComboBox.Items.AddRange(new NComboBoxItem[] { item });
            }

            sortComboBox.SelectedIndex = 0;
            valueTypeComboBox.SelectedIndex = 0;
        }

        private bool IsTypeDefined(Type type)
        {
            return type != null;
        }
    }

}

namespace Popups
{
	/// <summary>
	/// Wraps a FilterControl in a fading popup that stays open until the control raises
	/// statusChanged.
	/// </summary>
	internal class FilterPopup : NPopup
	{

        public Dialogs.FilterControl GetOwnerControl()
        {
            return filterControl;
        }

        private readonly Dialogs.FilterControl filterControl;

		public FilterPopup(ValbeZa.Plugins.ICore core, string sTitle, System.Windows.Forms.Control control, System.Drawing.Point point)
		{
			filterControl = new Dialogs.FilterControl(core, sTitle);
			WindowControl = filterControl;
			// The popup takes its size from the control as it stands after construction.
			PopupSize = filterControl.Size;
			
			BehaviorOnShow = NPopupShowType.Fade;
			BehaviorOnHide = NPopupShowType.Fade;

			// Auto-close is turned off so that mouse movement or an outside click cannot dismiss
			// the popup; only the control's statusChanged closes it.
			AutoCloseOnMouseOut = false;
			AutoCloseOnOutsideClick = false;

			filterControl.AddStatusChanged(delegate(object sender, System.EventArgs ea) { Close(); });

			// The popup is anchored 6 pixels above the given point and opens below the control
			// when the control's Y is less than the point's Y. For example, a control at Y 100 and
			// a point at Y 150 give BelowControl.
			ShowAt(control, ContentAlignment.BottomLeft, new Point(point.X, point.Y - 6), control.Location.Y < point.Y ? TrackDirection.BelowControl : TrackDirection.AboveControl, true);
		}

		protected override void OnClosed(System.EventArgs ea)
		{
			base.OnClosed(ea);


			// The hosted control is disposed on close, so the object returned by GetOwnerControl
			// cannot be used after that.
			filterControl.Dispose();
		}
	}

}
