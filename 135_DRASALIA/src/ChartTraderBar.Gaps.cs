using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace DRASALIA
{
	/// <summary>
	/// Called when a trader bar's button or line is used.
	/// </summary>
	public delegate void ActionDelegate(ChartTraderBar bar, ChartPanel panel, Enums.ActionType action);

	/// <summary>
	/// The trader bar's blinker; the bar only holds one.
	/// </summary>
	public class Blinker
	{
	}

	/// <summary>
	/// What a change of a bar asks its order to recalculate.
	/// </summary>
	public enum ActionType
	{
		Change
	}

	/// <summary>
	/// How a trader bar is drawn.
	/// </summary>
	public enum Style
	{
		Line,
		Box
	}

	/// <summary>
	/// Whether a boxed bar shows its fractional and filled quantity beside the quantity.
	/// </summary>
	public enum BarShowFills
	{
		OnlyQuantity,
		QuantityAndFills
	}

	/// <summary>
	/// A chart order's bar: its status types take the order states' values.
	/// </summary>
	public class ChartOrder : ChartTraderBar
	{
		public enum StatusType
		{
			Accepted = OrderState.Accepted,
			Cancelled = OrderState.Cancelled,
			Filled = OrderState.Filled,
			Pending = OrderState.PendingSubmit,
			Rejected = OrderState.Rejected,
			Proposal = OrderState.Proposal,
			Inactive = OrderState.Created
		}

		/// <summary>
		/// The bar of the order's entry trigger limit.
		/// </summary>
		public ChartTraderBar _entryTriggerLimit;
	}

	/// <summary>
	/// A price alert's bar: its mode menu offers the alert modes.
	/// </summary>
	public class ChartAlert : ChartTraderBar
	{
	}

	/// <summary>
	/// Hands a bar's panel changes on to the chart.
	/// </summary>
	public class ChartTraderBarProvider
	{
		public event Action<ChartPanel, Enums.ActionType> PanelChanged;

		public void FirePanelChanges(ChartPanel pnl, Enums.ActionType actionType)
		{
			PanelChanged?.Invoke(pnl, actionType);
		}
	}

	/// <summary>
	/// Writes the choices made on a trader bar into it.
	/// </summary>
	public static class GUIDedicatedHelper
	{
		public static void SetOrderMode(ChartTraderBar bar, int mode) { bar.OrderMode = mode; }

		public static void SetStrategy(ChartTraderBar bar, string strategy)
		{
			bar.CurrentStrategy = Array.IndexOf(bar.Strategies, strategy);
		}

		public static void SetHitTrigger(ChartTraderBar bar, int hitTrigger) { bar.HitTrigger = hitTrigger; }

		public static void SetOrderType(ChartTraderBar bar, int orderType) { bar.OrderType = orderType; }

		/// <summary>
		/// Turns the bar back into a template (a proposal) that waits for confirmation.
		/// </summary>
		public static void ConvertToTemplate(ChartTraderBar bar)
		{
			bar.IsPending = false;
			bar.IsAccepted = false;
		}
	}

	/// <summary>
	/// The hit trigger menu's entries, in trigger number order.
	/// </summary>
	public static class ChartTraderBarHelper
	{
		public const string HITNONE = "None";
		public const string HITBID = "Bid";
		public const string HITASKFORUP = "Ask for up";
		public const string HITASKFORDOWN = "Ask for down";
	}

	public static class UIHelper
	{
		/// <summary>
		/// A menu item that opens the help page of the given topic.
		/// </summary>
		public static ToolStripMenuItem CreateUserHelpDocumentationMenuItem(string topic)
		{
			return new ToolStripMenuItem("Help") { Name = "miHelp", Tag = topic };
		}
	}

	public static class Helper
	{
		public static readonly FontFamily EditorFontFamily = FontFamily.GenericSansSerif;
	}

	public partial class ChartTraderBar
	{
		/// <summary>
		/// Half the side of a price marker's hit box.
		/// </summary>
		public const int DedicatedBarWidth = 8;

		public int Number;

		public bool IsBelow;

		public bool IsPlaced;

		public bool IsPendingOrderReset;

		public bool IsPriceMarkerLinkedToPrice;

		public string DedicatedTriggerType;

		public Style Style;

		public BarShowFills ShowFilled;

		public ChartTraderBarProvider Provider = new ChartTraderBarProvider();

		/// <summary>
		/// Raised when a change of the bar needs its order recalculated: the action, the count and the bar's number.
		/// </summary>
		public event Action<ChartTraderBar, ActionType, int, int> OrderRecalcNeeded;

		protected void FireOrderRecalcNeeded(ActionType actionType, int count, int number)
		{
			OrderRecalcNeeded?.Invoke(this, actionType, count, number);
		}

		/// <summary>
		/// A confirmed bar is pending until its order is accepted.
		/// </summary>
		public void UpdateState()
		{
			IsPending = _confirmed && !IsAccepted;
		}

		public ChartOrder.StatusType GetOrderStatus()
		{
			if (IsProposal) return ChartOrder.StatusType.Proposal;
			if (IsAccepted) return ChartOrder.StatusType.Accepted;
			if (IsPending) return ChartOrder.StatusType.Pending;
			return ChartOrder.StatusType.Inactive;
		}

		private void ParseLimitPriceString()
		{
			double price;
			if (double.TryParse(_limitPriceString, NumberStyles.Float, CultureInfo.CurrentCulture, out price))
				_price = price;
		}

		/// <summary>
		/// Sets the quantity; one of less than one is refused.
		/// </summary>
		private void SetQuantity(ChartPanel pnl, int quantity, bool fire)
		{
			if (quantity < 1) return;
			Quantity = quantity;
			_confirmed = false;
			UpdateState();
			if (fire) FireOrderRecalcNeeded(ActionType.Change, 1, Number);
			pnl.Invalidate();
		}

		/// <summary>
		/// The price step that lies between the two values, one pixel apart.
		/// </summary>
		private bool TryGetPrice(double value1, double value2, out double price)
		{
			var step = _orderPriceIncrement > 0 ? _orderPriceIncrement : 1;
			price = Math.Round(value1 / step) * step;
			return price <= Math.Max(value1, value2) && price >= Math.Min(value1, value2);
		}

		private void ActionChange(ChartPanel pnl)
		{
			Action?.Invoke(this, pnl, Enums.ActionType.ChangeMode);
		}

		private void RunDeferred(System.Action action)
		{
			var control = new Control();
			control.CreateControl();
			control.BeginInvoke((MethodInvoker)(() => { action(); control.Dispose(); }));
		}

		private void SyncFrom(IChartPanelObject sourceObject)
		{
			var source = sourceObject as ChartTraderBar;
			if (source == null) return;
			Quantity = source.Quantity;
			OrderType = source.OrderType;
			OrderMode = source.OrderMode;
			HitTrigger = source.HitTrigger;
			Price = source.Price;
		}

		/// <summary>
		/// The price marker's outline: a flag pointing at loc, from the right edge or from the left one.
		/// </summary>
		private static GraphicsPath GetChartOrderPath(ChartPanel pnl, bool left, Point loc)
		{
			var w = DedicatedBarWidth * 6;
			var h = DedicatedBarWidth;
			var d = left ? 1 : -1;
			var path = new GraphicsPath();
			path.AddPolygon(new[]
			{
				loc, new Point(loc.X + d * h, loc.Y - h), new Point(loc.X + d * w, loc.Y - h),
				new Point(loc.X + d * w, loc.Y + h), new Point(loc.X + d * h, loc.Y + h)
			});
			return path;
		}
	}
}

