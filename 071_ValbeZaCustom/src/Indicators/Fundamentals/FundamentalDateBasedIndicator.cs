/*
 * Marks dates supplied by a subclass as time alerts on the chart, and reopens a drawing's context
 * menu when the user clicks near it. When bar index 0 is calculated, line visibility is applied to
 * the existing drawings and an asynchronous load starts without being awaited. The load replaces
 * every earlier alert with the returned dates that fall within eleven years before Times[0][0].
 * The earliest date after Times[0][0] becomes NextDate and is the only one labelled with its date.
 * The images and colours are written to XML as strings through companion properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.Custom.Indicators.Fundamentals
{
    public abstract partial class FundamentalDateBasedIndicator : FundamentalIndicatorBase
    {
        /// <summary>
        /// The handler is attached only if a chart exists when the object is built; OnStop detaches
        /// it under the same check.
        /// </summary>
        /// <summary>
        /// For indicators that name themselves through IndicatorName.
        /// </summary>
        protected FundamentalDateBasedIndicator()
        {
            if (Chart != null)
                Chart.ChartPanelMouseDown += OnChartMouseDown;
        }

        protected FundamentalDateBasedIndicator(string indicatorId) : base(indicatorId)
        {
            if (Chart != null)
                Chart.ChartPanelMouseDown += OnChartMouseDown;
        }

        #region NonVisual

        /// <summary>
        /// This is separate from the base class's private source of the same name. OnInit creates
        /// it, and OnDispose cancels and disposes it.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Holds only the non-null drawings that AddDrawingTimeAlert returned. OnInit and
        /// RemoveAllTimeAlerts clear it; mouse clicks and DrawLines search it.
        /// </summary>
        private readonly List<ITimeAlertDrawing> dateBasedIndicatorDrawings =
            new List<ITimeAlertDrawing>();

        private IPriceDisplayStyle outputsDisplayStyle;

        [Browsable(false)]
        public IPriceDisplayStyle OutputsDisplayStyle
        {
            get => outputsDisplayStyle;
            set { outputsDisplayStyle = value; }
        }

        private PlotCollection outputsDescriptors;

        [Browsable(false)]
        public PlotCollection OutputDescriptors
        {
            get => outputsDescriptors;
            set { outputsDescriptors = value; }
        }

        [Browsable(false)]
        public override string Panel => null;

        [Browsable(false)] public bool IsShowPriceMarkers { get; set; } = true;

        [Browsable(false)] public int Displacement { get; set; }

        [Browsable(false)] public bool IsShowInDataBox { get; set; }

        [Browsable(false)] public int MaximumBarsCount { get; set; } = 10;

        /// <summary>
        /// InitializeAsync sets this only when a loaded date lies after Times[0][0]. Otherwise it
        /// keeps its previous value.
        /// </summary>
        [Browsable(false)] public DateTime NextDate { get; protected set; }

        /// <summary>
        /// The latest value the fundamental data gives for this indicator; value 0 when there is
        /// none.
        /// </summary>
        [Browsable(false)]
        public FundamentalIndicatorValue FundamentalValue
        {
            // Each read runs a blocking load from DateTime.MinValue with no financial period. The
            // value taken is the last element in the order the loader returns, because nothing
            // here sorts it.
            get { return LoadData(DateTime.MinValue, null).LastOrDefault() ?? new FundamentalIndicatorValue(DateTime.MinValue, 0); }
        }

        #endregion

        #region Properties

        [CategoryVisual] public bool ShowImage { get; set; } = true;

        [CategoryVisual] public bool ShowLines { get; set; } = true;

        [CategoryVisual] public bool ShowDateMarkers { get; set; } = true;

        /// <summary>
        /// Also serves as the click tolerance in pixels, together with half the image width.
        /// </summary>
        [CategoryVisual] public int LineWidth { get; set; } = 5;

        [CategoryVisual] public DashStyle DashStyle { get; set; } = DashStyle.Solid;

        [XmlIgnore]
        [CategoryVisual]
        public Image UpcomingImage { get; set; } = null;

        [XmlIgnore]
        [CategoryVisual]
        public Image HistoricalImage { get; set; } = null;

        [CategoryVisual] public Size ImageSize { get; set; } = new Size(20, 20);

        [XmlIgnore]
        [CategoryVisual]
        public Color UpcomingColor { get; set; } = Color.Orange;

        [XmlIgnore]
        [CategoryVisual]
        public Color HistoricalColor { get; set; } = Color.Black;

        [XmlElement(ElementName = "HistoricalImage")]
        [Browsable(false)]
        public string HistoricalXmlImage
        {
            // Images are stored as Base64 text. A null or empty string gives no image, and no
            // image gives null.
            get => HistoricalImage != null ? ValbeZa.Helper.Graphics.ImageHelper.GetBase64(HistoricalImage) : null;
            set { HistoricalImage = string.IsNullOrEmpty(value) ? null : ValbeZa.Helper.Graphics.ImageHelper.FromBase64(value); }
        }

        [Browsable(false)]
        [XmlElement(ElementName = "UpcomingImage")]
        public string UpcomingXmlImage
        {
            get => UpcomingImage != null ? ValbeZa.Helper.Graphics.ImageHelper.GetBase64(UpcomingImage) : null;
            set { UpcomingImage = string.IsNullOrEmpty(value) ? null : ValbeZa.Helper.Graphics.ImageHelper.FromBase64(value); }
        }

        [XmlElement(ElementName = "HistoricalColor")]
        [Browsable(false)]
        public string XmlHistoricalColor
        {
            // The colour itself is XmlIgnore'd, so only this string form is written to XML and
            // read back.
            get => SerializableColor.ToString(HistoricalColor);
            set { HistoricalColor = SerializableColor.FromString(value); }
        }

        [Browsable(false)]
        [XmlElement(ElementName = "UpcomingColor")]
        public string XmlUpcomingColor
        {
            get => SerializableColor.ToString(UpcomingColor);
            set { UpcomingColor = SerializableColor.FromString(value); }
        }

        #endregion

        #region Abstract

        protected abstract string Label { get; }

        /// <summary>
        /// Formatted with Label as {0} and the date, in the current culture, as {1}. Only
        /// NextDate's alert uses it.
        /// </summary>
        protected abstract string LabelFormat { get; }

        /// <summary>
        /// Used when images are shown, the alert is historical and HistoricalImage is null.
        /// </summary>
        protected abstract Image DefaultHistoricalImage { get; }

        /// <summary>
        /// InitializeAsync calls this with DateTime.MinValue and CancellationToken.None.
        /// </summary>
        protected abstract Task<IEnumerable<DateTime>> LoadDataAsync(
            FinancialPeriod? financialPeriod, DateTime fromDate, CancellationToken cancellationToken);

        #endregion

        #region Overrides

        protected override void OnInit()
        {
            base.OnInit();

            // Only the drawing list is cleared here; earlier alerts stay in timeAlerts until the
            // next load removes them by tag.
            dateBasedIndicatorDrawings.Clear();
            cancellationTokenSource = new CancellationTokenSource();
            IsAddDrawingsToPricePanel = false;

        }

        protected override void OnDispose()
        {
            base.OnDispose();
            // OnInit may not have run, in which case there is no source to cancel.
            if (cancellationTokenSource == null)
                return;
            cancellationTokenSource.Cancel();
            cancellationTokenSource.Dispose();
        }

        protected override void OnCalculate()
        {
            // Only bar index 0 starts work here; every other bar returns at once.
            if (ProcessingBarIndex == 0)
            {
                // This touches only the drawings that exist now, before the new load replaces
                // them.
                DrawLines();
                InitializeAsync();
            }
        }

        protected override void OnStop()
        {
            if (Chart != null)
                Chart.ChartPanelMouseDown -= OnChartMouseDown;
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            if (Chart == null)
                return;

            // A click matches when its x lies within max(LineWidth, ImageSize.Width / 2) pixels of
            // the drawing's x. With the defaults 5 and 20×20 that is max(5, 10) = 10 pixels. The
            // first match in insertion order wins.
            var drawing = dateBasedIndicatorDrawings
                .FirstOrDefault(x => x != null && Math.Abs(Chart.GetXByDateTime(x.X) - e.X) <= Math.Max(LineWidth, ImageSize.Width / 2));
            if (drawing != null)
                ShowContextMenu(drawing);
        }

        #endregion

        #region Methods

        private void ShowContextMenu(ITimeAlertDrawing drawing)
        {
        }

        /// <summary>
        /// Being async void, it returns to OnCalculate at the first await, and the drawing happens
        /// after the load completes.
        /// </summary>
        private async void InitializeAsync()
        {
var data = await LoadDataAsync(FinancialPeriod, DateTime.MinValue, System.Threading.CancellationToken.None);
            // Materialised once, so Any, Max, Where and the loop below all enumerate the same
            // list.
            data = data.ToList();

            // Old alerts go before the early return, so an empty result, or one with only past
            // dates, leaves no alerts on the chart.
            RemoveAllTimeAlerts();

            if (!data.Any() || data.Max() <= Times[0][0])
                return;

            // Min cannot meet an empty sequence here, because the check above proved that some
            // date is later. For example, with dates at T−30d, T+10d and T+40d relative to
            // Times[0][0], NextDate is T+10d.
            NextDate = data.Where(x => x > Times[0][0]).Min();

            foreach (var item in data)
            {
                // Dates more than eleven years before Times[0][0] are skipped; later ones,
                // including future dates, are drawn.
                if (item < Times[0][0].AddYears(-11))
                    continue;

                // Every item equal to NextDate gets the formatted label, so a duplicated date gets
                // it twice.
                var label = item == NextDate
                    ? string.Format(LabelFormat, Label,item.ToString(System.Globalization.CultureInfo.CurrentCulture))
                    : Label;
                var timeAlert = new TimeAlert(item, label);

                AddTimeAlert(timeAlert);
            }
        }

        /// <summary>
        /// A date this indicator marks on the chart, with its label.
        /// </summary>
        private sealed class TimeAlert
        {
            public TimeAlert(DateTime date, string label)
            {
                Date = date;
                Label = label;
            }

            public DateTime Date { get; }

            public string Label { get; }
        }

        private readonly List<TimeAlert> timeAlerts = new List<TimeAlert>();

        private IEnumerable<TimeAlert> TimeAlerts => timeAlerts;

        /// <summary>
        /// Marks the date on the chart: upcoming dates in the upcoming colour and image, past ones
        /// in the historical.
        /// </summary>
        private void AddTimeAlert(TimeAlert timeAlert)
        {
            // Strictly later counts as upcoming; a date equal to Times[0][0] is historical.
            bool isUpcoming = timeAlert.Date > Times[0][0];
            // The ?? binds before ?:, so an upcoming alert uses UpcomingImage even when it is
            // null. Only historical alerts fall back to DefaultHistoricalImage, and no image is
            // used when ShowImage is off.
            var drawing = AddDrawingTimeAlert(GetTimeAlertTag(timeAlert), timeAlert.Date,
                isUpcoming ? UpcomingColor : HistoricalColor, DashStyle, LineWidth, timeAlert.Label,
                ShowImage ? (isUpcoming ? UpcomingImage : HistoricalImage ?? DefaultHistoricalImage) : null);
            // Recorded even when no drawing comes back, so RemoveAllTimeAlerts still removes its
            // tag.
            timeAlerts.Add(timeAlert);
            if (drawing == null)
                return;
            drawing.ShowLine = ShowLines;
            drawing.ImageSize = ImageSize;
            drawing.IsShowDateMarker = ShowDateMarkers;
            dateBasedIndicatorDrawings.Add(drawing);
        }

        private void RemoveAllTimeAlerts()
        {
            // Drawings are removed by tag, so two alerts on the same date share one tag.
            foreach (var timeAlert in timeAlerts)
                RemoveChartDrawing(GetTimeAlertTag(timeAlert));
            timeAlerts.Clear();
            dateBasedIndicatorDrawings.Clear();
        }

        private string GetTimeAlertTag(TimeAlert timeAlert)
        {
            // A type named A with a date of 100 ticks gives the tag "A_100".
            return GetType().Name + "_" + timeAlert.Date.Ticks;
        }

        /// <summary>
        /// Shows or hides the lines of the dates drawn.
        /// </summary>
        private void DrawLines()
        {
            foreach (var drawing in dateBasedIndicatorDrawings)
                drawing.ShowLine = ShowLines;
        }

        private void UpdateNextDate(DateTime time)
        {
            // Enumerable.Min throws when no alert is later than time.
            NextDate = TimeAlerts.Where(x => x.Date > time).Select(x => x.Date).Min();
        }

        #endregion
    }
}
