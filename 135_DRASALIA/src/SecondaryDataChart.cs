/*
 * Builds a chart that follows a master DataChart: its horizontal bounds and mouse hit tests come
 * from the master, and painting uses a renderer obtained for the master. GetVisual may rebuild
 * bars using slack coefficients and flips them with TickBar.Invert when IsInverted is set. The
 * price calculator supplies the Data value of rebuilt bars, so it must be assigned before those
 * helpers run.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

using DRASALIA.Tags;

namespace DRASALIA
{
	public partial class SecondaryDataChart : DataChart
	{
		bool		bInvertedSafe;
		DataChart	bindChart;

		/// <summary>
		/// Called with high, low and close; applySlackCoeff and secondaryPriceSource invoke it
		/// without a null check.
		/// </summary>
		Func<double, double, double, double> calculatePrice;

		public bool IsInverted
		{
			get
			{
				return this.bInvertedSafe;
			}
			set
			{
				this.bInvertedSafe = value;
			}
		}

		public DataChart Master
		{
			get
			{
				return this.bindChart;
			}
			set
			{
				this.bindChart = value;
			}
		}

		public Func<double, double, double, double> PriceCalculator
		{
			get
			{
				return calculatePrice;
			}
			set
			{
				this.calculatePrice = value;
			}
		}

		public SecondaryDataChart(DataChart master) : base()
		{
			this.Master = master;
			// With an Auxiliary behavior, the inherited IsInvisibleBarsProcessing setter takes
			// effect; with any other behavior it does nothing.
			this.Behavior = new DataChartBehavior.Auxiliary();
		}

		/// <summary>
		/// Only bars whose Data is 0 are changed, and then on a clone. Open moves toward Close by
		/// fraction b, then Close toward the new Open by fraction c: open 10, close 20, b 0.5, c
		/// 0.2 give open 15, close 19, high 20, low 15.
		/// </summary>
		TickBar applySlackCoeff(SecondaryTickBar a, double b, double c)
		{
			if (a.Data == 0.0)
			{
				a = TickBar.Clone(a);
				(a as SecondaryTickBar).Data = this.calculatePrice(a.High, a.Low, a.Close);

				double num1 = a.Open;
				double num2 = num1 + b * (a.Close - num1);
				a.Open = num2;

				num1 = a.Close;
				double num3 = num1 + c * (a.Open - num1);
				a.Close = num3;

				double num4 = Math.Max(num1, num2);
				a.High = num4;

				num1 = Math.Min(num3, num2);
				a.Low = num1;
			}
			return a;
		}

		TickBar applyInverted(TickBar src, bool inverted)
		{
			if (inverted)
				return TickBar.Invert(src);
			else
				return src;
		}

		TickBar applyPriceFormat(TickBar a) => a;

		TickBar secondaryPriceSource(double high, double low, MarketChart cd)
		{
			double data = this.calculatePrice(high, low, cd.CloseValue);

			// The bar's high is the larger of high and low, and its low the smaller of low and the
			// master bar's close.
			double open = high;
			double barHigh = Math.Max(high, low);

			double close = cd.CloseValue;
			double barLow = Math.Min(low, close);

			return new SecondaryTickBar(Convert.ToDecimal(open), Convert.ToDecimal(barHigh), Convert.ToDecimal(barLow), Convert.ToDecimal(close), cd.DT)
			{
				Data = data
			};
		}

		/// <summary>
		/// Checks the index against the master's bar list, not this chart's.
		/// </summary>
		bool NeighborItemIsInData(TickBar a, int b) => b>=0 && b<=this.bindChart.data.Count-1;

		/// <summary>
		/// Reads from the Conforms chart's bars when one is set and returns a copy, so edits do not
		/// reach the stored bar.
		/// </summary>
		static TickBar ConvertFromChart(DataChart a, int b) => TickBar.Clone((TickBar)(a.Conforms != null ? a.Conforms.data : a.data)[b]);

		public TickBar GetVisual(int r, ChartPanel pnl)
		{
			TickBar b;
			TickBar toItem;
			TickBar t;

			b = Get(r);
		
			if (b == null)
				return null;

			// Bars without Data are rebuilt from the panel's open and close slack coefficients;
			// the result is inverted if needed and passed through applyPriceFormat, which returns
			// it unchanged.
			if (b.Data == 0.0)
				toItem=getSlackAppliedItem(r, pnl.SlackCoefOpen, pnl.SlackCoefClose);
			else
				toItem=b;

			t=applyPriceFormat(this.applyInverted(toItem, this.IsInverted));

			return t;
		}
		#region IChartPanelObject Members

		/// <summary>
		/// Test if mouse poinset at this chart
		/// </summary>
		/// <param name="spnl">Chart panel source of mouse event</param>
		/// <param name="dpnl">Destination chart panel</param>
		/// <param name="x">X coordinate of mouse poinset</param>
		/// <param name="y">Y coordinate of mouse poinset</param>
		/// <param name="mop">Current mouse operation mode</param>
		/// <returns>True if mouse poinset inside any part of chart</returns>
		public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			if (Master != null)
				return (Master as DataChart).MouseTest(spnl, dpnl, x, y, mop);
			else
				return false;
		}

		/// <summary>
		/// Get data chart bounds
		/// </summary>
		/// <param name="pnl">Chart panel source of mouse event</param>
		/// <returns>Data chart bounds</returns>
		public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			ProjectionRectangle pr;
			ProjectionRectangle pr1;
			double oval;

			if (this.Master != null)
			{
				pr = this.Master.GetBounds(pnl);

				oval = pr.Left;
				// Only the master's horizontal range is kept; the vertical values are zero.
				pr1 = new ProjectionRectangle(oval, 0.0, pr.Right - oval, 0.0);
			}
			else
            {
				// Without a master, the panel's top-most data chart supplies the range, collapsed
				// vertically to its top.
				DataChart m = pnl.TopMostDataChart as DataChart;
				pr1=m.GetBounds(pnl);
				pr1.Bottom = pr1.Top;
			}

			if (pnl.BoundingExtensionType == BoundingExtensionType.Constant)
			{
				pr1.Left-=0.5f;
				pr1.Right += 0.5f;
			}
			else if (pnl.BoundingExtensionType == BoundingExtensionType.Percent)
			{
				// A span of 100 columns with BoundingExtension 10 widens each side by 10.
				oval = (pr1.Right - pr1.Left) * pnl.BoundingExtension / 100;
				pr1.Left -= oval;
				pr1.Right += oval;
			}

			return pr1;
		}

		/// <summary>
		/// Paint data chart
		/// </summary>
		/// <param name="pnl">Chart panel source of mouse event</param>
		/// <param name="e">Parameters of paint event</param>
		public override void Paint(ChartPanel pnl, PaintEventArgs e)
		{
			// Map<SecondaryDataChart>.obj renders when the tag built for the master gives no
			// renderer.
			TargetRenderer tr2 = (new DependentTargetRendererTag(this.Master)).TargetRenderer;

			if (tr2 != null)
				tr2.Render(pnl, this, e);
			else
				Map<SecondaryDataChart>.obj.Render(pnl, this, e);
		}
		#endregion
	}
}