namespace DRASALIA
{
	/// <summary>
	/// A box of the chart that holds a trader bar as its template.
	/// </summary>
	public class ChartDataBox
	{
		public ChartTraderBar Template;
	}

	public partial class ChartTraderBar
	{
		/// <summary>
		/// Whether the bar is shown; order bars are hidden while an editor is open.
		/// </summary>
		public bool Show = true;
	}

	public partial class MarketChart
	{
		/// <summary>
		/// The boxes of the chart's trader bars.
		/// </summary>
		public readonly List<ChartDataBox> DataBoxes = new List<ChartDataBox>();

		/// <summary>
		/// Set while an editor of a bar is open.
		/// </summary>
		public bool IsEditing;

		public Enums.ChartMode Mode = Enums.ChartMode.Live;

		/// <summary>
		/// The chart paints with GDI+, so bars fill with brushes.
		/// </summary>
		public bool CurrentGDIPlus = true;

		/// <summary>
		/// The size of an order box's text, as a share of the chart's font size.
		/// </summary>
		public double OrderDataBoxFontSize = 1.0;

		/// <summary>
		/// The object the mouse works on, and its last mouse mode test.
		/// </summary>
		public IChartPanelObject MouseModeObject;
		public MouseModeTest MouseModeTest;

		/// <summary>
		/// The last value of the chart's main data.
		/// </summary>
		public double CurrentPrice
		{
			get
			{
				var path = MasterDataChart?.Path;
				return path != null && path.Length > 0 ? path[path.Length - 1].Value : double.NaN;
			}
		}

