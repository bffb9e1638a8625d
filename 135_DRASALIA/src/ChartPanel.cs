using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using DRASALIA.Tags;
using System.Windows.Forms;

namespace DRASALIA {
    public partial class ChartPanel : Taggable, IDisposable {
        public enum VerticalLabelType {
            Price,
            RawPercentage,
            Percentage,
            PricePercentage,
            PercentagePrice
        }

        /// <summary>
        /// Occurs when mouse goes down inside this panel.
        /// </summary>
        public event MouseEventHandler MouseDown;
        /// <summary>
        /// Occurs when mouse moves inside this panel.
        /// </summary>
        public event MouseEventHandler MouseMove;
        /// <summary>
        /// Occurs when mouse goes up inside this panel.
        /// </summary>
        public event MouseEventHandler MouseUp;
        /// <summary>
        /// Occurs when mouse double click occurs in this panel.
        /// </summary>
        public event MouseEventHandler MouseDoubleClick;
        /// <summary>
        /// Occurs when this panel is resized.
        /// </summary>
        public event EventHandler SizeChanged;

        internal void OnSizeChanged() {
            if (SizeChanged != null)
                SizeChanged(this, EventArgs.Empty);
        }

        #region Public fields

        public double TickSize = 0.0001d;
        public double PriceScaleTickSize = 0.0001d;
        public double PriceStep { get; private set; }

        /// <summary>
        /// Top distance in relation of the chart panel area, given as percentage in the range [0.0,1.0)
        /// </summary>
        public double PercentTop;
        /// <summary>
        /// Height in relation of the chart panel area, given as percentage in the range (0.0,1.0]
        /// </summary>
        public double PercentHeight;

        /// <summary>
        /// False to show grid line horizontal lines on this panel.
        /// </summary>
        public bool ShowYGrid = true;

        VerticalLabelType verticalLabelType = VerticalLabelType.Price;
        /// <summary>
        /// Vertical type of labels
        /// </summary>
        public VerticalLabelType VLabelType {
            get {
                return verticalLabelType;
            }
            set {
                verticalLabelType = value;
            }
        }

        /// <summary>
        /// Top position on the 
        /// </summary>
        public int AbsoluteTop;
        /// <summary>
        /// Height width, set by MarketChart absolute values to be used here
        /// </summary>
        public int AbsoluteHeight;

        public MarketChart master;

        /// <summary>
        /// False to show grid line vertical lines on this panel.
        /// </summary>
        public bool ShowXGrid = true;

        /// <summary>
        /// (Depricated) Left order column line type axis.
        ///  This feature is handled by MarketChart.AlignOrderBarsToLeft
        /// </summary>
        [Obsolete("use MarketChart.AlignOrderBarsToLeft instead")]
        public bool LeftY = false;

        /// <summary>
        /// Right column line type axis
        /// </summary>
        public bool RightY = false;

        /// <summary>
        /// Field where any user level information to be stored
        /// </summary>
        public Taggable RightAxis = null;

        /// <summary>
        /// Current projection of the chart panel on the device
        /// </summary>
        public ProjectionY Projection = ProjectionY.getProjectionY();

        readonly List<ChartJunctionPlace> junctionPlaces = new List<ChartJunctionPlace>();
        
        public readonly ChartObjects<IChartPanelObject> Objects = new ChartObjects<IChartPanelObject>();
        /// <summary>
        /// Chart which takes part of price domain calculation
        /// </summary>
        public readonly ChartObjects<IChartPanelObject> PriceObjects = new ChartObjects<IChartPanelObject>();
        public readonly ChartObjects<IChartPanelObject> DateObjects = new ChartObjects<IChartPanelObject>();

        #region Price scale modes

        /// <summary>
        /// Vertical scale mode
        /// </summary>
        public enum PanelScaleMode {
            /// <summary>
            /// Ordinary linear scale
            /// </summary>
            Linear,
            /// <summary>
            /// Logarithmic scale
            /// </summary>
            Logarithmic,
        }
        PanelScaleMode scaleMode = PanelScaleMode.Linear;

