// Stand-in for the Nevron UI toolkit (not served by any package registry): text boxes, numeric
// up-downs, combo boxes and date pickers as their WinForms counterparts. Text, values, items and
// events are WinForms' own; style settings are stored only.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Nevron.UI;

namespace Nevron.UI.WinForm.Controls
{
	public class NTextBox : TextBox
	{
		/// <summary>The name of the command a text box runs when its text is committed.</summary>
		public const string CommitCommandName = "Commit";

		/// <summary>The text box takes a transparent background, as its designers set it.</summary>
		public NTextBox()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		private ErrorProvider _errorProvider;
		private TextMaskFormat _mask;

		/// <summary>Raised by <see cref="InvokeCommand"/> with the command's name.</summary>
		public event EventHandler<NCommandInvokedEventArgs> CommandInvoked;

		public string Value
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		/// <summary>Password masks the text with the system password character.</summary>
		public TextMaskFormat Mask
		{
			get { return this._mask; }
			set
			{
				this._mask = value;
				this.UseSystemPasswordChar = value == TextMaskFormat.Password;
			}
		}

		public ErrorProvider ErrorProvider
		{
			get { return this._errorProvider ?? (this._errorProvider = new ErrorProvider()); }
		}

		public NKeyEventFlags KeyEventFlags { get; set; }

		public Point ClientToScreen(Point point)
		{
			return this.PointToScreen(point);
		}

		public void InvokeCommand(string commandName, object parameter, CommandExecutionAction action)
		{
			EventHandler<NCommandInvokedEventArgs> handler = this.CommandInvoked;
			if (handler != null)
				handler(this, new NCommandInvokedEventArgs(commandName, parameter));
		}

		// Style settings, stored only.
		public NBorderInfo Border { get; } = new NBorderInfo();
		public Color BorderColor { get; set; }
		public Nevron.Drawing.SideFlags BorderSides { get; set; }
		public int BorderWidth { get; set; }
		public NColorsInfo Colors { get; } = new NColorsInfo();
		public NColorsInfo FocusInColors { get; } = new NColorsInfo();
		public object DefaultButton { get; set; }
		public bool DefaultButtonEnabled { get; set; }
		public int DefaultPromptNBorderWidth { get; set; }
		public object DefaultPromptNContent { get; set; }
		public string DefaultText { get; set; }
		public ETextBoxChildStyle EditBoxStyle { get; set; }
		public bool IsReadOnlyTextBoxStyleEnabled { get; set; }
		public ERichTextBoxChildStyle ScrollBarStyle { get; set; }
		public NStateInfo StateCommon { get; } = new NStateInfo();
		public ControlTheme Theme { get; set; }
		public VerticalAlignment VerticalAlign { get; set; }

		protected override void Dispose(bool disposing)
		{
			if (disposing && this._errorProvider != null)
				this._errorProvider.Dispose();
			base.Dispose(disposing);
		}
	}

	public class NCommandInvokedEventArgs : EventArgs
	{
		public NCommandInvokedEventArgs(string commandName, object parameter)
		{
			this.CommandName = commandName;
			this.Parameter = parameter;
		}

		public string CommandName { get; private set; }
		public object Parameter { get; private set; }
	}

	public class NMaskedTextBox : MaskedTextBox
	{
	}

	public class NRichTextBox : RichTextBox
	{
		private bool _transparent;

