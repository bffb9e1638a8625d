using System;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.DefaultColumns
{
	/// <summary>
	/// The sort order a column asks for; the add-column pop-up lists it by position (none, descending, ascending).
	/// </summary>
	public enum SortDirection
	{
		None,
		Descending,
		Ascending
	}

	/// <summary>
	/// Names of a column's sort positions, in the pop-up's order.
	/// </summary>
	public static class CColumn
	{
		public static string GetName(int sortIndex)
		{
			return ((SortDirection)sortIndex).ToString();
		}
	}

	/// <summary>
	/// The script language's three value types, in the pop-up's order: numeric, true/false and string.
	/// </summary>
	public static class EasyLanguage
	{
		private static readonly string[] ValueTypeNames = { "Numeric", "TrueFalse", "String" };
		private static readonly Type[] ValueTypes = { typeof(double), typeof(bool), typeof(string) };

		public static string GetValueTypeName(int valueType)
		{
			return ValueTypeNames[valueType];
		}

		public static Type GetValueType(int valueType)
		{
			return ValueTypes[valueType];
		}
	}

	/// <summary>
	/// A column the user adds to the watch by name: its header is the name, and the user types its values.
	/// </summary>
	public class CColumnHtml : ColumnBase
	{
		private string name;

		public CColumnHtml(ICore core)
		{
		}

		public new string Name
		{
			get { return name; }
			set { name = value; Caption = value; }
		}

		/// <summary>The position of the value type in <see cref="EasyLanguage"/>'s list.</summary>
		public int ValueType { get; set; }

		public SortDirection SortType { get; set; }

		public override bool IsDataGridViewColumnEditable => true;

		public override System.Windows.Forms.DataGridViewColumn CreateDataGridViewColumn()
		{
			var type = EasyLanguage.GetValueType(ValueType);
			System.Windows.Forms.DataGridViewColumn column = type == typeof(bool)
				? new System.Windows.Forms.DataGridViewCheckBoxColumn()
				: new System.Windows.Forms.DataGridViewTextBoxColumn();
			column.Name = column.HeaderText = Caption;
			column.ValueType = type;
			column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			return column;
		}
	}
}