        /// <summary>
        /// Current scale mode in effect
        /// </summary>
        public PanelScaleMode ScaleMode {
            get {
                return scaleMode;
            }
            set {
                scaleMode = value;
            }
        }

        double logScaleBase;
        /// <summary>
        /// Logarithmic base
        /// </summary>
        public double LogScaleBase {
            get {
                return logScaleBase;
            }
            set {
                logScaleBase = value;
            }
        }

        #endregion

        double logDivisor;
        double logFactor;

        #endregion

        #region Construction

        public ChartPanel() {
            DockHelper = new ChartPanelDockHelper(this);
            Objects.Panel = this;
        }

        public ChartPanel(double top, double height) : this() {
            PercentTop = top;
            PercentHeight = height;
        }

        #endregion

        #region Visual architecture

        #region Scaling

        double mean;
        /// <summary>
        /// Mean else starting value for autoscaling
        /// </summary>
        public double Mean {
            get {
                return mean;
            }
            set {
                mean = value;
            }
        }

        /// <summary>
        /// Startup scope value for price domain
        /// </summary>
        public double Scope {
            get;set;
        }

        /// <summary>
        /// Top price value on the current layout
        /// </summary>
        public double Max {
            get;set;
        }

        /// <summary>
        /// Bottom price value on the current layout
        /// </summary>
        public double Min {
            get;set;
        }

        void SetRange(double min, double max) {
            Min = min;
            Max = max;
        }

        #endregion

        #endregion

        #region Public methods

        /// <summary>
        /// Rebuilds the junction places of this panel.
        /// </summary>
        protected void UpdateJunctionPlaces() {
            junctionPlaces.Clear();
        }

        /// <summary>
        /// Handles a mouse operation on this panel.
        /// </summary>
        public virtual void OnMouseOperation(MouseOperation mop, MouseEventArgs args, int x, int y) {
        }

        /// <summary>
        /// Returns true if the value is not a finite number.
        /// </summary>
        public static bool IsSomeInf(double x) {
            return double.IsInfinity(x) || double.IsNaN(x);
        }

        #region Auto scaling

        /// <summary>
        /// Auto place panels based on their objects y distances
        /// </summary>
        /// <param name="onlyGrow">true to scale only grow, false to scale up/down</param>
        public void AutoScale(bool onlyGrow) {
            if (PriceObjects.Count == 0)
                return;

            //Find Y borders by all objects on panel
            double l, h;
            FindPriceRange(out l, out h);

            //Apply modifications to get required influence of objects
            ApplyRange(onlyGrow, l, h);
        }

        /// <summary>
        /// Prices that are infinite or NaN are skipped. If every price is skipped, low stays
        /// double.MaxValue and high stays double.MinValue, and these are handed to ApplyRange as
        /// they are.
        /// </summary>
        void FindPriceRange(out double low, out double high) {
            double l = double.MaxValue;
            double h = double.MinValue;
            if (Objects != null)
                PriceObjects.Test(0, int.MaxValue, (o) => {
                    if (!IsSomeInf(o.Price)) {
                        l = Math.Min(l, o.Price);
                        h = Math.Max(h, o.Price);
                    }
                });
            low = l;
            high = h;
        }

        void ApplyRange(bool onlyGrow, double low, double high) {
            // In grow-only mode, a current range that already strictly contains [low, high] is
            // kept unchanged, so the panel never shrinks.
            if (onlyGrow && Min < low && Max > high)
                return;
            // The range is replaced outright when the current bounds are unset (NaN, or still
            // double.MinValue). In grow-only mode it is otherwise widened to cover [low, high].
            if (Double.IsNaN(Max) || Double.IsNaN(Min) || Object.Equals(Max, double.MinValue) || Object.Equals(Min, double.MinValue)) {
                SetRange(low, high);
            } else if (onlyGrow) {
                SetRange(Math.Min(Min, low), Math.Max(Max, high));
            } else {
                // Otherwise the current window is shifted, not refitted. If the top is exceeded,
                // the top moves up by the width difference. If the bottom is exceeded, the bottom
                // is set to top minus the new width, or to the lowest price if that is lower.
                // Example: Min=10, Max=20, low=8, high=25. Then rm=10 and rs=17. nx becomes
                // 20+7=27, and nm becomes min(27-17, 8)=8.
                double nm = Min, nx = Max;
                double rm = nx - nm, rs = high - low;
                if (high > nx)
                    nx += rs - rm;
                if (low < nm)
                    nm = Math.Min(nx - rs, low);
                // A Scope above 1 pads both ends. In linear mode each end moves out by
                // range*Scope; with range 17 and Scope 2 that is 34 per side. In log mode the
                // bounds are divided and multiplied by LogScaleBase^Scope, which keeps the padding
                // symmetric on a log axis.
                if (Scope > 1) {
                    if (ScaleMode == PanelScaleMode.Linear) {
                        double dy = (nx - nm) * Scope;
                        nm -= dy;
                        nx += dy;
                    } else {
                        double delta = Math.Pow(logScaleBase, Scope);
                        nm /= delta;
                        nx *= delta;
                    }
                }
                SetRange(nm, nx);
            }
        }

