namespace ValbeZa.ChartManager.DrawingWorkspace
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;

    using DRASALIA;

    #endregion

    #region Standard Drawing WorkspaceItems

    /// <summary>
    /// This item restores an ellipse from the workspace, or creates one spanning the stored start
    /// and end date/value points. The default is drawn on all panels and saved at once, so the next
    /// load finds stored data.
    /// </summary>
    [Serializable]
    public class EllipseWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to rebuild the item when a
        /// workspace is loaded.
        /// </summary>
        public EllipseWorkspaceItem() { }

        /// <summary>
        /// Copies the ellipse's tags, pen and fill, and remembers its panel.
        /// </summary>
        public EllipseWorkspaceItem(ChartEllipse ellipse, PanelDescriptor panelDescriptor) : base(ellipse, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                // This runs only when nothing saved could be restored. The new drawing is tied to
                // the selected indicator, and the empty string is passed as its name argument.
                _result = chart.AddNew<ChartEllipse>(null, this.SelectedIndicator, "");

                // The explicit cast gives access to the ellipse-specific properties, because
                // AddNew is held here through the IChartDrawing variable.
                ChartEllipse ellipse = (ChartEllipse)_result;

                // This is set before SaveData so the stored copy records the all-panels surface.
                // If it were set afterwards, a later restore would bring back the surface that
                // AddNew picked.
                ellipse.DrawingSurface = DrawingSurfaceType.AllPanels;

                // The anchors read the panel index from the new ellipse, so they can only be built
                // after AddNew has placed it on a panel. Both anchors share that index, which
                // keeps the two corners on the same panel.
                ellipse.Anchor1 = new DateValueAnchor(this.StartDate, this.StartValue, ellipse.PanelIndex);
                // Anchor2 takes the end date and value. If these equal the start pair, the ellipse
                // has zero size.
                ellipse.Anchor2 = new DateValueAnchor(this.EndDate, this.EndValue, ellipse.PanelIndex);

                // store the new drawing
                this.SaveData(chart, _result);
            }
            // The result is either the restored drawing or the new default. It is never null
            // unless AddNew returned null, in which case the cast before it would already have
            // produced a null ellipse.
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores an arc, or creates a default one on all panels and saves it. No anchors
    /// are set here, so the placement comes from AddNew.
    /// </summary>
    [Serializable]
    public class ArcWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public ArcWorkspaceItem() { }

        public ArcWorkspaceItem(ChartArc arc, PanelDescriptor panelDescriptor) : base(arc, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                // This runs only when the base class restored nothing. The new arc is attached to
                // the selected indicator.
                _result = chart.AddNew<ChartArc>(null, this.SelectedIndicator, "");
                ChartArc _arc = (ChartArc)_result;
                // This is set before SaveData so the stored copy includes the all-panels surface.
                _arc.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores an arrow line, or creates and saves a default one on all panels with no
    /// anchors set here.
    /// </summary>
    [Serializable]
    public class ArrowLineWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public ArrowLineWorkspaceItem() { }

        public ArrowLineWorkspaceItem(ChartArrowLine arrowline, PanelDescriptor panelDescriptor) : base(arrowline, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartArrowLine>(null, this.SelectedIndicator, "");
                ChartArrowLine _arrowline = (ChartArrowLine)_result;
                _arrowline.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores a ray, or creates and saves a default one on all panels with no anchors
    /// set here.
    /// </summary>
    [Serializable]
    public class RayWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public RayWorkspaceItem() { }

        public RayWorkspaceItem(ChartRay ray, PanelDescriptor panelDescriptor) : base(ray, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartRay>(null, this.SelectedIndicator, "");
                ChartRay _ray = (ChartRay)_result;
                _ray.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores a rectangle, or creates one whose corners are the stored start and end
    /// date/value points. The default is drawn on all panels and saved immediately.
    /// </summary>
    [Serializable]
    public class RectangleWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public RectangleWorkspaceItem() { }

        public RectangleWorkspaceItem(ChartRectangle rectangle, PanelDescriptor panelDescriptor) : base(rectangle, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartRectangle>(null, this.SelectedIndicator, "");
                ChartRectangle _rectangle = (ChartRectangle)_result;
                _rectangle.DrawingSurface = DrawingSurfaceType.AllPanels;
                // The anchors use the rectangle's own panel index, so they must be set after
                // AddNew has placed it. Start and end come from the stored dates and values, with
                // both corners on one panel.
                _rectangle.Anchor1 = new DateValueAnchor(this.StartDate, this.StartValue, _rectangle.PanelIndex);
	            // Anchor2 is set before SaveData so that both corners are part of the stored
	            // state.
	            _rectangle.Anchor2 = new DateValueAnchor(this.EndDate, this.EndValue, _rectangle.PanelIndex);

				// store the new drawing
				this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores a diamond, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class DiamondWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public DiamondWorkspaceItem() { }

        public DiamondWorkspaceItem(ChartDiamond diamond, PanelDescriptor panelDescriptor) : base(diamond, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartDiamond>(null, this.SelectedIndicator, "");
                ChartDiamond _diamond = (ChartDiamond)_result;
                _diamond.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores a dot, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class DotWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public DotWorkspaceItem() { }

        public DotWorkspaceItem(ChartDot dot, PanelDescriptor panelDescriptor) : base(dot, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartDot>(null, this.SelectedIndicator, "");
                ChartDot _dot = (ChartDot)_result;
                _dot.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores a Gann fan, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class GannFanWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public GannFanWorkspaceItem() { }

        public GannFanWorkspaceItem(ChartGannFan gannfan, PanelDescriptor panelDescriptor) : base(gannfan, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartGannFan>(null, this.SelectedIndicator, "");
                ChartGannFan _gannfan = (ChartGannFan)_result;
                _gannfan.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores a square, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class SquareWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public SquareWorkspaceItem() { }

        public SquareWorkspaceItem(ChartSquare square, PanelDescriptor panelDescriptor) : base(square, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartSquare>(null, this.SelectedIndicator, "");
                ChartSquare _square = (ChartSquare)_result;
                _square.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }
        #endregion
    }

    #region DRASALIA Arrow WorkspaceItems

    /// <summary>
    /// This item restores a right arrow, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class ArrowRightWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public ArrowRightWorkspaceItem() { }

        public ArrowRightWorkspaceItem(ChartArrowRight arrowright, PanelDescriptor panelDescriptor) : base(arrowright, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartArrowRight>(null, this.SelectedIndicator, "");
                ChartArrowRight _arrowright = (ChartArrowRight)_result;
                _arrowright.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores a left arrow, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class ArrowLeftWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public ArrowLeftWorkspaceItem() { }

        public ArrowLeftWorkspaceItem(ChartArrowLeft arrowleft, PanelDescriptor panelDescriptor) : base(arrowleft, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartArrowLeft>(null, this.SelectedIndicator, "");
                ChartArrowLeft _arrowleft = (ChartArrowLeft)_result;
                _arrowleft.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores an up arrow, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class ArrowUpWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public ArrowUpWorkspaceItem() { }

        public ArrowUpWorkspaceItem(ChartArrowUp arrowup, PanelDescriptor panelDescriptor) : base(arrowup, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartArrowUp>(null, this.SelectedIndicator, "");
                ChartArrowUp _arrowup = (ChartArrowUp)_result;
                _arrowup.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores a down arrow, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class ArrowDownWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public ArrowDownWorkspaceItem() { }

        public ArrowDownWorkspaceItem(ChartArrowDown arrowdown, PanelDescriptor panelDescriptor) : base(arrowdown, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartArrowDown>(null, this.SelectedIndicator, "");
                ChartArrowDown _arrowdown = (ChartArrowDown)_result;
                _arrowdown.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    #endregion

    #region Fibonacci WorkspaceItems

    /// <summary>
    /// This Fibonacci item restores arcs through FibonacciDrawingWorkspaceItem, or creates and
    /// saves default ones on all panels.
    /// </summary>
    [Serializable]
    public class FibonacciArcsWorkspaceItem : FibonacciDrawingWorkspaceItem
    {
        #region Constructor

        public FibonacciArcsWorkspaceItem() { }

        public FibonacciArcsWorkspaceItem(ChartFibonacciArcs fibonacciarcs, PanelDescriptor panelDescriptor) : base(fibonacciarcs, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartFibonacciArcs>(null, this.SelectedIndicator, "");
                ChartFibonacciArcs _fibonacciarcs = (ChartFibonacciArcs)_result;
                _fibonacciarcs.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This Fibonacci item restores a fan, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class FibonacciFanWorkspaceItem : FibonacciDrawingWorkspaceItem
    {
        #region Constructor

        public FibonacciFanWorkspaceItem() { }

        public FibonacciFanWorkspaceItem(ChartFibonacciFan fibonaccifan, PanelDescriptor panelDescriptor) : base(fibonaccifan, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartFibonacciFan>(null, this.SelectedIndicator, "");
                ChartFibonacciFan _fibonaccifan = (ChartFibonacciFan)_result;
                _fibonaccifan.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This Fibonacci item restores retracements, or creates and saves default ones on all panels.
    /// It also carries a log-scale flag stored as an XML attribute.
    /// </summary>
    [Serializable]
    public class FibonacciRetracementsWorkspaceItem : FibonacciDrawingWorkspaceItem
    {

        #region Properties

	    /// <summary>
	    /// This starts as true, so a workspace saved without the attribute deserializes with the
	    /// logarithmic scale turned on. XmlSerializer keeps the field initializer's value when the
	    /// attribute is absent.
	    /// </summary>
	    private bool useLogarithmicScale = true;

	    /// <summary>
	    /// Gets or sets a value that indicates if logarithmic scale should be used.
	    /// </summary>
	    [XmlAttribute]
	    public bool UseLogarithmicScale
	    {
		    get { return this.useLogarithmicScale; }
		    set 
            { 
                this.useLogarithmicScale = value; 
            }
	    }
        #endregion

        #region Constructor

        public FibonacciRetracementsWorkspaceItem() { }

        public FibonacciRetracementsWorkspaceItem(ChartFibonacciRetracements fibonacciRetracements, PanelDescriptor panelDescriptor) : base(fibonacciRetracements, panelDescriptor)
        {
            this.UseLogarithmicScale = fibonacciRetracements.UseLogarithmicScale;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartFibonacciRetracements>(null, this.SelectedIndicator, "");
                ChartFibonacciRetracements _fibonacciRetracements = (ChartFibonacciRetracements)_result;
                _fibonacciRetracements.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            ((ChartFibonacciRetracements)_result).UseLogarithmicScale = this.UseLogarithmicScale;
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This Fibonacci item restores time zones, or creates and saves default ones on all panels.
    /// </summary>
    [Serializable]
    public class FibonacciTimeZonesWorkspaceItem : FibonacciDrawingWorkspaceItem
    {
        #region Constructor

        public FibonacciTimeZonesWorkspaceItem() { }

        public FibonacciTimeZonesWorkspaceItem(ChartFibonacciTimeZones fibonaccitimezones, PanelDescriptor panelDescriptor) : base(fibonaccitimezones, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartFibonacciTimeZones>(null, this.SelectedIndicator, "");
                ChartFibonacciTimeZones _fibonaccitimezones = (ChartFibonacciTimeZones)_result;
                _fibonaccitimezones.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item derives from the Fibonacci base class even though it is a trend line. It restores
    /// the line, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class MirrorTrendLineWorkspaceItem : FibonacciDrawingWorkspaceItem
    {
        #region Constructor

        public MirrorTrendLineWorkspaceItem() { }

        public MirrorTrendLineWorkspaceItem(ChartMirrorTrendLine mirrortrendline, PanelDescriptor panelDescriptor) : base(mirrortrendline, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartMirrorTrendLine>(null, this.SelectedIndicator, "");
                ChartMirrorTrendLine _mirrortrendline = (ChartMirrorTrendLine)_result;
                _mirrortrendline.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item derives from the Fibonacci base class. It restores the projection line, or creates
    /// and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class MirrorTrendLineProjectionWorkspaceItem : FibonacciDrawingWorkspaceItem
    {
        #region Constructor

        public MirrorTrendLineProjectionWorkspaceItem() { }

        public MirrorTrendLineProjectionWorkspaceItem(ChartMirrorTrendLineProjection mirrortrendlineprojection, PanelDescriptor panelDescriptor) : base(mirrortrendlineprojection, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartMirrorTrendLineProjection>(null, this.SelectedIndicator, "");
                ChartMirrorTrendLineProjection _mirrortrendlineprojection = (ChartMirrorTrendLineProjection)_result;
                _mirrortrendlineprojection.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This Fibonacci item restores projections, or creates and saves default ones on all panels.
    /// It also carries a log-scale flag stored as an XML attribute.
    /// </summary>
    [Serializable]
    public class FibonacciProjectionsWorkspaceItem : FibonacciDrawingWorkspaceItem
    {

        #region Properties

	    /// <summary>
	    /// This starts as true, so a workspace saved without the attribute deserializes with the
	    /// logarithmic scale turned on. XmlSerializer keeps the field initializer's value when the
	    /// attribute is absent.
	    /// </summary>
	    private bool useLogarithmicScale = true;

	    /// <summary>
	    /// Gets or sets a value that indicates if logarithmic scale should be used.
	    /// </summary>
	    [XmlAttribute]
	    public bool UseLogarithmicScale
	    {
		    get { return this.useLogarithmicScale; }
		    set 
            { 
                this.useLogarithmicScale = value; 
            }
	    }
        #endregion

        #region Constructor

        public FibonacciProjectionsWorkspaceItem() { }

        public FibonacciProjectionsWorkspaceItem(ChartFibonacciProjections fibonacciProjections, PanelDescriptor panelDescriptor) : base(fibonacciProjections, panelDescriptor)
        {
            this.UseLogarithmicScale = fibonacciProjections.UseLogarithmicScale;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartFibonacciProjections>(null, this.SelectedIndicator, "");
                ChartFibonacciProjections _fibonacciProjections = (ChartFibonacciProjections)_result;
                _fibonacciProjections.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            ((ChartFibonacciProjections)_result).UseLogarithmicScale = this.UseLogarithmicScale;
            return _result;
        }

        #endregion
    }

    #endregion

    #region Misc WorkspaceItems

    /// <summary>
    /// This item restores an Andrews pitchfork, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class AndrewsPitchforkWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public AndrewsPitchforkWorkspaceItem() { }

        public AndrewsPitchforkWorkspaceItem(ChartAndrewsPitchfork andrewspitchfork, PanelDescriptor panelDescriptor) : base(andrewspitchfork, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartAndrewsPitchfork>(null, this.SelectedIndicator, "");
                ChartAndrewsPitchfork _andrewspitchfork = (ChartAndrewsPitchfork)_result;
                _andrewspitchfork.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores a triangle, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class TriangleWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public TriangleWorkspaceItem() { }

        public TriangleWorkspaceItem(ChartTriangle triangle, PanelDescriptor panelDescriptor) : base(triangle, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartTriangle>(null, this.SelectedIndicator, "");
                ChartTriangle _triangle = (ChartTriangle)_result;
                _triangle.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }
        #endregion
    }
    
    /// <summary>
    /// This item restores a ruler, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class RulerWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public RulerWorkspaceItem() { }

        public RulerWorkspaceItem(ChartRuler ruler, PanelDescriptor panelDescriptor) : base(ruler, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartRuler>(null, this.SelectedIndicator, "");
                ChartRuler _ruler = (ChartRuler)_result;
                _ruler.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }


    /// <summary>
    /// This item restores TironeLevels, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class TironeLevelsWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public TironeLevelsWorkspaceItem() { }

        public TironeLevelsWorkspaceItem(ChartTironeLevels tironelevels, PanelDescriptor panelDescriptor) : base(tironelevels, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartTironeLevels>(null, this.SelectedIndicator, "");
                ChartTironeLevels _tironelevels = (ChartTironeLevels)_result;
                _tironelevels.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }

    /// <summary>
    /// This item restores an error channel, or creates and saves a default one on all panels.
    /// </summary>
    [Serializable]
    public class ErrorChannelWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Constructor

        public ErrorChannelWorkspaceItem() { }

        public ErrorChannelWorkspaceItem(ChartErrorChannel errorchannel, PanelDescriptor panelDescriptor) : base(errorchannel, panelDescriptor)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// See definition of inherited method.
        /// </summary>
        /// <param name="chart">chart.</param>
        /// <returns>Inherited Return Comments.</returns>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // try to create previously saved drawing
            IChartDrawing _result = base.CreateDrawing(chart);

            // nothing inherited -> create default
            if (_result == null)
            {
                _result = chart.AddNew<ChartErrorChannel>(null, this.SelectedIndicator, "");
                ChartErrorChannel _errorchannel = (ChartErrorChannel)_result;
                _errorchannel.DrawingSurface = DrawingSurfaceType.AllPanels;

                // store the new drawing
                this.SaveData(chart, _result);
            }
            return _result;
        }

        #endregion
    }
    #endregion

    #endregion

}
