namespace ValbeZa.ChartManager.DrawingWorkspace
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Xml.Serialization;

    using ValbeZa.ChartManager.DrawingTemplate;
    using ValbeZa.Plugins;
    using ValbeZa.TradingGui.Charting;

    using DRASALIA;

    using Newtonsoft.Json;

    /// <summary>
    /// Base for a saved chart drawing: holds points, pen, colours, font and lock settings, and
    /// rebuilds the drawing on a chart.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(TrendLineWorkspaceItem)), XmlInclude(typeof(HorizontalLineWorkspaceItem)), XmlInclude(typeof(VerticalLineWorkspaceItem)), XmlInclude(typeof(FreeHandWorkspaceItem)), XmlInclude(typeof(ElliottWaveWorkspaceItem))]
    [XmlInclude(typeof(EllipseWorkspaceItem)), XmlInclude(typeof(ArcWorkspaceItem)), XmlInclude(typeof(ArrowLineWorkspaceItem)), XmlInclude(typeof(RayWorkspaceItem))]
    [XmlInclude(typeof(RectangleWorkspaceItem)), XmlInclude(typeof(DiamondWorkspaceItem)), XmlInclude(typeof(DotWorkspaceItem)), XmlInclude(typeof(GannFanWorkspaceItem))]
    [XmlInclude(typeof(GannFanUpWorkspaceItem)), XmlInclude(typeof(GannFanDownWorkspaceItem)), XmlInclude(typeof(SquareWorkspaceItem))]
    [XmlInclude(typeof(ArrowUpWorkspaceItem)), XmlInclude(typeof(ArrowDownWorkspaceItem)), XmlInclude(typeof(ArrowLeftWorkspaceItem)), XmlInclude(typeof(ArrowRightWorkspaceItem))]
    [XmlInclude(typeof(FibonacciArcsWorkspaceItem)), XmlInclude(typeof(FibonacciFanWorkspaceItem)), XmlInclude(typeof(FibonacciRetracementsWorkspaceItem))]
    [XmlInclude(typeof(FibonacciTimeZonesWorkspaceItem)), XmlInclude(typeof(FibonacciProjectionsWorkspaceItem)), XmlInclude(typeof(MirrorTrendLineWorkspaceItem))]
    [XmlInclude(typeof(MirrorTrendLineProjectionWorkspaceItem)), XmlInclude(typeof(AndrewsPitchforkWorkspaceItem)), XmlInclude(typeof(TriangleWorkspaceItem))]
    [XmlInclude(typeof(TironeLevelsWorkspaceItem)), XmlInclude(typeof(ErrorChannelWorkspaceItem)), XmlInclude(typeof(SpeedLinesWorkspaceItem)), XmlInclude(typeof(TrendChannelWorkspaceItem))]
    [XmlInclude(typeof(RulerWorkspaceItem)), XmlInclude(typeof(QuadrantLinesWorkspaceItem)), XmlInclude(typeof(RaffRegressionWorkspaceItem)), XmlInclude(typeof(LabelWorkspaceItem))]
    public abstract class BaseDrawingWorkspaceItem
    {
        #region Draw compatibility

        [XmlElement]
        [JsonProperty("panelDescriptor")]
        public PanelDescriptor PanelDescriptor { get; set; }

        /// <summary>
        /// The drawing saved with the item: a drawing of its kind at its points (null when it has none).
        /// </summary>
        public virtual IChartDrawing CreateDrawing(CtlChart chart)
        {
            return DrawingItemConverters.DrawingConverter.CreateDrawing(this);
        }

        /// <summary>
        /// The indicator a new drawing belongs to: the user's drawings belong to none.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public IIndicator SelectedIndicator { get; set; }

        /// <summary>
        /// Keeps a new drawing's points and id with the item.
        /// </summary>
        protected void SaveData(CtlChart chart, IChartDrawing drawing)
        {
            if (this.Points == null || this.Points.Count == 0)
                this.Points = DrawingItemConverters.DrawingConverter.GetPoints(drawing);
            drawing.Id = drawing.Id ?? this.Id;
        }

        #endregion Draw compatibility

        #region STANDARD PROPERTIES

        [JsonProperty("id")]
        [XmlElement]
        public string Id { get; set; }

        [XmlElement]
        [JsonProperty("isVisible")]
        public bool IsVisible { get; set; } = true;

        [JsonProperty("points")]
        [XmlElement]
        public List<DrawingPoint> Points { get; set; }

        [JsonProperty("lines")]
        [XmlElement]
        public List<XmlPen> Lines { get; set; }

        [XmlElement]
        [JsonProperty("fillColors")]
        public List<string> FillColors { get; set; }

        [JsonProperty("width")]
        [XmlAttribute]
        public float Width { get; set; }

        [JsonProperty("style")]
        [XmlAttribute]
        public DashStyle Style { get; set; } = DashStyle.Solid;

        [JsonProperty("penColor")]
        [XmlAttribute]
        public string PenColor { get; set; }

        [JsonProperty("backColor")]
        [XmlAttribute]
        public string BackColor { get; set; }

        [JsonProperty("shouldIgnoreAutoScale")]
        [XmlAttribute]
        public bool ShouldIgnoreAutoScale { get; set; } = true;

        [JsonProperty("isLocked")]
        [XmlAttribute]
        public bool IsLocked { get; set; } = false;

        [JsonProperty("magnetize")]
        [XmlAttribute]
        public MagnetizeType Magnetize { get; set; } = MagnetizeType.None;

        [XmlElement]
        [JsonProperty("extensionDirection")]
        public int ExtensionDirection { get; set; }

        [XmlElement]
        [JsonProperty("extensionMovement")]
        public int ExtensionMovement { get; set; }

        [XmlElement]
        [JsonProperty("flag")]
        public int Flag { get; set; }

        [JsonProperty("preset")]
        [XmlAttribute]
        public string Preset { get; set; }

        [XmlElement]
        [JsonProperty("extension")]
        public object Extension { get; set; }

        [XmlElement]
        [JsonProperty("font")]
        public string Font { get; set; }

        /// <summary>
        /// Kept in JSON only; XML workspaces do not carry this id.
        /// </summary>
        [JsonProperty("globalDrawingId")]
        [XmlIgnore]
        public long GlobalDrawingId { get; set; }
        #endregion STANDARD PROPERTIES

        #region CONSTRUCTORS

        /// <summary>
        /// do NOT Delete. Serialization Constructor
        /// </summary>
        protected BaseDrawingWorkspaceItem()
        {
        }

        /// <summary>
        /// Copies the drawing's tag values and remembers which panel it belongs to.
        /// </summary>
        protected BaseDrawingWorkspaceItem(Taggable taggable, PanelDescriptor panelDescriptor)
        {
            this.GetDefaultTags(taggable);
            this.PanelDescriptor = panelDescriptor;
        }

        #endregion CONSTRUCTORS

        protected void GetDefaultTags(Taggable taggable)
        {
            // Extension movement always starts at zero when capturing from a drawing, whatever the
            // drawing currently holds.
            this.ExtensionMovement = 0;
            this.IsLocked = taggable.IsLocked;
            this.Magnetize = taggable.Magnetize;
            this.ShouldIgnoreAutoScale = taggable.ShouldIgnoreAutoScale;
            // The casts assume each tag holds the matching type; a missing or differently typed
            // tag throws here.
            this.BackColor = ((Color)taggable.Get(DefaultTags.BackColor)).ToRossElement();
            this.PenColor = ((Color)taggable.Get(DefaultTags.PenColor)).ToRossElement();
            this.Style = (DashStyle)taggable.Get(DefaultTags.PenStyle);
            this.Width = (float)taggable.Get(DefaultTags.PenWidth);
            this.IsVisible = (bool)taggable.Get(DefaultTags.Visible);
            this.Font = ((Font)taggable.Get(DefaultTags.Font)).ToRossElement();
        }

        protected void AddDefaultTags2Drawing(Taggable taggable)
        {
            taggable.IsLocked = this.IsLocked;
            taggable.Magnetize = this.Magnetize;
            taggable.ShouldIgnoreAutoScale = this.ShouldIgnoreAutoScale;
            taggable.Set(DefaultTags.Id, this.Id);
            // ToColor is called on the stored strings, so BackColor, PenColor and Font are
            // expected to be set before drawing.
            taggable.Set(DefaultTags.BackColor, this.BackColor.ToColor());
            taggable.Set(DefaultTags.PenColor, this.PenColor.ToColor());
            taggable.Set(DefaultTags.PenStyle, this.Style);
            // Width is stored as a float but applied as an int, so a fractional width such as 1.5
            // is truncated to 1.
            taggable.Set(DefaultTags.PenWidth, (int)this.Width);
            taggable.Set(DefaultTags.Visible, this.IsVisible);
            taggable.Set(DefaultTags.Font, this.Font.ToFont());
            // GlobalDrawingId is a long narrowed to int; values above int.MaxValue do not survive
            // the cast.
            taggable.Set(DefaultTags.DrawingId, (int)this.GlobalDrawingId);
        }

        public void DrawObject(CtlChart chart, bool checkIfColorsVisible = false)
        {
            // The drawings are Taggables (ChartDrawing, ChartDrawingOne, ChartFreeHand).
            var g = (Taggable)this.CreateDrawing(chart);
            // An Elliott wave drawing is restored only from an ElliottWaveWorkspaceItem; any other
            // item that yields one returns before tags are applied or the drawing is added.
            if (g is ChartElliottWave && !(this is ElliottWaveWorkspaceItem))
                return;

            // Put at the points kept with the item, whichever way the item made it.
            DrawingItemConverters.DrawingConverter.SetPoints((IChartDrawing)g, this.Points);
            this.AddDefaultTags2Drawing(g);

            g.ExtensionMovement = (DrawingExtensionMovement)this.ExtensionMovement;
            g.Flag = this.Flag;

            // The drawing is added only after the tags, extension movement and flag are set, so it
            // enters the chart already styled.
            var drawingEx = chart.DrawingObjects.AddFinishedDrawing((IChartDrawing)g, this.PanelDescriptor);
            // Runs after the drawing is added, so a subclass can remap colours that would vanish
            // against the chart background.
            ResetDrawingColorsAccordingToChart(chart);
        }

        protected virtual void ResetDrawingColorsAccordingToChart(IChart chart)
        {
            // Particulars have to be overwritten in sub-classes
        }

#if UNRESOLVED_API
        // Nothing calls these two: they are written against chart settings (IChart.Core.AtMasAlertSettings,
        // IChart.Properties) and chart types (point and figure, foot prints) that stand nowhere.
        protected string ConvertColorToUserFriendly(string originalColor, IChart chart)
        {
            // Mas.AnzeigeEinstellungen.TextFarbe
            var editedColor = originalColor;
            // Null when the key is absent, since FirstOrDefault yields a default pair.
            var mainGridBackColor = chart.Core.AtMasAlertSettings.FirstOrDefault(au => au.Key == "Main_Chart_Background_Color").Value;

            // A colour equal to the chart background, compared without "#", is swapped for the
            // main chart background setting.
            if (originalColor.Replace("#", "") == chart.Properties.BackgroundColor.ToHex())
            {
                editedColor = mainGridBackColor;
            }

            // If that setting itself still matches the chart background, the text colour setting
            // is used so the drawing stays visible.
            if (mainGridBackColor == originalColor && originalColor.ToColor(true) == chart.Properties.BackgroundColor)
            {
                editedColor = chart.Core.AtMasAlertSettings.FirstOrDefault(r => r.Key == "Anzeige_Einstellungen_Text").Value;
            }

            return editedColor;
        }

        private bool SaveUnwantedDrawingOisCalculationCompliant(IChartDrawing drawing)
        {
            if (drawing is ChartPointAndFigure)
                return false;

            if (drawing is ChartFootPrints)
                return false;

            if (drawing is ChartNoDemandSupply)
                return false;

            return true;
        }
#endif
    }
}