        /// <summary>
        /// Returns true if the specified price value is visible in the panel
        /// </summary>
        /// <param name="price">Price to be tested</param>
        /// <returns>true if price value is inside the panel price boundaries</returns>
        public bool IsPriceVisible(double price) {
            return Projection.IsPriceVisible(price);
        }

        #endregion

        #region Painting methods

        /// <summary>
        /// Custom painting method
        /// </summary>
        /// <param name="e">Custom painting tool box</param>
        public virtual void Paint(PaintEventArgs e) {
            // The grid: four horizontal lines between the panel's edges, and a vertical line
            // every hundred pixels or so on the columns.
            Rectangle r = e.ClipRectangle;
            using (var pen = new Pen(Color.FromArgb(40, Color.Gray))) {
                if (ShowYGrid)
                    for (int i = 1; i < 5; i++)
                        e.Graphics.DrawLine(pen, r.Left, AbsoluteTop + AbsoluteHeight * i / 5, r.Right, AbsoluteTop + AbsoluteHeight * i / 5);
                if (ShowXGrid && master.colWidth > 0) {
                    int step = Math.Max(1, (int)Math.Ceiling(100 / master.colWidth));
                    for (int c = (int)Math.Ceiling(master.Projection.StartViewCol); c <= master.Projection.StartViewCol + master.Projection.ShowCols; c++)
                        if (c % step == 0) {
                            float x = master.Projection.CoordForValue(c);
                            e.Graphics.DrawLine(pen, x, AbsoluteTop, x, AbsoluteTop + AbsoluteHeight);
                        }
                }
            }
        }

        #endregion

        #region Coordinate conversion and result prices

        /// <summary>
        /// Function to get Y pixel of a defined price.
        /// </summary>
        /// <param name="r">price value</param>
        /// <param name="invert">if set to <c>true</c> [invert].</param>
        /// <returns>Y pixel for the predefined price</returns>
        public double RowPelLinear(double r, bool invert) {
            // Row 0 is Max and row AbsoluteHeight-1 is Min. Example: Min=100, Max=200,
            // AbsoluteHeight=101 gives 1 pixel per price unit, so price 150 maps to row 50. With
            // invert the price is mirrored around the midpoint first, so 120 is treated as 180 and
            // lands on row 20.
            double price;
            if(invert) {
                price = Max + Min - r;
            } else {
                price = r;
            }
            return PixelsPerPrice() * (Max - price);
        }

        /// <summary>
        /// Function to get Y pixel of a defined price.
        /// </summary>
        /// <param name="r">price value</param>
        /// <param name="invert">if set to <c>true</c> [invert].</param>
        /// <returns>Y pixel for the predefined price</returns>
        public double RowPelLogarithmic(double r, bool invert) {
            // Inversion here is a geometric mirror: Min*Max/r. Example: Min=10, Max=1000, r=10
            // gives 1000, and r=100 stays 100. r must be non-zero.
            double price;
            if(invert) {
                return RowPelLogarithmic(Min * Max / r, false);
            } else {
                price = r;
            }
            return LogarithmicPel(price);
        }

