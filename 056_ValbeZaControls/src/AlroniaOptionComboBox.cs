/*
 * An option combo box assembled from a text box, a drop-down button and an NContextMenu whose
 * commands are the options. Clicking the button highlights the parts and pops up the menu. When
 * the menu closes, the hovered command becomes the selection and the highlight is removed. Setting
 * SelectedItem unchecks every other command and copies the new command's text into the text box.
 * It then may raise SelectedItemChanged and closes the menu. TextUpdate and SelectedItemChanged
 * handlers live in private delegate fields, while GotFocus and LostFocus subscribe straight to the
 * inner text box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
	public partial class AlroniaOptionComboBox : AlroniaBaseUserControl
	{
		private bool allowSelect;
		private NCommand cachedSelectedItem;
		private EventHandler cachedTextUpdate;
		private EventHandler cachedSelectedItemChanged;
		private AlroniaTextBox alroniaTextBox1;
		private NButton alroniaComboBoxButton;
		private TableLayoutPanel tableLayoutPanel2;
		private NContextMenu alroniaComboBoxDropDownMenu;

		#region Properties

		/// <summary>
		/// Focus is reported for the inner text box, not for this container.
		/// </summary>
		public override bool Focused
		{
			get { return alroniaTextBox1.Focused; }
		}

		public override string Text
		{
			get
			{
				return alroniaTextBox1.Text;
			}
			set
			{
				alroniaTextBox1.Text = value;
			}
		}

		public NCommandCollection Commands
		{
			get { return alroniaComboBoxDropDownMenu.Commands; }
		}

		public NCommand SelectedItem
		{
			get
			{
				return cachedSelectedItem;
			}
			set
			{
				// Reference comparison: assigning the current command again raises nothing and
				// leaves the menu open.
				if (cachedSelectedItem != value)
				{
					// Unchecking other commands and copying the text happen before the field
					// changes, so handlers of SelectedItemChanged already see the new text.
					OnSelectedItemChanging(value);
					cachedSelectedItem = value;
					OnSelectedItemChanged(EventArgs.Empty);

					alroniaComboBoxDropDownMenu.CloseMenu();
				}
			}
		}

		#endregion

		#region Events

		public event EventHandler TextUpdate
		{
			add
			{
				cachedTextUpdate += value;
			}
			remove
			{
				cachedTextUpdate -= value;
			}
		}

		public event EventHandler SelectedItemChanged
		{
			add
			{
				cachedSelectedItemChanged += value;
			}
			remove
			{
				cachedSelectedItemChanged -= value;
			}
		}

		public new event EventHandler GotFocus
		{
			add
			{
				alroniaTextBox1.GotFocus += value;
			}
			remove
			{
				alroniaTextBox1.GotFocus -= value;
			}
		}

		public new event EventHandler LostFocus
		{
			add
			{
				alroniaTextBox1.LostFocus += value;
			}
			remove
			{
				alroniaTextBox1.LostFocus -= value;
			}
		}

		#endregion

		#region Constructor

		public AlroniaOptionComboBox()
		{
			InitializeComponent();
			ApplyControlProperties();
			// The menu is built after InitializeComponent, so the button exists when its Click is
			// wired. The menu starts with one NComboBoxCommand in its collection.
			alroniaComboBoxDropDownMenu = new NContextMenu();
			alroniaComboBoxDropDownMenu.Commands.Add(new NComboBoxCommand());
			alroniaComboBoxDropDownMenu.MenuClosed += OnDropDownMenuClosing;
			alroniaComboBoxButton.Click += OnDropDownButtonClick;
		}
		#endregion

		#region Methods

		public void SetCommandCheck(NCommand command, bool isChecked)
		{
			// The command is first made checkable through IsCheckedProperty; only then is its
			// Checked state set, to True or False.
			command.SetValue(NCommand.IsCheckedProperty, BoolState.True);
			command.Checked = isChecked ? BoolState.True : BoolState.False;
		}

		#endregion

		#region EventHandler

		private void OnDropDownMenuClosing(object sender, CancelEventArgs e)
		{
			// A cancelled close keeps the current selection; otherwise whatever was under the
			// mouse becomes selected, and the selection is kept if nothing was.
			if (!e.Cancel && alroniaComboBoxDropDownMenu.HoverCommand != null)
				SelectedItem = alroniaComboBoxDropDownMenu.HoverCommand;

			AlroniaThemesHelper.SetComboBoxActiveColor(false, alroniaComboBoxDropDownMenu, alroniaComboBoxButton, alroniaTextBox1);
		}

		private void OnSelectedCommandCommand(object sender, CommandEventArgs e)
		{
			var cmd = e.Command as NComboBoxCommand;
			if (cmd != null)
			{
				if (cmd.SelectedItem.HasText)
					Text = cmd.SelectedItem.Text;
			}

			var onCmd = e.Command as NOptionComboBoxCommand;
			if (onCmd != null)
			{
				if (onCmd.SelectedItem.HasText)
					alroniaTextBox1.Text = onCmd.SelectedItem.Text;
			}
		}

		private void OnAlroniaTextBoxTextChanged(object sender, EventArgs e)
		{
			OnTextChanged();
		}

		private void OnDropDownButtonClick(object sender, EventArgs e)
		{
			AlroniaThemesHelper.SetComboBoxActiveColor(true, alroniaComboBoxDropDownMenu, alroniaComboBoxButton, alroniaTextBox1);
			alroniaComboBoxDropDownMenu.PopupMenu(this.alroniaComboBoxButton);
		}

		#endregion

		#region Logic

		private void ApplyControlProperties()
		{
		}


		private void OnTextChanged()
		{
			// The delegate is null while no handler is attached, so the event is raised only when
			// someone subscribed.
			if (cachedTextUpdate != null)
				cachedTextUpdate(this, new EventArgs());
		}

		private void OnSelectedItemChanged(EventArgs e)
		{
			// SelectedItemChanged fires only when allowSelect is true, a handler exists, and at
			// least one command reports IsSelected.
			if (allowSelect == false)
				return;

			bool isSelected = false;

			if (cachedSelectedItemChanged == null)
				return;

			// Scanning continues after a match; only whether any command is selected matters.
			foreach (NCommand _item in Commands)
			{
				if (!_item.IsSelected)
					continue;

				isSelected = true;
			}

			if (isSelected == false)
				return;

			cachedSelectedItemChanged(this, e);
		}

		#endregion

		private void OnSelectedItemChanging(NCommand newItem)
		{
			// Every command other than newItem is unchecked. With a null newItem, all commands are
			// unchecked and the text is left as it was.
			ClearSelections(c => c != newItem);
			if (newItem != null)
				Text = newItem.Text;
		}

		private void ClearSelections(Func<NCommand, bool> OnlyClearIf)
		{
			foreach (NCommand command in Commands)
			{
				// Commands the predicate rejects are left with their current check state.
				if (!OnlyClearIf(command))
					continue;

				SetCommandCheck(command, false);
			}
		}
	}
}
