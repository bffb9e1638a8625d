using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.MarketplaceManager;
using ValbeZa.Helper;
using ValbeZa.Plugins;

using SettingsFormBase = MarketplaceSettings.ExchangeSettingsControl;
namespace TimeZoneSettings
{
	/// <summary>
	/// Trading sessions page; columns 0 and 1 hold a session's From and To times, and those cells
	/// are tinted yellow when From is not before To.
	/// </summary>
	internal class TimeZoneSettingsForm : SettingsFormBase
	{
		private System.ComponentModel.IContainer components;

		private ValbeZa.Controls.DataGridViewMaskTextBoxColumn columnToDateTime;
		private ValbeZa.Controls.DataGridViewNumericUpDownColumn columnTradingHoursDayIndex;
		private ValbeZa.Controls.DataGridViewMaskTextBoxColumn columnFromDateTime;
		private ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn columnTradingHoursSessionType;
		private ValbeZa.Controls.AlroniaDataGridView dataGridView;
		private ValbeZa.Controls.DataGridViewNumericUpDownColumn columnDayOffset;
		private ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn columnTimeZoneName;
		private System.Windows.Forms.DataGridViewCheckBoxColumn columnIgnoreHoliday;
		private ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn columnHolidayCalendar;
		private ValbeZa.Controls.DataGridViewMaskTextBoxColumn columnOpenTime;
		private ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn columnOpenTimeZone;
		private ValbeZa.Controls.DataGridViewMaskTextBoxColumn columnCloseTime;

		public TimeZoneSettingsForm(MarketplaceManager owner)
			: base(owner)
		{
			InitializeComponent();
		}

		protected override void LoadSettings(IEnumerable<IExchangeDescription> dataSource)
		{
			dataGridView.DataSource = dataSource;
			// The column is looked up by its Name, so renaming columnOpenTimeZone in the designer
			// breaks this cast with a null reference.
			var columnTimeZoneInfo = (DataGridViewComboBoxColumn)dataGridView.Columns["columnOpenTimeZone"];

			// TimeZoneItem wraps each zone so the combo can show DisplayName while storing the
			// TimeZoneInfo itself as the value.
			var items = TimeZoneInfo.GetSystemTimeZones().Select(t => new TimeZoneItem(t)).ToArray();

			columnTimeZoneInfo.DisplayMember = "DisplayName";
			columnTimeZoneInfo.ValueMember = "TimeZone";
			columnTimeZoneInfo.DataSource = items;

			// Duplicate calendar identifiers across exchanges are collapsed so each appears once
			// in the list.
#if UNRESOLVED_API // the marketplace's exchange descriptions keep no holiday calendars
			var i2 = owner.ExchangeMarketData.Select(d => d.ExchangeHolidayCalendar.CalendarIdentifier).Distinct().ToArray();
			columnHolidayCalendar.DataSource = i2;
#endif

			// Commits on every dirty change so combo and check box edits reach the bound data at
			// once instead of on leaving the cell.
			dataGridView.CurrentCellDirtyStateChanged += delegate
			{
				this.dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
			};
		}

		private void TradingHoursTab_Load()
		{
			var combobox = (DataGridViewComboBoxColumn)dataGridView.Columns["columnTradingHoursSessionType"];
			combobox.DisplayMember = "Key";
			combobox.ValueMember = "Value";
			List<KeyValuePair<String, Int32>> list = new List<KeyValuePair<String, Int32>>();
			// A blank entry mapped to None heads the list and is also the cell's null value, so
			// unset cells show blank.
			list.Add(new KeyValuePair<String, Int32>(" ", (int)TradingHourSessionType.None));
			foreach (int key in Enum.GetValues(typeof(TradingHourSessionType)))
			{
				list.Add(new KeyValuePair<String, Int32>(Enum.GetName(typeof(TradingHourSessionType), key), key));
			}
			combobox.DataSource = list;
			combobox.DefaultCellStyle = new DataGridViewCellStyle();
			combobox.DefaultCellStyle.NullValue = ((KeyValuePair<String, Int32>)list[0]).Value;
		}

		protected override void Save(ExchangeDescription[] dataSource)
		{
			// Pending grid edits are transformed into the data before the sessions are sorted, so
			// the sort sees the edited values.
			dataGridView.TransformData();
			dataGridView.Focus();

			foreach (var item in dataSource)
			{
#if UNRESOLVED_API // the description's TradingHours is one period a day, not a list of sessions
				item.TradingHours.Sort();
#endif
			}
		}