        /// <summary>
        /// Max must differ from Min. The divisor is the price span and the numerator is the usable
        /// pixel span, AbsoluteHeight-1.
        /// </summary>
        double PixelsPerPrice() {
            return (AbsoluteHeight - 1) / (Max - Min);
        }
        double LogarithmicPel(double value) {
            return TransformLogarithmic(value);
        }
        double TransformLogarithmic(double value) {
            return value;
        }
        double ScaleFactor(int power, double factor) {
        return factor;}
        bool HasInfiniteBounds(ProjectionRectangle a) {
            return Double.IsInfinity(a.Top) || Double.IsInfinity(a.Bottom) || Double.IsInfinity(a.Left) || Double.IsInfinity(a.Right);
        }
        /// <summary>
        /// Check if the specified object is inside the boundaries of the panel y-axis.
        /// </summary>
        /// <param name="o">ChartPanel object to be tested</param>
        /// <returns>true if the object passes the test, false - otherwise</returns>
        /// <remarks>There is still no true bounds testing for x axis!</remarks>
        public bool TestBoundsExact(IChartPanelObject o) {
            // The test returns false whenever any projection bound is infinite, so the object
            // counts as not inside.
            RectangleF r = o.GetRectangle(this);

            if(HasInfiniteBounds(Projection.Axes))
                return false;

            float top = (float)Projection.Axes.Top, bottom = (float)Projection.Axes.Bottom;

            // The object passes if its rectangle overlaps the vertical span of the axes, or fully
            // covers that span.
            return r.Bottom >= top && r.Top <= bottom || r.Top <= top && r.Bottom >= bottom;
        }
        /// <summary>
        /// Check if the specified object is inside the boundaries of the panel y-axis.
        /// </summary>
        /// <param name="o">ChartPanel object to be tested</param>
        /// <returns>true if the object passes the test, false - otherwise</returns>
        /// <remarks>There is still no true bounds testing for x axis!</remarks>
        public bool TestBounds(IChartPanelObject o) {
            RectangleF r = o.GetRectangle(this);
            // The bottom edge at AbsoluteTop+AbsoluteHeight is inclusive, so touching either edge
            // counts as inside.
            return r.Bottom >= AbsoluteTop && r.Top <= AbsoluteTop + AbsoluteHeight;
        }

        #endregion

        /// <summary>
        /// Custom painting event for objects on this panel.
        /// </summary>
        /// <param name="e">Custom painting mechanizm</param>
        public virtual void PaintObjects(PaintEventArgs e) {
            junctionPlaces.Clear();

            ProjectionY projection = Projection;
            // Sort order is as follows. ANSI places come first and unbound places come last. Bound
            // places at or above projection.Min are sorted ascending by price. Places below
            // projection.Min follow them, sorted descending, so the nearest one comes first.
            junctionPlaces.Sort((o1, o2) => {
                if(o1.IsANSI())
                    return o2.IsANSI() ? 0 : -1;
                if(o2.IsANSI())
                    return 1;
                if(!o1.IsBound())
                    return o2.IsBound() ? 1 : 0;
                if(!o2.IsBound())
                    return -1;
                if(o1.Price >= projection.Min) {
                    if(o2.Price >= projection.Min)
                        return o1.Price.CompareTo(o2.Price);
                    return -1;
                } else {
                    if(o2.Price >= projection.Min)
                        return 1;
                    return o2.Price.CompareTo(o1.Price);
                }
            });
            foreach(ChartJunctionPlace c in junctionPlaces)
                if(c.CollisionExist) {
                    // Groups whose price is off-screen sit one pixel higher. OffsetY grows by 2
                    // pixels for each member of the group.
                    float pelOutside = IsPriceVisible(c.Price) ? 0 : 1;
                    c.OffsetY = c.Count() * 2F - pelOutside;
                    double row = ScaleMode == PanelScaleMode.Linear ? RowPelLinear(c.Price, false) : RowPelLogarithmic(c.Price, false);
                    Rectangle q = new RectangleF(0, (float)row, GetAxisRect().Width, 0).RectangleFFromX(c.Count(), 2F, 10F - pelOutside).ToRectangle();
                    foreach(IChartJunctionObject io in c) {
                        ChartJunctionObjectData z = io.FetchJunctionObjectData(e);
                        RectangleF r = z.GetRectangleF();
                        Rectangle rP = new Rectangle(q.Left + (int)r.Left, q.Top + (int)r.Top, (int)r.Width, (int)r.Height);
                        // c.Y is overwritten for every member, so after the loop it holds the
                        // position of the last member drawn.
                        c.Y = rP.Top - c.OffsetY;
                        z.SetY(c.Y);
                        z.PaintObject(e, Projection, rP);
                    }
                } else {
                    // Groups without a collision are painted with an empty rectangle and keep
                    // their own positioning.
                    foreach(IChartJunctionObject ijo in c) {
                        ChartJunctionObjectData jo = ijo.FetchJunctionObjectData(e);
                        jo.PaintObject(e, Projection, new Rectangle(0, 0, 0, 0));
                    }
                }
        }

