using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TradingColumns
{
	/// <summary>
	/// A DataGridView text column with a designer-visible IncludeCommission setting and one
	/// TradingTextCell shared by every instance.
	/// </summary>
	internal sealed class TradingTextColumn : DataGridViewTextBoxColumn
	{
		/// <summary>
		/// Lists the property under Trading in the designer's property grid; the designer need not
		/// write it out when it is false.
		/// </summary>
		[Category("Trading")]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public bool IncludeCommission
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		private static readonly TradingCells.TradingTextCell sharedCell;

		public override DataGridViewCell CellTemplate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TradingTextColumn()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TradingTextColumn()
		{
			// Runs once, before the type is first used, so every column shares this single cell.
			sharedCell = new TradingCells.TradingTextCell();
		}

		private bool includeCommission;
	}
}