		/// <summary>A transparent back colour, which a WinForms rich text box can't draw, shows its parent's.</summary>
		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				this._transparent = value.A < 255;
				base.BackColor = this._transparent ? this.ParentBackColor : value;
			}
		}

		private Color ParentBackColor
		{
			get { return this.Parent != null ? this.Parent.BackColor : SystemColors.Control; }
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (this._transparent)
				base.BackColor = this.ParentBackColor;
		}

		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged(e);
			if (this._transparent)
				base.BackColor = this.ParentBackColor;
		}
	}

	public class NNumericUpDown : NumericUpDown
	{
		// The up and down buttons, kept for the settings the designers make on them.
		public NSpinButton ButtonIncrement { get; } = new NSpinButton();
		public NSpinButton ButtonDecrement { get; } = new NSpinButton();

		public sealed class NSpinButton : Button
		{
			public string FenceName { get; set; }
		}

		// Style settings, stored only.
		public NBackStyle BackStyle { get; } = new NBackStyle();
		public NBackgroundStyle BackgroundStyle { get; } = new NBackgroundStyle();
		public string CategoryName { get; set; }
		public NSides ContentMargin { get; } = new NSides();
		public Form ContextMenuForm { get; set; }
		public double DefaultValue { get; set; }
		public int DefaultWidth { get; set; }
		public bool DrawAtopGlass { get; set; }
		public bool DrawFocusRectangle { get; set; }
		public NDropShadow DropShadow { get; } = new NDropShadow();
		public Rectangle EditClipRectangle { get; set; }
		public bool ExecuteDefaultAction { get; set; }
		public NGlassInfo GlassInfo { get; } = new NGlassInfo();
		public int GlassOpacity { get; set; }
		public ElementAlignment ItemHAlign { get; set; }
		public ElementAlignment ItemLineAlignment { get; set; }
		public NPadding ItemPadding { get; set; }
		public bool Raised { get; set; }
		public ItemState State { get; set; }
		public bool ThreeState { get; set; }
		public string UIName { get; set; }
		public string ValueUnit { get; set; }

		// A spin button pressed (here: any step up or down).
		protected virtual void OnSpinMouseDown(MouseEventArgs e)
		{
		}

		public override void UpButton()
		{
			OnSpinMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			base.UpButton();
		}

		public override void DownButton()
		{
			OnSpinMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			base.DownButton();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ButtonIncrement.Dispose();
				this.ButtonDecrement.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	public class NComboBoxTextBoxStyle
	{
		public NColorsInfo Colors { get; } = new NColorsInfo();
		public NColorsInfo FocusInColors { get; } = new NColorsInfo();
	}

	public class NComboBoxListProperties
	{
		private readonly ComboBox _owner;

		public NComboBoxListProperties(ComboBox owner)
		{
			_owner = owner;
		}

		/// <summary>Member of the items that ticks their check box; the list here has no check boxes.</summary>
		public string CheckBoxDataMember { get; set; }

		public object DataSource
		{
			get { return _owner.DataSource; }
			set { _owner.DataSource = value; }
		}

		public string DisplayMember
		{
			get { return _owner.DisplayMember; }
			set { _owner.DisplayMember = value; }
		}
	}

	public class NComboBox : ComboBox, global::System.ComponentModel.ISupportInitialize
	{
		public NComboBox()
		{
			this.Items = new NListBoxItemCollection(base.Items);
		}

		// Appearance settings of the toolkit's combo box; the WinForms combo box draws its own list.
		public bool BeveledItems { get; set; }

		public global::System.Drawing.Point MenuPosition { get; set; }

		public bool ThreeState { get; set; }

		public new NListBoxItemCollection Items { get; private set; }

		public NComboBoxTextBoxStyle TextBox { get; } = new NComboBoxTextBoxStyle();

		/// <summary>The drop-down list's binding; it binds the combo box itself.</summary>
		public NComboBoxListProperties ListProperties { get { return new NComboBoxListProperties(this); } }
		public NColorsInfo ListAreaColors { get; } = new NColorsInfo();
		public Color BorderColor { get; set; }

		/// <summary>The selected entry; an item that stands for a plain value of the list selects that value.</summary>
		public new object SelectedItem
		{
			get { return base.SelectedItem; }
			set
			{
				var item = value as NListBoxItem;
				base.SelectedItem = item != null && !base.Items.Contains(item) && item.Value != null && base.Items.Contains(item.Value) ? item.Value : value;
			}
		}

		/// <summary>The selected entry as a list item.</summary>
		public NListBoxItem SelectedNItem
		{
			get { return this.SelectedItem as NListBoxItem; }
			set { this.SelectedItem = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Runs <paramref name="action"/> on the combo's thread.</summary>
		public void AccessorForControl(Action action)
		{
			if (this.InvokeRequired)
				this.Invoke(action);
			else
				action();
		}

		// Nevron's parameterless notifications, raised from the WinForms ones.
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			this.OnSelectedIndexChanged();
		}

		protected virtual void OnSelectedIndexChanged()
		{
			base.OnSelectedIndexChanged(EventArgs.Empty);
		}

		protected override void OnDropDown(EventArgs e)
		{
			this.OnDropDown();
		}

		protected virtual void OnDropDown()
		{
			base.OnDropDown(EventArgs.Empty);
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			this.OnCloseDropDown();
		}

		protected virtual void OnCloseDropDown()
		{
			base.OnDropDownClosed(EventArgs.Empty);
		}
	}

	public enum NTimePickerFormat
	{
		ShortTime,
		LongTime
	}

	/// <summary>The settings of a date picker's drop-down calendar; stored only.</summary>
	public class NDropDownCalendar
	{
		public Rectangle AlignControlRectangle { get; set; }
		public object CalendarHeaderApperance { get; set; }
		public Font CalendarTodayFont { get; set; }
		public string CalendarTodayString { get; set; }
		public bool CalendarTodayStringVisible { get; set; }
		public DateTime DisplayRangeMax { get; set; }
		public DateTime DisplayRangeMin { get; set; }
		public int FirstDayOfWeekIndex { get; set; }
		public Color FocusRectangleColor { get; set; }
		public object HoliDaysApperance { get; set; }
		public bool MonhtMultiSelect { get; set; }
		public int MonthAutoShiftBackIndex { get; set; }
		public Color MonthBorderColor { get; set; }
		public object MonthDayApperance { get; set; }
		public object MonthDayApperanceSelected { get; set; }
		public object MonthDayDateMarkers { get; set; }
		public Font MonthDaysFont { get; set; }
		public int MonthGridLinesWidth { get; set; }
		public object MonthHeaderApperance { get; set; }
		public Color MonthHeaderBackColor { get; set; }
		public Color MonthHeaderBackMouseOverColor { get; set; }
		public Font MonthHeaderFont { get; set; }
		public Color MonthHeaderForeColor { get; set; }
		public Color MonthHeaderForeColorMouseOver { get; set; }
		public global::System.Drawing.ContentAlignment MonthHeaderTextAlignment { get; set; }
		public string MonthHeaderTextString { get; set; }
		public string MonthHeaderTextStringDateFormat { get; set; }
		public string MonthHeaderYearlyDateFormat { get; set; }
		public Color MonthHoveredBorderColor { get; set; }
		public bool ShowCalendarWeek { get; set; }
		public bool ShowFocusRectangle { get; set; }
		public bool ShowFocusRectangleAlways { get; set; }
		public bool ShowSelDays { get; set; }
		public bool ShowSelDaysAlways { get; set; }
		public bool ShowSelWeek { get; set; }
		public bool ShowTodayDay { get; set; }
		public bool ShowTodayDayAlways { get; set; }
		public bool ShowYearOverview { get; set; }
		public bool ShowYearOverviewColorFill { get; set; }
		public bool ShowYearOverviewColors { get; set; }
		public bool SingleDayNavigation { get; set; }
		public object TodayDayApperance { get; set; }
		public object TodayDayApperanceSelected { get; set; }
		public Color TodayDayBorderColor { get; set; }
		public Font WeekDayNamesFont { get; set; }
		public float WeekDayNamesHeight { get; set; }
	}

	public class NDateTimePicker : DateTimePicker, global::System.ComponentModel.ISupportInitialize
	{
		/// <summary>Raised when the value changes, like ValueChanged; <see cref="UtcValue"/> holds it in UTC.</summary>
		public event EventHandler ValueUtcChanged;

		public DateTime DateTime
		{
			get { return this.Value; }
			set { this.Value = value; }
		}

		/// <summary>The value in UTC; the picker shows it in local time.</summary>
		public DateTime UtcValue
		{
			get { return this.Value.ToUniversalTime(); }
			set { this.Value = value.ToLocalTime(); }
		}

		public NTimePickerFormat TimeFormat { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Whether the drop-down button shows; without it the picker edits with up-down arrows.</summary>
		public bool ShowDropDownButton
		{
			get { return !this.ShowUpDown; }
			set { this.ShowUpDown = !value; }
		}

		public bool ShowDateOnly { get; set; }
		public bool HeaderFontBold { get; set; }
		public string ClientSizeString { get; set; }
		public NDropDownCalendar DropDownCalendar { get; } = new NDropDownCalendar();

		protected override void OnValueChanged(EventArgs eventargs)
		{
			base.OnValueChanged(eventargs);
			EventHandler handler = this.ValueUtcChanged;
			if (handler != null)
				handler(this, eventargs);
		}
	}
}