        /// <summary>
        /// Measures the right axis.
        /// </summary>
        /// <param name="g">The g.</param>
        /// <returns></returns>
        public virtual SizeF MeasureRightAxis(Graphics g) {
            return new SizeF(82f, 0f);
        }

        /// <summary>
        /// Gets the full chart rectangle.
        /// </summary>
        /// <returns></returns>
        public Rectangle GetFullRectangle() {
            return new Rectangle(0, AbsoluteTop, master.AbsoluteLeft + master.AbsoluteWidth - AbsoluteTop, AbsoluteHeight);
        }

        /// <summary>
        /// Gets chart rectangle. Based on it you can discover legal chart rect.
        /// </summary>
        /// <returns>Chart rectangle</returns>
        public Rectangle GetLegalRectangle() {
            return new Rectangle(0, AbsoluteTop, master.AbsoluteLeft, AbsoluteHeight);
        }

        /// <summary>
        /// Gets the horizontal axis rectangle.
        /// </summary>
        /// <returns>Chart axes rectangle</returns>
        public Rectangle GetAxisRect() {
            return new Rectangle(master.AbsoluteLeft, AbsoluteTop, master.AbsoluteWidth, AbsoluteHeight);
        }

        /// <summary>
        /// Paints the prices.
        /// </summary>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        public virtual void PaintPrices(PaintEventArgs e) {
            Graphics rd = e.Graphics;
            double height = rd.VisibleClipBounds.Height;
            // This is the fraction of the clip height taken by the axis area, scaled to 90%. It is
            // used to skip levels that would fall too low.
            double LsI = GetAxisRect().Height * 0.9 / height;
            const double hsl = 0.02;

            // This recomputes PriceStep before it is read in the GetPriceLevels call below.
            ComputePriceStep();

            TagChartPriceMarkerFormatter q = GetTag<TagChartPriceMarkerFormatter>() ?? TagChartPriceMarkerFormatter.Default;
            // Labels are anchored at the chart's left edge unless a RightAxis tag supplies another
            // x position.
            int width = RightAxis == null ? master.AbsoluteLeft : RightAxis.Get("RightAxisTaggable", master.AbsoluteLeft);
            foreach(double r in GetPriceLevels(height, hsl, PriceStep, LsI)) {
                string j = FormatPriceLabel(r, q, height, hsl, LsI);
                float a = TextRenderer.MeasureText(j, Fonts.ChartLabelsFont).Width + 2;
                // With LeftY the label starts 3 px right of the anchor. Otherwise it ends 3 px
                // left of it, so it is right-aligned against the axis.
                float c = width + (LeftY || master.AlignOrderBarsToLeft ? 3 : -a - 3);
                double row = AbsoluteTop + (ScaleMode == PanelScaleMode.Linear ? RowPelLinear(r, false) : RowPelLogarithmic(r, false));
                // The 13 px white box is centred on the row, so the label covers the grid line
                // behind it.
                e.Graphics.FillRectangle(Brushes.White, c, (float)(row - 6), a + 4, 13);
                e.Graphics.DrawString(j, Fonts.ChartLabelsFont, Brushes.Black, c + 2, (float)(row - 8));
            }