		public bool IsSelected(IChartPanelObject obj)
		{
			return obj != null && SelectedObject == obj;
		}

		/// <summary>
		/// Repaints the chart after a bar's price moved its line.
		/// </summary>
		public void UpdateLine(ActionDelegate action, double value)
		{
			Mark2Invalidate(true);
		}

		/// <summary>
		/// Repaints the panel under the given screen point after a bar was reset.
		/// </summary>
		public void UpdateProjection(ChartPanel pnl, int x, int y, bool forced)
		{
			Mark2Invalidate(forced);
		}
	}

	public partial class ChartEditorTextBox
	{
		/// <summary>
		/// An editor for a bar's value, placed on the destination panel.
		/// </summary>
		public ChartEditorTextBox(ChartPanel spnl, ChartPanel dpnl, ChangeDelegate del, string value, bool shouldIgnoreMouseWheel) : this()
		{
			chartPanel = spnl;
			Change = del;
			Text = value;
			dpnl.Controls.Add(this);
		}

		/// <summary>
		/// Takes the focus with the whole text selected, once the editor is placed.
		/// </summary>
		public void Fix(bool isOrderSize)
		{
			IsOrderSize = isOrderSize;
			Focus();
			SelectAll();
		}
	}

	public partial class ChartEditorComboBox
	{
		/// <summary>
		/// A list of a bar's choices, placed on the destination panel, with the given one selected.
		/// </summary>
		public ChartEditorComboBox(ChartPanel spnl, ChartPanel dpnl, IEnumerable<object> objects, int selectedIndex, ChangeDelegate del) : this()
		{
			panel = spnl;
			foreach (var o in objects)
				Items.Add(o);
			SelectedIndex = selectedIndex;
			Change = del;
			dpnl.Controls.Add(this);
		}

		/// <summary>
		/// Takes the focus once the list is placed.
		/// </summary>
		public void Fix()
		{
			Focus();
		}
	}

	/// <summary>
	/// Application-wide chart settings.
	/// </summary>
	public static class AppSettings
	{
		/// <summary>
		/// The left offset of an OCO connection's line from its bars.
		/// </summary>
		public static int OCOLineXOffset = 10;
	}
}

namespace DRASALIA.Tags
{
	public abstract partial class TagGeneralBarAppearance
	{
		public Color ColorLine = Color.DimGray;
		public Color ColorText = Color.Black;
		public Color ColorConfirmable = Color.WhiteSmoke;
	}
}