		private void DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			if (e.Exception != null)
				Debug.Print("Data error: {0}", e.Exception.Message);
		}

		void dataGridView_CellEndEdit_FirstRow(object sender, DataGridViewCellEventArgs e)
		{
			var senderGrid = (DataGridView)sender;
			DataGridViewTintedRowHeaderCell headerCell;
			// Only the first two rows take part: the "OHLC" header label moves to whichever of
			// rows 0 and 1 was just edited while the other is selected.
			if (e.RowIndex == 0)
			{
				if ((dataGridView.Rows.GetRowState(1) & DataGridViewElementStates.Selected) == 0 || senderGrid.CurrentRow.IsNewRow)
					return;
				dataGridView.Rows[e.RowIndex].HeaderCell.Value = "OHLC";
				headerCell = (DataGridViewTintedRowHeaderCell)dataGridView.Rows[1].HeaderCell;
				headerCell.Value = "";
				headerCell.TintColor = dataGridView.Rows[1].HeaderCell.Style.BackColor;
				// RowsChanged is called without a null check, so a handler must be attached before
				// these edits happen.
				RowsChanged(this, e);
			}
			else if (e.RowIndex == 1)
			{
				if ((dataGridView.Rows.GetRowState(0) & DataGridViewElementStates.Selected) == 0 || senderGrid.CurrentRow.IsNewRow)
					return;
				dataGridView.Rows[e.RowIndex].HeaderCell.Value = dataGridView.Rows[0].HeaderCell.Value;
				headerCell = (DataGridViewTintedRowHeaderCell)dataGridView.Rows[0].HeaderCell;
				headerCell.Value = "OHLC";
				headerCell.TintColor = dataGridView.Rows[0].HeaderCell.Style.BackColor;
				RowsChanged(this, e);
			}
		}

		/// <summary>
		/// Highlight invalid trading time cells.
		///
		/// Trading time for a session is invalid if one of the following conditions holds:
		/// - From is later than To for a session (missing From time, or To time too early)
		/// - To is earlier than From for a session (missing To time, or From time too late)
		/// </summary>
		void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Only the first four columns are checked; the comparison itself uses columns 0 and 1.
			if (!(e.ColumnIndex >= 0 && e.ColumnIndex < 4) || e.RowIndex < 0)
			{
				return;
			}
			int rowIndex = e.RowIndex;
			DataGridViewTintedRowHeaderCell headerCell = (DataGridViewTintedRowHeaderCell)dataGridView.Rows[rowIndex].HeaderCell;
			// Rows whose header already carries an error keep their styling untouched.
			if (headerCell.ErrorText != "")
				return;