            if(VLabelType != VerticalLabelType.Price) {
                // RawPercentage and PercentagePrice show a "%" caption. The other non-price modes
                // show the currency label instead.
                string j = VLabelType == VerticalLabelType.RawPercentage || VLabelType == VerticalLabelType.PercentagePrice ? "%" :
                    q.CurrencyLabel;

                SizeF sPK = rd.MeasureString(j, Fonts.ChartLabelsFont);
                e.Graphics.FillRectangle(Brushes.White, (float)(width - sPK.Width) / 2f - 1f, 2, (float)sPK.Width + 2f, (float)sPK.Height);
                e.Graphics.DrawString(j, Fonts.ChartLabelsFont, Brushes.Black, (float)(width - sPK.Width) / 2f, 3);

                if(master.CurrentScaledDecimal!=null)
                {
                    string x = master.CurrentScaledDecimal;
                    SizeF ist = rd.MeasureString(x, Fonts.ChartLabelsFont);
                    e.Graphics.DrawString(x, Fonts.ChartLabelsFont, Brushes.Black, (float)(width - ist.Width) / 2f, 3 + sPK.Height);
                }
            }
        }
 

        String FormatPriceLabel(double a, TagChartPriceMarkerFormatter b, double c, double e, double f) {
            return b.MessageFormatter(FormatPrice(b, a, e, f));
        }
        String FormatByTickSize(double value, double tickSize) {
            // The decimal count is the length of the tick's string form minus "0.". A tick of
            // 0.0001 gives "F4". A tick of 1 gives length 1, which is clamped to "F0".
            var format = value.ToString("F" + Math.Max(0, tickSize.ToString().Length - 2));
            return format;
        }

        double priceScale = 1;
        internal readonly ChartPanelDockHelper DockHelper;

        void ComputePriceBounds(double a, out double b, out double c, out double e, out double f) {
            b = c = 0;
            // A zero exponent yields a bound of 1. This avoids scaling by 10^0.
            e = a == 0 ? 1 : Projection.GetMax() * ScaleFactor((int)Math.Pow(10, a), priceScale) / PriceStep;
            f = ScaleMode == PanelScaleMode.Linear ? RowPelLinear(Projection.FF[0], false) : RowPelLogarithmic(Projection.FF[0], false);
        }

        double PriceToPixels(double a) {
            return (PixelsPerPrice())*a;
        }

