/*
 * A Windows Forms control that draws a market chart as a list of panels sharing one x-axis
 * projection. Painting goes through a cached bitmap, which is rebuilt only when the projections,
 * the size, the crosshair flags or the session-break setting change, or when a forced invalidation
 * is pending. Draw2Image renders the same content into a new off-screen bitmap. Mouse input is
 * recorded here and then handed to a separate mouse-action handler. The wheel and the XAxis
 * methods change the number of visible columns in ChartProperties. On resize, the column count is
 * rescaled to the new plot width, the view size and x range are recomputed, and the panels are
 * autoscaled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Timer = System.Windows.Forms.Timer;
using System.Linq;

namespace DRASALIA
{
    public partial class MarketChart : System.Windows.Forms.Control
    {
        /// <summary>
        /// Signature for the panel-scoped view events; the argument carries the panel whose view
        /// changed.
        /// </summary>
        public delegate void PanelViewChangeDelegate(PanelViewChangeEventArgs e);

        public event PanelViewChangeDelegate PanelViewChange;
        public event EventHandler MasterViewChange;
        public event EventHandler HorizontalMove;
        public event EventHandler HorizontalZoom;
        public event PanelViewChangeDelegate VerticalMove;
        public event PanelViewChangeDelegate VerticalZoom;

        /// <summary>
        /// SetChartCandleWidthPercent maps a percent to this ratio as (100 - p) / 100 / 2. For
        /// example, 20% gives 0.4, which equals this default; 0% gives 0.5 and 100% gives 0.
        /// </summary>
        public const double CandleHalfWidthRatioDefaultValue = 0.4;

        internal static readonly string[] Months;

        /// <summary>
        /// Filled once per type from the culture of the thread that first touches the class, so
        /// later culture changes do not alter the names.
        /// </summary>
        static MarketChart()
        {
            Months = new string[12];
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            for (int i = 0; i < 12; i++)
            {
                // GetAbbreviatedMonthName is 1-based, so slot 0 holds the first month.
                Months[i] = culture.DateTimeFormat.GetAbbreviatedMonthName(i + 1);
            }
        }

        public class PanelViewChangeEventArgs : EventArgs
        {
            public ChartPanel Panel;

            public PanelViewChangeEventArgs(ChartPanel panel)
            {
                this.Panel = panel;
            }
        }
        
        public const int MinZoomXChange = 30;
		public const int MinZoomYChange = 30;
		public const int MinVisibleBarsCount = 3;
		public const int DefaultMaxVisibleBarsCount = 100000;

		public List<Action> PendingActionsOnMouseEnter { get; set; }
	   
		/// <summary>
		/// The last rendered frame. OnPaint copies it to the screen, and OnResize,
		/// ResetCachedBitmap and Dispose drop it.
		/// </summary>
		private CachedBitmap _cachedBitmap = null;
		/// <summary>
		/// Raised by Mark2Invalidate(true) and cleared by PopulateCachedBitmap when it rebuilds, so
		/// the next paint redraws even if no projection changed.
		/// </summary>
		private bool _forceInvalidate = false;

		public bool IsEmptyChart;

		/// <summary>
		/// Both this and IsToolBarOnChart derive from IsInPublicMode; the IsToolBarOnChart setter
		/// discards the value.
		/// </summary>
		public bool AlignOrderBarsToLeft => !IsInPublicMode;

        public bool IsToolBarOnChart
        {
            get { return !IsInPublicMode; }
            set { }
        }

        private bool _ignoreScrollOneTimeForZoom;
		public double CandleHalfWidthRatio;

		public readonly Taggable Defaults;

        #region Mouse Zooming

        public Point StartZoomPosition { get; set; }
		public Point EndZoomPosition { get; set; }

		#endregion

		private readonly AlroniaToolTip _toolTip;
		private string _toolTipText = string.Empty;

        #region Mouse wheel

        public event CancelEventHandler QueryContinueMouseWheel;

        /// <summary>
        /// Disposed together with the control in Dispose.
        /// </summary>
        private readonly Timer _mouseWheelTimer = new Timer();

        /// <summary>
        /// When set, OnMouseWheel returns right after the base handler, before any zoom.
        /// </summary>
        internal bool ShouldIgnoreMouseWheel = false;

        #endregion

		private bool _mouseDownOnObjectFlag;
		private bool _shouldRecalculateMCInvalidate;
		public bool ShouldRecalculateRightSpace;
		public bool MoveChartOnClick;

		private int ResizePanelNumber = 0;
		private bool ResizeLowerPanel = false;

		public DateTime calculatedStartDate;
		public DateTime calculatedEndDate;

		// Child elements
		public DataChart MasterDataChart;
		
		public ChartObjects<IChartTopObject> Objects;

		public ProjectionX Projection; // x-value projection
	    
		private IMarketChartInstrumentPropertiesProvider _chartProperties;
		private bool _chartDefaultsHaveBeenSet = false;

        // Borders

		public int LeftMargin;
        public int RightMargin;
		private int _sleepTime;
		public int TopMargin;
		private int _initializeChartLockCount;
		public int TopAutoScaleMargin;
		
		/// <summary>
		/// The view height includes all only paintable parts
		/// </summary>
		public int ViewHeight;
		public int DefaultRightMargin;
		/// <summary>
		/// The press time and coordinates are written in OnMouseDown; on each press the "last" Y is
		/// set to the same value as the current Y.
		/// </summary>
		private DateTime _lastDownTime = new DateTime();
		private DateTime _downTime = new DateTime();
		private double _downY;
		private double _lastDownY;
		private int _lastDownX;
		private int _downX;
		/// <summary>
		/// Emptied on every SetToolTip call that passes the mode checks.
		/// </summary>
		private readonly StringBuilder _stringBuilder = new StringBuilder();

		/// <summary>
		/// Index 0 is the main panel (MainPanel). Its MinBar and MaxBar drive the special-price
		/// loop in DrawMarketChart, and OnResize skips it when setting margins.
		/// </summary>
		public List<ChartPanel> Panels;

		/// <summary>
		/// SelectChartObject sets SelectedObject and MouseHoverObject to the same object.
		/// OnMouseDown reads the hover object's owner to decide whether the press reaches the
		/// chart.
		/// </summary>
		public IChartPanelObject MouseCaptureObject;
		public IChartPanelObject MouseHoverObject;
		public IChartPanelObject SelectedObject;

		public ChartPanel MouseCapturePanel;
		public ChartPanel MouseHoverPanel;
		public ChartPanel SelectedPanel;

		/// <summary>
		/// While this is non-null, SetToolTip stores nothing. SetModal replaces it and clears
		/// IsModal on the previous control.
		/// </summary>
		public IChartHelperControl modalControl; // control that is currently displayed in modal state

		public Func<DateTime> TimescaleLastTimestampProvider;
		public Func<int, string> QuantityFormatProvider;
		public Func<bool> UseDigitGrouping;

		private System.ComponentModel.IContainer components = null;

		#region IsInPublicMode

		public bool IsInPublicMode { get; set; } = false;
		#endregion

		#region Chart Events

		public delegate void ChartSelectionChangedDelegate(IChartPanelObject selectedObject);
		public event ChartSelectionChangedDelegate ChartSelectionChanged;

		#endregion

		#region Projection X

		private int _getBarAt = 0;

		// Containers for static properties of determining projection parameters
		public int LeftSpace = 0;
		public int LeftSpacePercent;
		public int RightSpacePercent;
		public int MaxVisibleBarsCount;
		private int _rightSpace = 0;

		/// <summary>
		/// showCols is the fallback the wheel multiplies when there are no ChartProperties.
		/// OnResize sets colWidth to the plot width divided by the visible column count, and
		/// DrawMarketChart uses it to step session markers to the right.
		/// </summary>
		public DateTime firstDate = DateTime.MinValue;
		public DateTime lastDate = DateTime.MinValue;

		public double showCols;
		public double colWidth;
		public double shiftCols;

		#endregion

		public bool _crossHairMouse;
        public bool GlobalCrossHairMouse;
		public bool GlobalCrossHairScroll;
		public bool CrossHairH;
        public bool CrossHairV;
        public bool ShowMagnifier;
		public bool ShowCrossHairLines;
		public bool SelectionMode;
		public bool MultiSelectionMode;
		public bool IsCandlesOnTop;
		public bool ShowSessionBreak;
        public Func<DateTime,DateTime> GetSessionStart;
        public Func<DateTime,DateTime> GetSessionEnd;
		public DateTime GlobalCrossHairDate;
		public double GlobalCrossHairPrice;
		public bool ShowYGrid;

		private DataChart _dataChartForLine;
		private int toolCol;
		private int toolRow;
		private bool _magnifierInitialized = false;
		/// <summary>
		/// Cursor.Current is written only when the cursor differs. IsChangeCursor records that an
		/// override is in effect until RestoreCursor sets the default cursor again.
		/// </summary>
		public void ChangeCursor(Cursor newCursor)
		{
			this._newCursor = newCursor;

			if (this._newCursor != Cursor.Current)
			{
				Cursor.Current = this._newCursor;

				this.IsChangeCursor = true;
			}
		}

		public void RestoreCursor()
		{
			Cursor.Current = Cursors.Default;
			this._newCursor = Cursors.Default;
			this.IsChangeCursor = false;
		}

		private bool IsChangeCursor = false;
		private Cursor _newCursor;
		
		internal bool IsResizing { get; set; }

        #region Tick Replay

        /// <summary>
        /// Each tick-replay property looks up the base series instrument as a TickReplayInstrument.
        /// For any other instrument, the getters return false, 0 or null and the setters do
        /// nothing.
        /// </summary>
        public bool IsBaseTickBarRelative
        {
            get
            {
                TickReplayInstrument ti = this.ChartProperties.BaseDataSerie.Instrument as TickReplayInstrument;
                return ti != null && ti.InstrumentProperties.UseTimelinePositionsForDateCalculation;
            }
            set
            {
                TickReplayInstrument ti = this.ChartProperties.BaseDataSerie.Instrument as TickReplayInstrument;
                if (ti != null) ti.InstrumentProperties.UseTimelinePositionsForDateCalculation = value;
            }
        }

        public bool IsBaseTickBarReverse
        {
            get
            {
                TickReplayInstrument ti = this.ChartProperties.BaseDataSerie.Instrument as TickReplayInstrument;
                return ti != null && ti.IsReverse;
            }
            set
            {
                TickReplayInstrument ti = this.ChartProperties.BaseDataSerie.Instrument as TickReplayInstrument;
                if (ti != null) ti.IsReverse = value;
            }
        }

        public int BaseTickBarOffset
        {
            get
            {
                TickReplayInstrument ti = this.ChartProperties.BaseDataSerie.Instrument as TickReplayInstrument;
                return ti != null ? ti.InstrumentProperties.TimeLinePositionOffset : 0;
            }
            set
            {
                TickReplayInstrument ti = this.ChartProperties.BaseDataSerie.Instrument as TickReplayInstrument;
                if (ti != null)
                {
                    ti.InstrumentProperties.TimeLinePositionOffset = value;
                }
            }
        }

        public TickBar BaseTickBar
        {
            get
            {
                TickReplayInstrument ti = this.ChartProperties.BaseDataSerie.Instrument as TickReplayInstrument;
                return ti != null ? ti.CurrentTickBar : null;
            }
        }

        #endregion
        
        /// <summary>
        /// The setter subscribes to the new provider so that, whenever its properties are saved,
        /// DrawingObjects is replaced by an array snapshot of Objects.
        /// </summary>
        public IMarketChartInstrumentPropertiesProvider ChartProperties
		{
			get => this._chartProperties;
            set
            {
                this._chartProperties = value;

                _chartProperties.InstrumentPropertiesSaving +=
                    (sender, e) => this.DrawingObjects = this.Objects.ToArray();
            }
        }

		/// <summary>
		/// With no ChartProperties yet, the getter reports true. The setter drops each panel's
		/// Target before invalidating the control and its children.
		/// </summary>
		public bool AntiAliasing
		{
			get
			{
                return this.ChartProperties?.AntiAliasing ?? true;
			}
            set
            {
                this.ChartProperties.AntiAliasing = value;

                foreach (var p in this.Panels)
                    p.Target = null;

                this.Invalidate(true);
            }
        }    

		/// <summary>
		/// The getter reads the projection; the setter stores the value and pushes it into the
		/// projection.
		/// </summary>
		public int RightSpace {
            get{ return this.Projection.RightSpace;}
			set{
				this._rightSpace = value;
				this.Projection.RightSpace = this._rightSpace;
			}
		}
		
		private int _upperLowerMarginPercent;

		public int UpperLowerMarginPercent
		{
            get{ return this.Projection.RightSpacePercent;}
            set{
				this._upperLowerMarginPercent = value;
				this.Projection.RightSpacePercent = this._upperLowerMarginPercent;
			}
		}

        /// <summary>
        /// Raises PanelViewChange only when there are subscribers, wrapping the given panel in the
        /// event args.
        /// </summary>
        public void DoPanelViewChange(ChartPanel pnl)
		{
			if(this.PanelViewChange!=null)
				this.PanelViewChange(new MarketChart.PanelViewChangeEventArgs(pnl));
		}

		/// <summary>
		/// Does nothing until a master data chart exists; otherwise the master chart handles the
		/// change.
		/// </summary>
		public void DoMasterViewChange()
		{
			if(this.MasterDataChart!=null)
				this.MasterDataChart.DoMasterViewChange();
		}

		/// <summary>
		/// Mirrors the flag into ChartProperties and repaints the control and its children so
		/// selection visuals update.
		/// </summary>
		public void SetSelectionMode( bool selectionMode )
		{
			this.SelectionMode = selectionMode;
            this.ChartProperties.SelectionMode = selectionMode;
            this.Invalidate( true );
		}

		public void SetMultiSelectionMode( bool selectionMode )
		{
			this.MultiSelectionMode = selectionMode;
        }
		
		/// <summary>
		/// Shifts the view by a possibly fractional number of columns through
		/// ChartProperties.ShiftCols.
		/// </summary>
		public void XAxisShiftCol(double cols)
		{
			this.ChartProperties.ShiftCols+= cols;
		}

		/// <summary>
		/// Scales the visible column count: a factor below 1 shows fewer columns (zoom in), and a
		/// factor above 1 shows more.
		/// </summary>
		public void XAxisZoom( double factor )
		{
			this.ChartProperties.ShowCols *= factor;
		}

		/// <summary>
		/// Scrolls so start is at the view, then sets ShowCols to the span in milliseconds divided
		/// by BarLengthX. The extra millisecond makes the span reach end itself; with a one-hour
		/// range and 60000 ms per column, this gives about 60.00002 columns.
		/// </summary>
		public void XAxisSetRange( DateTime start, DateTime end )
		{
			this.ChartProperties.ScrollChartToDate(start);
			this.ChartProperties.ShowCols =	end.AddMilliseconds(1).Subtract(start).TotalMilliseconds / this.MasterDataChart.BarLengthX;
		}

		/// <summary>
		/// Non-positive widths are ignored, which also avoids dividing by zero. The count uses
		/// integer division of the whole view width, margins included; for example, 1000 / 7 gives
		/// 142 columns.
		/// </summary>
		public void XAxisSetColumnWidth( int w )
		{
			if(w<=0)
				return;
			
			this.ChartProperties.ShowCols = this.ViewWidth/w;
		}
		
		/// <summary>
		/// Scales the current ShowCols by n / ViewWidth and clamps at MinShowCols. For example,
		/// ShowCols 200, ViewWidth 1000 and n 500 give 100 columns.
		/// </summary>
		public void XAxisSetColumnCount( int n )
		{
			if(n<=0)
				return;
			
            var showColumns = this.ChartProperties.ShowCols / this.ViewWidth * n;

            if (showColumns <= ChartProperties.MinShowCols)
                this.ChartProperties.ShowCols = ChartProperties.MinShowCols;
            else
                this.ChartProperties.ShowCols = showColumns;
		}
		
		#region View size

		private int _viewWidth;

		public int ViewWidth
		{
			get{return this._viewWidth;}
			set{
				this._viewWidth = value;
			}
		}

		public int BottomMargin { get; set; }

		public bool AutoscalePricePanel { get; set; }
		
		public System.Drawing.Color ChartFontColor { get; }
		public System.Drawing.Color GradientBottomColor { get; }
		public System.Drawing.Color GradientTopColor { get; }

		#endregion

        /// <summary>
        /// Throws if Panels is empty, since it indexes the list directly.
        /// </summary>
        public ChartPanel MainPanel => this.Panels[0];

        /// <summary>
        /// Ignored in public mode, while resizing, or while a modal control is shown.
        /// </summary>
        public void SetToolTip(string text)
		{
			if (!IsInPublicMode && !this.IsResizing && this.modalControl == null)
			{
				this._stringBuilder.Length = 0;
				// Only non-empty text that differs from the stored text is kept and triggers a
				// repaint, so an empty string never clears the tip; OnMouseLeave does that.
				if ((string.IsNullOrEmpty(this._toolTipText) || text != this._toolTipText) && !string.IsNullOrEmpty(text))//not empty and is not first time
				{
					this._toolTipText = text;
					this.Invalidate();
				}
			}
		}

        public void SetChartCandleWidthPercent(double percent)
        {
            CandleHalfWidthRatio = (100 - percent) / 100 / 2;
            this.Invalidate(true);
        }

        public void ResetChartCandleDefaultWidth()
        {
            this.CandleHalfWidthRatio = CandleHalfWidthRatioDefaultValue;
            this.Invalidate(true);
        }

        /// <summary>
        /// Restores the default view: it sets a right space of one column, zero shift and start
        /// column, and EndDateInUtc of MaxValue so the view follows the newest data. It takes the
        /// symbol and interval from the default series.
        /// </summary>
        public void ResetView()
        {
            this.RightSpace = 1;
            this.ChartProperties.ShiftCols = 0;
            this.ChartProperties.StartCol = 0;

            this.RightSpace = 1;
            this.ChartProperties.ShiftCols = 0;
            this.ChartProperties.StartCol = 0;

            this.ChartProperties.TicksForVisibleColumns = 200;

            this.ChartProperties.EndDateInUtc = DateTime.MaxValue;

            if (this.ChartProperties is MarketChartInstrumentPropertiesProvider prop)
            {
                prop.CurrentMarketDataType = prop.DefaultDataSerie.MarketDataType;
            }
            
            this.ChartProperties.Symbol = this.ChartProperties.DefaultDataSerie.Instrument.Symbol;
            this.ChartProperties.IntervalType = this.ChartProperties.BaseDataSerie.DefaultTimeFrame.BarIntervalType;
            this.ChartProperties.IntervalWidth = this.ChartProperties.DefaultDataSerie.DefaultTimeFrame.BarInterval;

            // Only the branch matching the provider's concrete type copies its settings (reversal,
            // Kagi or line-break) back from the default series; any other provider keeps its
            // settings.
            var provider = this.ChartProperties.DataSeriesProvider;
            if (provider is ReversalBarsSeriesProvider bsp)
            {
                bsp.ReversalTick = this.ChartProperties.DefaultDataSerie.ReversalTick;
                bsp.ReversalReferencePrice = this.ChartProperties.DefaultDataSerie.ReversalReferencePrice;
                bsp.ReversalAmountInTicks = this.ChartProperties.DefaultDataSerie.ReversalAmountInTicks;

                this.ChartProperties.ReversalTick = this.ChartProperties.DefaultDataSerie.ReversalTick;
            }
            else if (provider is KagiSeriesProvider ksp)
            {
                this.ChartProperties.KagiBarTickStep = this.ChartProperties.DefaultDataSerie.KagiBarTickStep;
                this.ChartProperties.KagiBarReferencePrice =
                    this.ChartProperties.DefaultDataSerie.KagiBarReferencePrice;
                this.ChartProperties.KagiBarReversalAmountType =
                    this.ChartProperties.DefaultDataSerie.KagiBarReversalAmountType;
                this.ChartProperties.KagiBarReversalAmount =
                    this.ChartProperties.DefaultDataSerie.KagiBarReversalAmount;
            }
            else if (provider is LineBreakSeriesProvider lbsp)
            {
                this.ChartProperties.LineBreakRange = this.ChartProperties.DefaultDataSerie.LineBreakRange;
            }

            // Fires the settings event once, after all values are set. For the concrete provider
            // type, it then checks whether the data service needs reloading.
            this.ChartProperties.FireChartSettingsChangedByUserEvent();
            if (this.ChartProperties is MarketChartInstrumentPropertiesProvider prop1)
            {
                prop1.CheckIfServiceReload();
            }
        }

        public virtual void FillDates(PaintEventArgs e)
        {
            this.DrawDates(e.Graphics, this.ChartFont);
        }

        /// <summary>
        /// Treats the MinValue and MaxValue sentinels, and anything outside them, as not a real
        /// date.
        /// </summary>
        public bool IsNormalDate(DateTime dt)
        {
            return dt > DateTime.MinValue && dt < DateTime.MaxValue;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            this.MouseAction(MouseOperation.DoubleClick, e);
            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// The wheel zooms the time axis: each notch forward shows a fifth fewer columns, each
        /// notch back a quarter more.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // The base handler runs first, so its subscribers see every wheel event, including
            // ignored or cancelled ones.
            base.OnMouseWheel(e);
            if (this.ShouldIgnoreMouseWheel || e.Delta == 0)
                return;
            // Any QueryContinueMouseWheel subscriber can veto the zoom by setting Cancel.
            var args = new CancelEventArgs();
            this.QueryContinueMouseWheel?.Invoke(this, args);
            if (args.Cancel)
                return;
            // The size of Delta is not used, so one event zooms one step however many notches it
            // carries. The factors 0.8 and 1.25 are reciprocals, so in then out returns to the
            // same count, for example 100, then 80, then 100 columns.
            double factor = e.Delta > 0 ? 0.8 : 1.25;
            if (this.ChartProperties != null)
                this.XAxisZoom(factor);
            else
                this.showCols *= factor;
            this.HorizontalZoom?.Invoke(this, EventArgs.Empty);
            // Forced, so the cached bitmap is rebuilt even if the projection comparison sees no
            // change.
            this.Mark2Invalidate(true);
        }

		/// <summary>
		/// Calling this again with the same control does nothing. Passing null clears the modal
		/// state and clears the flag on the old control.
		/// </summary>
		public void SetModal(IChartHelperControl ctl)
		{
			if (this.modalControl != ctl)
			{
				if (this.modalControl != null)
					this.modalControl.IsModal = false;

				this.modalControl = ctl;
				this.Invalidate(true);
			}
		}

		#region Chart Selection
		/// <summary>
		/// The update runs through EnsureSessionOpenDispatcher. The selected object also becomes
		/// the hover object, and the event fires after both the object and the panel are set.
		/// </summary>
		public void SelectChartObject( IChartPanelObject obj, ChartPanel pnl )
		{
			StartupExtensions.EnsureSessionOpenDispatcher(()=>
			{
				this.SelectedObject = this.MouseHoverObject = obj;
				this.SelectedPanel = pnl;

				this.OnChartSelectionChanged();
			}
			);
		}

		private void OnChartSelectionChanged()
		{
			if ( this.ChartSelectionChanged != null )
				this.ChartSelectionChanged( this.SelectedObject );
		}
		#endregion

		#region MouseAction
		
		/// <summary>
		/// Forwards to the mouse-action handler inside SafeInvoke and reports true whatever the
		/// handler does.
		/// </summary>
		public bool MouseAction( MouseOperation mop, MouseEventArgs e )
		{		
			StartupExtensions.SafeInvoke(()=>
			{
				this._mouseAction.MouseAction( mop, e );
			});
			
			return true;
		}
		#endregion
		#region Error Handling

		public event EventHandler<ExceptionEventArgs> Error;

		/// <summary>
		/// Raised only when there are subscribers; OnResize reports its exceptions here.
		/// </summary>
		private void OnError( Exception ex )
		{
			if ( this.Error != null )
				this.Error( this, new ExceptionEventArgs( ex ) );
		}

		#endregion

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
		}
	
		protected override void OnMouseLeave(EventArgs e)
		{
			// Clearing the stored text makes the next SetToolTip with the same text count as new,
			// so the tip shows again when the mouse comes back.
			this._toolTipText = string.Empty;
			this._toolTip.Hide(this);
			base.OnMouseLeave(e);
				
			if( this.InvokeRequired )
			{
				this.Invalidate();
			}
			else
				this.Invalidate();
		}

		/// <summary>
		/// The handler runs inside SafeInvoke before the base MouseUp subscribers are notified.
		/// </summary>
		protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			StartupExtensions.SafeInvoke(()=>
			{
				this._mouseAction.MouseButtonUp( e );
			});
			base.OnMouseUp(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
		}

		protected override void OnMouseDown( System.Windows.Forms.MouseEventArgs e )
		{
			// While the toolbar is on the chart, a press over an object owned by something other
			// than a chart panel or an indicator box is left entirely to that object. No base
			// handler runs and focus does not move.
			if(this.MouseHoverObject != null && !(this.MouseHoverObject.Owner() is ChartPanel) && IsToolBarOnChart
				&& !(this.MouseHoverObject.Owner() is IndicatorBox))
			{
				return;
			}
			
			this._lastDownY = e.Y;
			this._downY = e.Y;
			this._downX = e.X;
            this._downTime = DateTime.Now;
            // DownCol is the bar under the press point and is recorded before base handlers run;
            // a chart whose bars haven't come yet has no master data chart, and no bar under it.
            this.Projection.DownCol = this.MasterDataChart == null ? 0 : this.MasterDataChart.BarAtClientCoord((int)this._downX);
            // Right presses map to RightDown; every other button, including the middle one, maps
            // to LeftDown.
            this.MouseAction(e.Button == MouseButtons.Right ? MouseOperation.RightDown : MouseOperation.LeftDown, e);

			base.OnMouseDown( e );
			// Focus is taken after the base handlers so that keyboard input reaches the chart
			// after a click.
			this.Focus();
		}

		#region Context Menu
		/// <summary>
		/// The handler runs inside SafeInvoke before the base MouseMove subscribers are notified.
		/// </summary>
		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			StartupExtensions.SafeInvoke(()=>
			{
				this._mouseAction.MouseMove( e );
			});
			base.OnMouseMove( e );
		}

		public event MouseEventHandler ShowDataBox;
		public event EventHandler HideDataBox;
		public event EventHandler ObjectDrawn;
		public event EventHandler ObjectChanged;

		/// <summary>
		/// Both helpers raise their event only when there are subscribers.
		/// </summary>
		internal void OnObjectDrawn() { if (this.ObjectDrawn != null) this.ObjectDrawn(this, EventArgs.Empty); }
		internal void OnObjectChanged() { if (this.ObjectChanged != null) this.ObjectChanged(this, EventArgs.Empty); }

		/// <summary>
		/// Maps the first and last pixel columns of a rectangle to bar indices. For X = 10 and
		/// Width = 5, these are pixels 10 and 14, because the last pixel is X + Width - 1.
		/// </summary>
		public void GetRecByClip(System.Drawing.Rectangle r, out double from, out double to)
		{
			from = this.MasterDataChart.BarAtClientCoord(r.X);
			to = this.MasterDataChart.BarAtClientCoord((r.X + r.Width-1));
		}

		/// <summary>
		/// The float version rounds each edge to the nearest pixel, and its right edge is X +
		/// Width, one past the integer version's last pixel.
		/// </summary>
		public void GetRecByClip(System.Drawing.RectangleF r, out double from, out double to)
		{
			from = this.MasterDataChart.BarAtClientCoord((int)(r.X + 0.5));
			to = this.MasterDataChart.BarAtClientCoord((int)(r.X + r.Width + 0.5));
		}
		
		/// <summary>
		/// Sets the end date to MaxValue before scrolling, so the scroll targets the open end of
		/// the data, then repaints with children.
		/// </summary>
		public void ShowLastTick()
		{
			this.ChartProperties.EndDateInUtc = DateTime.MaxValue;
            MasterDataChart.ScrollChartToDate(ChartProperties.EndDateInUtc);
            Invalidate(true);
		}

		/// <summary>
		/// Falls back to the current local time when there are no series or the first series has no
		/// last value; otherwise it converts the last timestamp to local time.
		/// </summary>
		private DateTime GetLastTickDate()
		{
			if (MasterDataChart.Series.Count < 1) return DateTime.Now;

		    var valueItem = MasterDataChart.Series[0].GetLastValue();

            return valueItem?.Timestamp.ToLocalTime() ?? DateTime.Now;
		}
		#endregion

		#region Draw
		/// <summary>
		/// Fills only the clip rectangle of the paint event with BackColor.
		/// </summary>
		protected virtual void FillBackground(PaintEventArgs e)
		{
		    e.Graphics.FillRectangle(new SolidBrush(BackColor), e.ClipRectangle);
		}
		
		/// <summary>
		/// Nothing is drawn with no panels or a zero-sized client area. Otherwise the cache is
		/// brought up to date first, then copied to the screen.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			StartupExtensions.SafeInvoke(()=>
			{
				base.OnPaint(e);
				if (this.Panels.Count == 0 || this.ClientSize.Width <= 0 || this.ClientSize.Height <= 0)
					return;
				this.PopulateCachedBitmap(this.ClientSize, e);
				this.DrawCachedBitmap(this._cachedBitmap, e);
			});
		}

		/// <summary>
		///  just draw snap shot into device context
		/// </summary>
		public System.Drawing.Bitmap Draw2Image(bool shouldPrintWhiteChartBackground)
		{
		    var bmp = Draw2Image(ViewWidth, ViewHeight, shouldPrintWhiteChartBackground);
		    
			return bmp;
		}

		/// <summary>
		/// Renders into a new 96-DPI ARGB bitmap that the caller owns. The static
		/// ShouldExcludeNanPricePanel is raised only for this render and restored in the finally
		/// block.
		/// </summary>
		private Bitmap Draw2Image( int width, int height, bool shouldPrintWhiteChartBackground )
		{
			Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			bitmap.SetResolution(96, 96);
			Graphics g = Graphics.FromImage( bitmap );

			var old = ChartPanel.ShouldExcludeNanPricePanel;
			
			try
			{
				if (shouldPrintWhiteChartBackground)
					g.FillRectangle(new SolidBrush(Color.White), 0, 0, width, height);

                g.SmoothingMode = SmoothingMode.HighQuality;
                ChartPanel.ShouldExcludeNanPricePanel = true;
				
				this.DrawMarketChart( g, width, height);
			}
			catch (Exception exception)
			{
                AppLogger.Instance.SendLog("Error in saving chart", LogLevel.Error, exception);
            }
			finally
			{
				g.Dispose();
				ChartPanel.ShouldExcludeNanPricePanel = old;	
			}

			return bitmap;
		}
		
		/// <summary>
		/// Fills cache bitmap. Saves time, because not everything should be redrawn.
		/// </summary>
		private void PopulateCachedBitmap(Size size, PaintEventArgs e)
		{
			// Created on first use. The check below then compares the cache against the projection
			// copies saved at the last rebuild.
			if (this._cachedBitmap == null)
			{
				this._cachedBitmap = Draw2CachedBitmap(size,e.Graphics);
			}

			if ((this._cachedBitmap.ShouldRedraw(size, this.Projection, this.ProjectionY, this._cachedProjectionX, this._cachedProjectionY)
                || this.CrossHairH != this._cachedBitmap.CrossHairH || this.CrossHairV != this._cachedBitmap.CrossHairV
                || this._cachedShowSessionBreak != this.ShowSessionBreak || this._forceInvalidate))
			{
				this._forceInvalidate = false;
				// Clones are stored so that later changes to the live projections show up as a
				// difference in ShouldRedraw.
				this._cachedProjectionX = this.Projection.Clone();
				this._cachedProjectionY = this.ProjectionY.Clone();
				this._cachedShowSessionBreak = this.ShowSessionBreak;
				// The shared cache is reset before drawing, and ShouldExcludeNanPricePanel is
				// raised only for this draw.
				CachedBitmap.ResetCache();
				var old = ChartPanel.ShouldExcludeNanPricePanel;
				try
				{
					ChartPanel.ShouldExcludeNanPricePanel = true;
					if (this._cachedBitmap != null)
						this._cachedBitmap.Dispose();
					this._cachedBitmap = Draw2CachedBitmap(size,e.Graphics);
				}
				catch (Exception exception)
				{
				    AppLogger.Instance.SendLog("Error in Populating cache Bitmap", LogLevel.Error, exception);
				}
				finally
				{
                    ChartPanel.ShouldExcludeNanPricePanel = old;
				}
			}
		}

        /// <summary>
        /// draw cache bitmap to device context
        /// </summary>
        private void DrawCachedBitmap(CachedBitmap cachedImage, PaintEventArgs e)
		{
		    // The gradient is painted beneath the cached image, and only outside public mode.
		    if (this.IsGradientBackground && !IsInPublicMode)
		    {
		        this.DrawGradientBackground(new GradientCanvasPath(new RectangleF(0, 0, this.ViewWidth, this.ViewHeight), this.GradientTopColor, this.GradientBottomColor), e.Graphics);

		    }
		    cachedImage.Draw(e);
		}


        /// <summary>
        /// main function to draw market chart
        /// </summary>
        private void DrawMarketChart(Graphics g, int width, int height)
		{
			this.UpdateLayout();
			this.DrawScreenBackground(g); // on ChartPanel layer

            var FontSmall = new System.Drawing.Font(Definitions.DefaultFontAmbient, 7);

            this.DrawDates( g, FontSmall ); // on main panel layer

			Brush BrBack = new SolidBrush(this.BackColor);
			g.FillRectangle(BrBack, LeftMargin, TopMargin, ViewWidth - LeftMargin - RightMargin, ViewHeight - TopMargin);

			if (this.ChartProperties.DataSeriesProvider != null)
			{
				this.ChartProperties.DataSeriesProvider.BuildActualDataChart();
			}

			try{
                // Draw Margins + Panels

                if (this.ConfirmedWidth < this.ViewWidth || this.ConfirmedHeight < this.ViewHeight) return;

				for (int i = 0; i < Panels.Count; i++)
				{
				    var panel = this.Panels[i];
                    // Each panel's client rectangle is taken from its pending clip rectangle
                    // before it is scaled and painted.
                    panel.mRectClient = panel.mRectClipTmp;
					
					// Autoscaled panels rescale without grow-only; the others are simply marked
					// valid.
					if (panel.mAutoScale)
						panel.AutoScale(false);
					else
						panel.AutoValid = true;

					if( panel.NeedsInitialization )
						panel.PerformInitialization();

                    if (panel.TopLeftOffset > 0) g.TranslateTransform(panel.TopLeftOffset, panel.TopLeftOffset);

                    EventHandler helper = null;

					helper = (s, e) => this.Invalidate(true);

					panel.PanelRangeChanged -= helper;
					panel.PanelRangeChanged += helper;

				    panel.mPanelBase.Draw(this.Defaults.Background.ForeColor, g);
					panel.DoPaint(g);
                }

                // dt00 and dt01 are the bar indices at the left edge and at the pixel equal to the
                // path length.
                var dt00 = MasterDataChart.BarAtClientCoord(0);
                var dt01 = MasterDataChart.BarAtClientCoord(this.MasterDataChart.Path.Length);
                float x00 = Projection.CoordForValue((float) dt00);
                float x01 = Projection.CoordForValue((float) dt01);

                // Session Break
                if (!this.IsEmptyChart && MasterDataChart != null && this.ChartProperties.DataSeriesProvider is SparkLineChartSeriesProvider == false && this.ChartProperties.DataSeriesProvider is TwoLinesChartSeriesProvider == false)
                {
                    g.SetClipRect(new Rectangle(0, this.TopMargin, this.ViewWidth - this.RightMargin - this.LeftMargin, this.ViewHeight));

                    var dt0 = MasterDataChart.DateTimesPath[0];
                    var dt1 = MasterDataChart.DateTimesPath[MasterDataChart.DateTimesPath.Length - 1];

                    float x0 = Projection.CoordForValue((float) dt00 );
                    float x1 = Projection.CoordForValue((float) dt01 );


                    var pen = new MarketChartPen(MarketChartColor.SessionBreak, 4f);
                    
                    if (this.ChartProperties.ShowSessionBreak)
                    {
                        // Starts at the session close of the left-edge bar, or at that bar's own
                        // date when the close date is MinValue. It draws one line per day until
                        // past the right-edge date; for example, a Monday 17:00 close with a
                        // Thursday right edge gives lines on Monday through Thursday.
                        DateTime sessionClose = MasterDataChart.BarTag(dt00).GetSessionClose(true);
                        if (sessionClose.Date == DateTime.MinValue) sessionClose = MasterDataChart.FindDateByRec(dt00);

                        while (sessionClose <= MasterDataChart.FindDateByRec(dt01))
                        {
                            float x = Projection.CoordForValue((float) Projection.BarForDate(sessionClose));
                            DrawVertLine(g, x, this.ViewHeight, pen, true);
                            sessionClose = sessionClose.AddDays(1);
                        }
                    }

                    return;
                }
				
				// if chart has x axis (the master panel - get the time)
				if (this.Panels[0].MinBar < this.specialPricesContainer.Count && this.Panels[0].MaxBar < this.specialPricesContainer.Count)
					lock (this)
						for (int i = this.Panels[0].MinBar; i < this.Panels[0].MaxBar; i++)
						{
							if (i < 1 || i >= this.specialPricesContainer.Count) continue;
							// A break is drawn where a bar's period does not continue from the
							// previous bar, or where the bar's time equals the session start or
							// end.
							if (!(this.ChartProperties.DataSeriesProvider is TwoLinesChartSeriesProvider) && this.specialPricesContainer[i].Item3.Begin != this.specialPricesContainer[i].Item3.End &&
								(this.specialPricesContainer[i - 1].Item3.End != this.specialPricesContainer[i].Item3.Begin &&
								 this.specialPricesContainer[i].Item3.Begin != this.specialPricesContainer[i - 1].Item4.End &&
								 !IntervalUtil.IsInPeriod(this.specialPricesContainer[i - 1].Item2, AggregationPeriodUsageType.Time,
															 this.specialPricesContainer[i].Item1, AggregationPeriodUsageType.Time,
															 this.specialPricesContainer[i - 1].Item3.BarInterval, this.specialPricesContainer[i - 1].Item3.IntervalType)
                                                             && this.ShowSessionBreak) || (this.ChartProperties.ShowSessionBreak && this.GetSessionStart != null && (this.specialPricesContainer[i].Item1 == this.GetSessionStart(this.specialPricesContainer[i].Item1) || this.specialPricesContainer[i].Item1 == this.GetSessionEnd(this.specialPricesContainer[i].Item1))))
							{
                                var p0 = new Point((int)this.Projection.CoordForValue(i), 1);
								var p1 = new Point((int)this.Projection.CoordForValue(i), (int)(this.ViewHeight - this.BottomMargin));
								g.DrawLine(new Pen(MarketChartColor.SessionBreak, 4), p0, p1);

							}
						}

			    // Future-session markers apply when the right edge is within 20 bars of the end of
			    // the built path and the instrument has a bar newer than the last one built.
			    int lastIndex = this.MasterDataChart.BarAtClientCoord(this.ViewWidth);
			    DateTime maxSeenDateTimeOffset = MasterDataChart.DateTimesPath[MasterDataChart.DateTimesPath.Length - 1];
			    DateTime lastBarDateTimeOffset = Instrument.GetLastBar(this.ChartProperties.BaseDataSerie.Bars).Time;
			    DateTime lastVisibleChartBarTime =
			        MasterDataChart.BarTag(maxSeenDateTimeOffset).GetSessionClose(true);
			    
			    if ((lastIndex + 20 >= MasterDataChart.DateTimesPath.Length)
			        && maxSeenDateTimeOffset < lastBarDateTimeOffset
			        )
			    {
			        DateTime sessionClose = lastVisibleChartBarTime;

			        if (sessionClose.Date == DateTime.MinValue) sessionClose = maxSeenDateTimeOffset.AddDays(1);

			        bool shouldDrawEmptySessions =
			            this.ChartProperties.ShouldShowEmptySessions &&
			            this.ChartProperties.ShowSessionBreak;

			        bool shouldDrawCloseOnFuture =
			            lastIndex >= MasterDataChart.DateTimesPath.Length &&
			            this.ChartProperties.ShowSessionBreak;

			        bool isAnyVisibleMarketDataOnLineChart =
			            maxSeenDateTimeOffset != lastBarDateTimeOffset;

                    // Nothing is drawn when the data is current and neither empty sessions nor
                    // closes beyond the data are shown.
                    if (!isAnyVisibleMarketDataOnLineChart &&
                        !shouldDrawEmptySessions &&
                        !shouldDrawCloseOnFuture) { return; };

			        var pen = new Pen(Color.Red, 2);

			        float x = this.Projection.CoordForValue((float) lastIndex);
                    x -= this.LeftMargin;
			        DrawVertLine(g, x, this.ViewHeight, pen, false);

			        int counter = 0;
			        int maxDaysToScan = 5;

			        // Scans up to five following sessions. Each one is drawn green when available
			        // and red otherwise, and x moves one column to the right per session.
			        while (counter < maxDaysToScan)
			        {
			            counter++;

			            var nextSession =
			                this.ChampionDataSeries.GetNextSessionStartAndEnd(
			                    sessionClose);
			            

			            if (this.ChampionDataSeries.IsNextSessionAvailable(sessionClose) ||
			                counter == 0)
			            {
			                if (!shouldDrawEmptySessions && nextSession.Start.Day % 2 != 0) break;

                            var color = (this.ChampionDataSeries.IsNextSessionAvailable(sessionClose) ? Color.DarkGreen : Color.Red);

                            var p0 = new Point((int)x, 1);
                            var p1 = new Point((int)x, this.ViewHeight);
			                g.DrawLine(new Pen(color, 4),
			                    p0,
			                    p1
			                );

			                if (isAnyVisibleMarketDataOnLineChart)
			                {
			                    DrawDateText(
			                        nextSession.Start.ToDisplayDateOnly(),
			                        new Colonist(x, 0),
			                        this.ChartFont,
                                    color,
			                        g,
			                        this.TopMargin
			                    );
			                }
			            }

			            var newNextSessionTime =
			                this.ChampionDataSeries.GetPriorSessionStart(nextSession.End);
			            sessionClose = newNextSessionTime;

			            x += (float)this.colWidth;
			        }
			    }
			}
			catch (Exception)
			{

			}
		}
		
		/// <summary>
		/// Sets a clip that leaves out the top and bottom margins. A line is drawn only when
		/// sessionBreak is true, session breaks are enabled, and x lies strictly between the
		/// margins.
		/// </summary>
		private void DrawVertLine(Graphics g, float x, int y, Pen pen, bool sessionBreak)
		{
		    g.SetClipRect(new Rectangle(0, this.TopMargin, this.ViewWidth - this.RightMargin, this.ViewHeight - this.BottomMargin));

            float yPos = 0;
            
            if (sessionBreak && this.ChartProperties.ShowSessionBreak && x > this.LeftMargin && x < (this.ViewWidth-this.RightMargin)) {
                var p0 = new Point((int) x, (int) yPos);
                var p1 = new Point((int) x, (int) (this.ViewHeight - this.BottomMargin));
				g.DrawLine(pen, p0, p1);
            }
		}
		#endregion

		#region OnResize
		protected override void OnResize( EventArgs e )
		{
			StartupExtensions.SafeInvoke(()=>
			{
				// Outside public mode, a chart with no panels ignores resizes.
				if(!IsInPublicMode && this.Panels.Count == 0)
					return;

				// The cache is dropped because its size no longer matches the control.
				if (_cachedBitmap != null)
					_cachedBitmap.Dispose();
				this._cachedBitmap = null;

				bool wasResizing = this.IsResizing;
				if (!wasResizing)
					this.IsResizing = true;

				int vWidth = this.ConfirmedWidth;
				int vHeight = this.ConfirmedHeight;

				try
				{
					this.LockChartInitialization();

					bool xAxisInvalid = false;
					if (vWidth > 0 && this.ViewWidth > 0)
					{
						if (!IsInPublicMode)
						{
							// Must run before ViewWidth is overwritten, since it compares the new
							// plot width with the old one. For an old plot width of 900 and a new
							// one of 1350, dCol is 1.5, so 100 columns plus 10 of right space
							// become 150 + 10 = 160.
							double dCol = (double)(vWidth - LeftMargin - RightMargin) / (ViewWidth - LeftMargin - RightMargin);
							double sumCols = this.Projection.ShowCols + this.Projection.RightSpace;
							// At least five data columns are kept before the right space is added
							// back.
							double showCols2 = Maths.Max(5, (sumCols - this.Projection.RightSpace) * dCol);
							double showColumns = showCols2 + this.Projection.RightSpace;

							if (showColumns <= ChartProperties.MinShowCols)
								this.ChartProperties.ShowCols = ChartProperties.MinShowCols;
							else
								this.ChartProperties.ShowCols = showColumns;
						}
						xAxisInvalid = true;
						vHeight = this.ConfirmedHeight;
						vWidth = this.ConfirmedWidth;

						this.ViewWidth = vWidth;
						this.ViewHeight = vHeight;
					}
					else if (vWidth > 0)
					{
						xAxisInvalid = true;
						vHeight = this.ConfirmedHeight;
						vWidth = this.ConfirmedWidth;

						this.ViewWidth = vWidth;
						this.ViewHeight = vHeight;
					}
					// Applies the confirmed size as ContainerSize.
					this.ContainerSize = this.ConfirmedSize;

					if (!IsInPublicMode)
						this.DrawTextObjects();
					

					if (xAxisInvalid)
					{
						xAxisSubSets.Clear();
						if( this.MasterDataChart!=null&&this.MasterDataChart.IsInitialized ){
							// MaxXVal - MinXVal + 1 equals ShowCols, so colWidth is the plot width
							// per visible column; for example, 700 px over 100 columns gives 7 px.
							this.Projection.MinXVal	= this.Projection.StartViewCol;
							this.Projection.MaxXVal	= this.Projection.StartViewCol + this.Projection.ShowCols - 1;
							this.colWidth				= (double)(this.ViewWidth -this.LeftMargin - this.RightMargin) / (this.Projection.MaxXVal - this.Projection.MinXVal+ 1);
						}

					}

					// Only autoscaled, scored panels after the main panel get margins:
					// UpperLowerMarginPercent when it is positive, otherwise 15.
					if (this.UpperLowerMarginPercent > 0)
					{
						for (int i = 1; i < this.Panels.Count; ++i)
						{
							if (this.Panels[i].mAutoScale && this.Panels[i].IsScored)
							{
								this.Panels[i].UpperMargin = this.UpperLowerMarginPercent;
								this.Panels[i].LowerMargin = this.UpperLowerMarginPercent;
							}
						}
					}
					else{
						for (int i = 1; i < this.Panels.Count; ++i)
						{
							if (this.Panels[i].mAutoScale && this.Panels[i].IsScored)
							{
								this.Panels[i].UpperMargin = 15;
								this.Panels[i].LowerMargin = 15;
							}
						}
					}

					// A single-panel chart is always fully autoscaled. With more panels, the whole
					// chart autoscales at most once while AutoScrollCounter is 0, and the price
					// panel also autoscales when AutoscalePricePanel is set.
					if (this.Panels.Count <= 1)
					{
						this.AutoScalePanel(0, false); // full autoscale, no grow only
					}
					else
					{
						if (FormulaSettings.AutoScaleChartWhileReopeningChart && AutoScrollCounter == 0 && (!IsInPublicMode||!IsLive))
						{
							this.AutoScale(false);// full autoscale, no grow only
							AutoScrollCounter++;
						}

                        if (this.ChartProperties.AutoscalePricePanel)
                        {
                            this.AutoScalePanel(0, false); // full autoscale, no grow only
                        }
                    }
				}
				catch (Exception exc)
				{
					this.OnError(exc);
				}
				finally
				{
					// If this call set IsResizing, it clears it again. If the chart was already
					// resizing on entry, initialization is unlocked and finished instead.
					this.objSortedDictionary.Clear();
					
					if (!wasResizing)
						this.IsResizing = false;
					// Can only allow refresh after the first time
					else
					{
						this.UnlockChartInitialization();
						this.OnInitializationFinished();
					}
				}
				// Repaints only when IsResizing is still true, which is the case when it was
				// already set on entry.
				if (this.IsResizing){
					this.Invalidate(true);
				}
			});
		}

		public void AutoScale( bool growOnly)
		{
			// Calls made while an autoscale is running return at once.
			if ( _AutoScaling ) return;

			if ( Panels == null || Panels.Count < 1 )
				return;

			StartupExtensions.SafeInvoke(()=>
			{
				// The vertical-move and vertical-zoom handlers are detached while the main panel
				// autoscales, so subscribers see no events from it; the finally block puts them
				// back.
				MarketChart.PanelViewChangeDelegate oldVerticalMove = this.VerticalMove;
				MarketChart.PanelViewChangeDelegate oldVerticalZoom = this.VerticalZoom;

				try
				{
					this._AutoScaling = true;

					this.VerticalMove = null;
					this.VerticalZoom = null;

					this.AutoScalePanel( 0, growOnly );
				}
				finally
				{
					this._AutoScaling = false;

					this.VerticalMove = oldVerticalMove;
					this.VerticalZoom = oldVerticalZoom;
				}
			});
		}
		
		
		
		/// <summary>
		/// An out-of-range index throws ArgumentException before any work is dispatched.
		/// </summary>
		public void AutoScalePanel( int panel, bool growOnly )
		{
			if ( panel < 0 || panel >= this.Panels.Count )
				throw new ArgumentException( "Invalid panel number." );
			
			StartupExtensions.SafeInvoke(()=>
			{
				// Returns without scaling when any panel is owned by a MiniPosChart.
				if(this.Panels != null && this.Panels.Any(t=>t.Owner is DepotPreviewChart.MiniPosChart))
				{
					// no need to autoscale the mini tab in depot preview
					return;
				}
				
				// The close dot is hidden while the panel scales and restored afterwards;
				// IsInProcessOfAutoScaling marks the scaling span.
				bool tmpShowCloseDot	= this.ShowCloseDot;
				this.ShowCloseDot		= false;
				
				try
				{
					IsInProcessOfAutoScaling = true;

					this.Panels[panel].AutoScale( growOnly );
				}
				finally
				{
					IsInProcessOfAutoScaling = false;
				}

				this.ShowCloseDot = tmpShowCloseDot;
			});
		}
		#endregion

		#region Invalidation Logic
		
		private void ResetCachedBitmap()
        {
            if (this._cachedBitmap != null) this._cachedBitmap.Dispose();
            this._cachedBitmap = null;
        }
		
		/// <summary>
		/// A forced call sets the flag, but an unforced call leaves it as it was, so only a rebuild
		/// clears it. Off the UI thread, this version queues the invalidation with BeginInvoke.
		/// </summary>
		public void Mark2Invalidate( Rectangle r , bool forced)
		{
			this._forceInvalidate = forced ? forced : this._forceInvalidate;
			if (this.InvokeRequired)
				BeginInvoke(new MethodInvoker(() => Invalidate(r, true)));
			else
				Invalidate(r, true);
		}
		
		public void Mark2Invalidate( bool forced)
		{
			this._forceInvalidate = forced ? forced : this._forceInvalidate;
			if (this.InvokeRequired)
				StartupExtensions.SafeInvoke(()=>Invalidate(true));
			else
				Invalidate(true);
		}

		/// <summary>
		/// Every tick forces a cache rebuild on the next paint.
		/// </summary>
		public void InvalidateTick()
		{
			this.Mark2Invalidate(true);
		}
		
		#endregion

		#region Colors

        /// <summary>
        /// Returns the current background color of the chart (or combined if gradient is being used)
        /// </summary>        
        public Color GetBackColorAt( System.Drawing.Point point )
        {
            var bklittle = this.BackColor;

           // Blends the two gradient colors and the back color by weight 2:2:3 per channel. For
           // example, red values of 0, 70 and 140 give (0 + 140 + 420) / 7 = 80.
           if (this.IsGradientBackground)
                bklittle = Color.FromArgb((this.GradientBottomColor.R*2 + this.GradientTopColor.R*2 + bklittle.R*3)/7,
                    (this.GradientBottomColor.G*2 + this.GradientTopColor.G*2 + bklittle.G*3)/7,
                    (this.GradientBottomColor.B*2 + this.GradientTopColor.B*2 + bklittle.B*3)/7);
            
           return bklittle;
        }

        /// <summary>
        /// Returns the current background color of the chart (or combined if gradient is being used)
        /// </summary>        
        public Color GetBackColorAt(bool upper)
        {
            var bklittle = this.BackColor;

            if (this.IsGradientBackground)
                bklittle = Color.FromArgb((this.GradientBottomColor.R * 2 + this.GradientTopColor.R * 2 + bklittle.R * 3) / 7,
                    (this.GradientBottomColor.G * 2 + this.GradientTopColor.G * 2 + bklittle.G * 3) / 7,
                    (this.GradientBottomColor.B * 2 + this.GradientTopColor.B * 2 + bklittle.B * 3) / 7);

                return bklittle;
        }

		/// <summary>
		/// Falls back to the chart's Defaults when no taggable is given, and to a new TagBackground
		/// when no background tag is found. The gradient colors are returned through the out
		/// parameters.
		/// </summary>
		public Tags.TagBackground GetChartTagBackground( out Color topColor, out Color bottomColor, Taggable taggable = null)
		{
		    Taggable target = taggable ?? this.Defaults;
		    topColor = this.GradientTopColor;
		    bottomColor = this.GradientBottomColor;
			return TagManager.GetTag(target) as Tags.TagBackground ?? new Tags.TagBackground();
		}
        
        /// <summary>
        /// Counts as a gradient only when both colors are set and their friendly names differ.
        /// </summary>
        internal bool IsGradientBackground => this.GradientTopColor.FriendlyColorName() != this.GradientBottomColor.FriendlyColorName() && this.GradientTopColor != MarketChartColor.Empty && this.GradientBottomColor != MarketChartColor.Empty;

        #endregion

        protected override void Dispose(bool disposing)
		{
            // Drops the chart objects and the master chart's link back to this control before
            // disposing timers and the cached bitmap. The designer components are disposed only
            // when disposing is true.
            this.DrawingObjects?.Clear();
			this.Objects?.Clear();

            if (MasterDataChart != null) MasterDataChart.MarketChart = null;
            this.ChampionDataSeries = null;
		    chartRecreateTimer?.Dispose();
            this._mouseWheelTimer?.Dispose();

            if (this._cachedBitmap != null) this._cachedBitmap.Dispose();
            this._cachedBitmap = null;

			calcInstruments = null;

			if (disposing && (components != null))
			{
				components.Dispose();
			}

            if (this._displayItemGroup != null)
              this._displayItemGroup.Dispose();

			base.Dispose(disposing);
		}
    }
}
