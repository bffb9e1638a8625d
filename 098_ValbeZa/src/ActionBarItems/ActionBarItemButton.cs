/*
 * Wraps an ActionItem so that it can be drawn and hit-tested as a palette button. Fill colour,
 * enabled state and image are read from and written to the wrapped item, so the item holds those
 * values. Text is kept in this class's own field.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using ValbeZa.ChartManager.ActionBar;
using ActionBarWidgets;

namespace ActionBarItems
{
	internal class ActionBarItemButton<TItem> : PaletteButtonBase where TItem : ActionItem
	{
		/// <summary>
		/// Every pass-through member dereferences this item, so it must be non-null when the button
		/// is constructed.
		/// </summary>
		private readonly TItem item;

		/// <summary>
		/// Takes over the Text property, so the base class's text field stays unused for this type.
		/// </summary>
		private string text;

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TItem GetItem()
		{
			return item;
		}

		public override string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				text = value;
			}
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Color GetFillColor()
		{
			return item.Color;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetFillColor(Color color)
		{
			// Writes straight to the item, so any other holder of the same item sees the new
			// colour.
			item.Color = color;
		}

		public override bool IsEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return item.IsEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				item.IsEnabled = value;
			}
		}

		public override Image Image
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return item.Image;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				item.Image = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ActionBarItemButton(TItem item)
		{
			this.item = item;
		}
	}
}