			DataGridViewRow row = dataGridView.Rows[rowIndex];
			DateTime fromTime;
			// A To value that does not parse also marks From, e.g. From 9:30 with an empty To
			// turns yellow.
			if ((e.ColumnIndex == 0) && DateTime.TryParseExact((string)e.Value, "H:mm", CultureInfo.CurrentCulture, DateTimeStyles.None, out fromTime))
			{
				DateTime toTime;
				if (!DateTime.TryParseExact((string)row.Cells[1].Value, "H:mm", CultureInfo.CurrentCulture, DateTimeStyles.None, out toTime) || (fromTime >= toTime))
				{
					e.CellStyle.ForeColor = Color.Yellow;
					return;
				}
			}
			DateTime fromTime2;
			// Here the edited cell is To; it is marked when it parses and lies before a parsed
			// From, e.g. To 8:00 with From 9:30.
			if ((e.ColumnIndex == 1) && DateTime.TryParseExact((string)e.Value, "H:mm", CultureInfo.CurrentCulture, DateTimeStyles.None, out fromTime2))
			{
				DateTime toTime;
				if (DateTime.TryParseExact((string)row.Cells[0].Value, "H:mm", CultureInfo.CurrentCulture, DateTimeStyles.None, out toTime) && (fromTime2 < toTime))
				{
					e.CellStyle.ForeColor = Color.Yellow;
				}
			}
		}

		private static DateTime ToTimeOrMin(object value)
		{
			if (value is DateTime)
				return (DateTime)value;
			DateTime time;
			DateTime.TryParse(Convert.ToString(value), out time);
			return time;
		}

		/// <summary>
		/// Unhighlight a certain invalid cell.
		///
		/// Specification for trading time, see cell formatting handler above.
		/// </summary>
		void dataGridView_CellEndEdit_Default(object sender, DataGridViewCellEventArgs e)
		{
			int rowIndex = e.RowIndex;
			DataGridView grid = dataGridView;
			DataGridViewTintedRowHeaderCell headerCell = (DataGridViewTintedRowHeaderCell)grid.Rows[rowIndex].HeaderCell;
			if (headerCell.ErrorText != "")
				return;

			switch (e.ColumnIndex)
			{
				case 0:
				case 1:
				case 3:
					break;
				default:
					return;
			}
			// The colour is reset first, so a cell corrected by the edit loses its tint.
			grid.CurrentCell.Style.ForeColor = grid.DefaultCellStyle.ForeColor;

			DataGridViewRow row = grid.CurrentRow;
			// The new-row line is skipped so empty placeholder values are never compared.
			if (!row.IsNewRow && (
				(e.ColumnIndex == 0 && ToTimeOrMin(row.Cells[1].Value) < ToTimeOrMin(row.Cells[0].Value))
				|| (e.ColumnIndex == 1 && ToTimeOrMin(row.Cells[1].Value) < ToTimeOrMin(row.Cells[0].Value))
				))
				row.Cells[0].Style.ForeColor = row.Cells[1].Style.ForeColor = Color.Yellow;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				/// Due to the need to transform data in this control (and its use of
				/// the grid view cell events), the base class cannot unsubscribe the
				/// control's data changed eventhandler properly. Do it here instead.
				///
				if (RowsChanged != null)
				{
					dataGridView.RowsChangedNotCommitted -= RowsChanged;
					RowsChanged = null;
				}
				// These handlers were attached in InitializeComponent and are detached here
				// alongside RowsChanged.
				dataGridView.CellEndEdit -= dataGridView_CellEndEdit_FirstRow;
				dataGridView.CellFormatting -= dataGridView_CellFormatting;
				dataGridView.CellEndEdit -= dataGridView_CellEndEdit_Default;
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.dataGridView = new ValbeZa.Controls.AlroniaDataGridView(this.components);
            this.columnDayOffset = new ValbeZa.Controls.DataGridViewNumericUpDownColumn();
            this.columnOpenTime = new ValbeZa.Controls.DataGridViewMaskTextBoxColumn();
            this.columnOpenTimeZone = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
            this.columnCloseTime = new ValbeZa.Controls.DataGridViewMaskTextBoxColumn();
            this.columnTimeZoneName = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
            this.columnIgnoreHoliday = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnHolidayCalendar = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
            this.columnToDateTime = new ValbeZa.Controls.DataGridViewMaskTextBoxColumn();
            this.columnTradingHoursDayIndex = new ValbeZa.Controls.DataGridViewNumericUpDownColumn();
            this.columnFromDateTime = new ValbeZa.Controls.DataGridViewMaskTextBoxColumn();
            this.columnTradingHoursSessionType = new ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnFromDateTime,
            this.columnToDateTime,
            this.columnTradingHoursDayIndex,
            this.columnTradingHoursSessionType,
            this.columnDayOffset,
            this.columnOpenTime,
            this.columnOpenTimeZone,
            this.columnCloseTime,
            this.columnTimeZoneName,
            this.columnIgnoreHoliday,
            this.columnHolidayCalendar});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.TabIndex = 0;
            // The cell handlers cast every row header to the tinted header cell, so the rows are made with one.
            this.dataGridView.RowTemplate.HeaderCell = new ValbeZa.Controls.DataGridViewTintedRowHeaderCell();
            this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridView_DataError);
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit_FirstRow);
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit_Default);
            // 
            // columnDayOffset
            // 
            this.columnDayOffset.HeaderText = "Offs";
            this.columnDayOffset.Maximum = 999999;
            this.columnDayOffset.Name = "columnDayOffset";
            this.columnDayOffset.Width = 45;
            // 
            // columnOpenTime
            // 
            this.columnOpenTime.HeaderText = "Open";
            this.columnOpenTime.Name = "columnOpenTime";
            this.columnOpenTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnOpenTime.Width = 50;
            // 
            // columnOpenTimeZone
            // 
            this.columnOpenTimeZone.AutomaticContentWidth = false;
            this.columnOpenTimeZone.DisplayStyleForCurrentCellOnly = false;
            this.columnOpenTimeZone.HeaderText = "OTZ";
            this.columnOpenTimeZone.Name = "columnOpenTimeZone";
            this.columnOpenTimeZone.ReadOnly = true;
            this.columnOpenTimeZone.Width = 45;
            // 
            // columnCloseTime
            // 
            this.columnCloseTime.HeaderText = "Close";
            this.columnCloseTime.Name = "columnCloseTime";
            this.columnCloseTime.Width = 50;
            // 
            // columnTimeZoneName
            // 
            this.columnTimeZoneName.AutomaticContentWidth = false;
            this.columnTimeZoneName.DisplayStyleForCurrentCellOnly = false;
            this.columnTimeZoneName.HeaderText = "TZ";
            this.columnTimeZoneName.Name = "columnTimeZoneName";
            this.columnTimeZoneName.ReadOnly = true;
            this.columnTimeZoneName.Width = 45;
            // 
            // columnIgnoreHoliday
            // 
            this.columnIgnoreHoliday.HeaderText = "IH";
            this.columnIgnoreHoliday.Name = "columnIgnoreHoliday";
            this.columnIgnoreHoliday.Width = 20;
            // 
            // columnHolidayCalendar
            // 
            this.columnHolidayCalendar.AutomaticContentWidth = false;
            this.columnHolidayCalendar.DisplayStyleForCurrentCellOnly = false;
            this.columnHolidayCalendar.HeaderText = "HC";
            this.columnHolidayCalendar.Name = "columnHolidayCalendar";
            this.columnHolidayCalendar.ReadOnly = true;
            this.columnHolidayCalendar.Width = 65;
            // 
            // columnToDateTime
            // 
            this.columnToDateTime.HeaderText = "To";
            this.columnToDateTime.Name = "columnToDateTime";
            this.columnToDateTime.Width = 65;
            // 
            // columnTradingHoursDayIndex
            // 
            this.columnTradingHoursDayIndex.HeaderText = "DayIndex";
            this.columnTradingHoursDayIndex.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.columnTradingHoursDayIndex.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.columnTradingHoursDayIndex.Name = "columnTradingHoursDayIndex";
            this.columnTradingHoursDayIndex.ToolTipText = "-2000 → Sunday,\r\n-1000 → Monday,\r\n1000 → Thursday,\r\n2000 → Friday,\r\n3000 → Saturday";
            this.columnTradingHoursDayIndex.Width = 65;
            // 
            // columnFromDateTime
            // 
            this.columnFromDateTime.HeaderText = "From";
            this.columnFromDateTime.Name = "columnFromDateTime";
            this.columnFromDateTime.ToolTipText = "4-digit User Sub-Session Id";
            this.columnFromDateTime.Width = 65;
            // 
            // columnTradingHoursSessionType
            // 
            this.columnTradingHoursSessionType.AutomaticContentWidth = false;
            this.columnTradingHoursSessionType.DisplayStyleForCurrentCellOnly = false;
            this.columnTradingHoursSessionType.HeaderText = "Session";
            this.columnTradingHoursSessionType.Name = "columnTradingHoursSessionType";
            this.columnTradingHoursSessionType.Width = 120;
            // 
            // TimeZoneSettingsForm
            // 
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.Controls.Add(this.dataGridView);
            this.ResumeLayout(false);

		}
        #endregion

		/// <summary>
		/// Combo item for a system time zone; equality and hash follow the wrapped TimeZoneInfo so
		/// a bound value finds its matching item.
		/// </summary>
		private class TimeZoneItem
		{
			private readonly TimeZoneInfo timeZone;

			public TimeZoneItem(TimeZoneInfo timeZone)
			{
				this.timeZone = timeZone;
			}

			public TimeZoneInfo TimeZone
			{
				get { return timeZone; }
			}

			public string DisplayName
			{
				// A null zone gives a null display name rather than throwing.
				get { return timeZone != null ? timeZone.DisplayName : null; }
			}

			public override string ToString()
			{
				return DisplayName;
			}

			public override bool Equals(object obj)
			{
				var other = obj as TimeZoneItem;
				return other != null && Equals(timeZone, other.timeZone);
			}

			public override int GetHashCode()
			{
				return timeZone != null ? timeZone.GetHashCode() : 0;
			}
		}
    }

}