        double ComputePriceStep() {
            // PriceScaleTickSize takes precedence, and TickSize is used only when it is zero.
            double a = (PriceScaleTickSize == 0 ? TickSize : PriceScaleTickSize) * ScaleFactor(1, priceScale);
            if(ScaleMode == PanelScaleMode.Linear) {
                double d = PriceStep = a * Projection.Height / (Projection.Max - Projection.Min);
                // The step keeps doubling until one step spans at least 5 pixels and at least
                // AbsoluteHeight/6 (integer division). The d > 0 guard stops the loop for a zero
                // or negative step. Example: d=3 with AbsoluteHeight 60 gives a threshold of 10. d
                // goes 3→6→12, so the step is multiplied by 4.
                while(d > 0 && (d < 5 || d < AbsoluteHeight / 6)) {
                    d *= 2;
                    a *= 2;
                }
                PriceStep = a;
            } else {
                PriceStep = a;
            }
            
            switch(VLabelType) {
            case VerticalLabelType.Price:
                break;
            case VerticalLabelType.RawPercentage:
            case VerticalLabelType.Percentage:
            case VerticalLabelType.PricePercentage:
            case VerticalLabelType.PercentagePrice: {
                    // In every percentage mode the step is rescaled by Max/Min of the projection.
                    // Projection.Min must be non-zero.
                    PriceStep = PriceStep / Projection.Min * Projection.Max;
                }
                break;
            default:
                // Any VerticalLabelType added later must be handled here, or painting throws.
                throw new ArgumentException("Not supported label type: " + VLabelType);
            }
            return PriceStep;
        }
        IEnumerable<double> GetPriceLevels(double height, double hsl, double priceStep, double LsI) {
            double prct, prcb;
            double prcInc = ComputePriceStep();
            // The bounds are computed twice with different line densities, about one label per 20
            // px and one per 15 px. The first pass limits the lower run of levels and the second
            // pass limits the upper run.
            ComputePriceBounds((int)(height / 20) - 1, out _, out _, out prcb, out prct);
            ComputePriceBounds((int)(height / 15) - 1, out _, out _, out double Km, out double Jj);
            // Levels start at the multiple of the step at or below Min. Example: Min=101.3 and
            // step 0.5 give 101.0.
            double prcm = Math.Floor(Min / prcInc) * prcInc;
            for(; prcm <= Math.Min(prcb, Max); prcm += prcInc) {
                double prce = PriceToPixels(prcm);
                // In the first run, levels too low in pixels are skipped, and only levels above
                // the hsl fraction are emitted.
                if(prce < LsI * (Jj))
                    continue;
                if(prce > hsl * (Jj))
                    yield return prcm;
            }
            // The second run continues from where the first run stopped. It does not restart, so
            // no level is emitted twice. It runs up to Max: prct is a pixel row, not a price.
            for(; prcm <= Max; prcm += prcInc) {
                double prce = PriceToPixels(prcm);
                if(prce < LsI * (Km))
                    continue;
                yield return prcm;
            }
          }
        static string FormatPrice(TagChartPriceMarkerFormatter formatter, double price, double pHeight, double pStep) {
            switch(formatter.CurrencyUI) {
            case TagChartPriceMarkerFormatter.CurrencyUIYLabels.Sub:
                // Sub mode keeps only the fractional part, so 1.2345 is shown as 0.2345.
                price = price - Math.Floor(price);
                break;
            case TagChartPriceMarkerFormatter.CurrencyUIYLabels.Scale:
                switch(formatter.AutoPrecision) {
                    case TagChartPriceMarkerFormatter.Precision.Normal:
                    case TagChartPriceMarkerFormatter.Precision.PerCent:
                        // A step above 1000 rounds to whole units. A step of exactly 1000 reaches
                        // the else branch instead.
                        if(price >= 1 && pStep > 1000) {
                            price = Math.Round(price, 0);
                        } else if(price >= 1 && pStep >= 1000) {
                            // With a step of 1000, (int)Log10 is 3, so f = 10^(3-2) = 10 and the
                            // price is floored to tens.
                            double f = Math.Pow(10, (int)Math.Log10(pStep) - 2);
                            price = Math.Floor(price / f) * f;
                        }
                        break;
                    case TagChartPriceMarkerFormatter.Precision.ByPanel:
                        if(price >= 1 && pStep > 1000) {
                            // The number of decimals follows the panel height. A height of 500
                            // gives (int)Log10(500)-1 = 1 decimal.
                            price = Math.Round(price, (int)Math.Log10(pHeight)-1);
                        } else if(price >= 1 && pStep >= 1000) {
                            double f = Math.Pow(10, (int)Math.Log10(pStep) - 2);
                            price = Math.Floor(price / f) * f;
                        }
                        break;
                    case TagChartPriceMarkerFormatter.Precision.Scaled:
                        if(price >= 1 && pStep >= 1000) {
                            // Example: a step of 25000 gives (int)Log10 = 4, so f = 100 and 123456
                            // becomes 123400.
                            double f = Math.Pow(10, (int)Math.Log10(pStep) - 2);
                            price = Math.Floor(price / f) * f;
                        }
                        break;
                    default:
                        throw new ArgumentException("Not supported formatter " + formatter.AutoPrecision);
                }
                break;
            default:
                throw new ArgumentException(formatter.CurrencyUI + " not supported");
            }
            // Every "x" in the format is replaced, not only the first one.
            return formatter.Format.Replace("x", price.ToString());
        }
        internal static bool MouseTest(object o, int x, int y, MouseOperation mop) {
            IChartPanelObject cpo = o as IChartPanelObject;
            // Slave mirrors never take mouse hits, so only the primary copy of an object reacts.
            return cpo != null && !cpo.IsSlaveMirror() && cpo.MouseTest(null, null, x, y, mop);
        }

        public bool IsDrawingMode = false;

        internal ChartQuickTrader QuickTrader;

        static bool IsJunctionObjectOf(IChartPanelObject a, ChartPanel b) { return a is ChartJunctionObject && ((ChartJunctionObject)a).Panel == b; }

        /// <summary>
        /// Invalidate this panel.
        /// </summary>
        public void Invalidate() {
            master.Invalidate();
        }
        public bool IsInvertedModeSupported() {
            return ScaleMode == PanelScaleMode.Linear;
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose() {
            
        }

        #endregion

        public double TopMargin = 10;

        public double TopBottomMarginPercent = 0.0;

        readonly double[,] panelPercentBounds = new double[,] { { 0d, 0.45d }, { 0d, 0.5d }, { 0.45d, 0.925d }, { 0d, 0.5d }, { 0d, 0.4d, } };
    }

    internal class ChartPanelDockHelper {
        readonly Dictionary<DockPosition, ChartDockObject> lastObjects = new Dictionary<DockPosition, ChartDockObject>();
        readonly ChartPanel panel;
        public int LeftShift, RightShift;

        public ChartPanelDockHelper(ChartPanel panel) {
            this.panel = panel;
        }

        public void Clean() {
            lastObjects.Clear();
        }
        public void PrepareObject2Draw(IChartPanelObject panelObject) {
            panelObject.PrepareObject2Draw(panel);
            // Objects without a dock position are only prepared and are never moved.
            if(panelObject.DockPosition() == DockPosition.None) return;
            if(!(panelObject is ChartDockObject)) return;
            ChartDockObject dockObject = ((ChartDockObject)panelObject);
            // Every docked ChartDockObject must also be a KChartPanelDockPosition. The cast runs
            // before the switch for every dock position, not only for Custom.
            KChartPanelDockPosition customPosition = (KChartPanelDockPosition)panelObject;
            switch(panelObject.DockPosition()) {
                case DockPosition.TopLeft:
                    dockObject.Offset(GetLeftOffset(), 0);
                    break;
                case DockPosition.TopCenter:
                    // Centre positions use integer division, so an odd leftover width loses its
                    // half pixel.
                    dockObject.Offset((panel.master.AbsoluteWidth - dockObject.Width) / 2, 0);
                    break;
                case DockPosition.TopRight:
                    dockObject.Offset(panel.master.AbsoluteWidth - dockObject.Width, 0);
                    break;
                case DockPosition.BottomLeft:
                    // Bottom positions place the object's lower edge on the panel's last row.
                    dockObject.Offset(GetLeftOffset(), panel.AbsoluteHeight - dockObject.Height);
                    break;
                case DockPosition.BottomCenter:
                    dockObject.Offset((panel.master.AbsoluteWidth - dockObject.Width) / 2, panel.AbsoluteHeight - dockObject.Height);
                    break;
                case DockPosition.BottomRight:
                    dockObject.Offset(panel.master.AbsoluteWidth - dockObject.Width, panel.AbsoluteHeight - dockObject.Height);
                    break;
                case DockPosition.Custom:
                    dockObject.Offset(customPosition.DistanceX, customPosition.DistanceY);
                    break;
                default:
                    break;
            }
        }
        public Point GetNextPoint(DockPosition dockPosition) {
            ChartDockObject current;
            // An unknown position falls back to null. This makes the next call register a new
            // empty placeholder.
            if (!lastObjects.TryGetValue(dockPosition, out current))
                current = null;
            return GetNextPoint(dockPosition, current);
        }
        public Point GetNextPoint(DockPosition dockPosition, ChartDockObject current) {
            int spacing;
            int offsetY = 0;
            spacing = GetSpacing();
            // The first request for a position stores a fresh ChartDockObject. Later requests
            // start below the stored object plus spacing.
            if (current == null)
                lastObjects[dockPosition] = current = new ChartDockObject();
            else
                offsetY += current.Height + spacing;
            // The heights of all objects docked at this position are added, measured from their
            // labels in the chart font. The result is the y-offset for the next object.
            foreach (IChartPanelObject o in panel.Objects) {
                if (o.DockPosition() == dockPosition) {
                    offsetY += TextRenderer.MeasureText(o.Label(), Fonts.ChartFont).Height;
                }
            }
            return new Point(0, offsetY);
        }
        int GetLeftOffset() {
            return 0;
        }
        int GetSpacing() {
            return 0;
        }
    }
}
