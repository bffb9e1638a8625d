/*
 * Draws a short text block in the chart panel: for an instrument with listed future expiries, a
 * rollover date; otherwise the next earnings date, an EPS note, the averaged EPS growth and the
 * next dividend date. Child EarningsDate and DividendsDate indicators made in OnInit supply the
 * dates. OnCalculate reads the next earnings date on bar 0, and on bar 1 it sets the
 * index-membership flag and the growth average. DrawInfo fits OnPaint's rows to the panel.
 * LayoutText must run before GetPositionX, because it stores the block size that both position
 * methods share. Nothing is drawn while ShowNextEarnings is off, or for a component of a stock
 * index.
 */
using ValbeZa.API;
using ValbeZa.Custom.Indicators.Fundamentals;
using ValbeZa.Custom.Indicators.Fundamentals.Earnings;
using ValbeZa.Custom.Indicators.Fundamentals.Misc;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Builds the info text and draws it on the chart.
    /// </summary>
    [Description("Displays some Infos about the Instrument in the Chart.")]
    public class Info : Indicator
    {
        /// <summary>
        /// Child indicators on the same input series. Each is created in OnInit only while its Show
        /// flag is on, so it stays null otherwise, and OnPaint draws nothing while an enabled one
        /// is still null.
        /// </summary>
        private Custom.Indicators.Fundamentals.Earnings.EarningsDate earningsDate;
        private Custom.Indicators.Fundamentals.Misc.DividendsDate dividendsDate;

        /// <summary>
        /// Holds one slot. LayoutText writes the block size (width, height) into it, and
        /// GetPositionX and GetPositionY read it back, so they depend on LayoutText having run
        /// first.
        /// </summary>
        private readonly SizeF[] possibleTextSizes;
        /// <summary>
        /// Each font is built from BaseFontSize_ on first use and then kept, so changing
        /// BaseFontSize after the first paint does not resize a font that already exists.
        /// </summary>
        private readonly Lazy<Font> fontMedium;
        private readonly Lazy<Font> fontNormal;
        private readonly Lazy<Font> fontSmall;
        private readonly Lazy<Font> fontTiny;
        private Color TextColor_ = Color.Black;
        /// <summary>
        /// Set once on bar 0 from the earnings child. It stays null when that child was not
        /// created, and GetEarningsText then returns null.
        /// </summary>
        private DateTime? NextEarnings;
        private int BaseFontSize_;
        private SolidBrush TextBrush;
        /// <summary>
        /// Decided on bar 1: true for an index instrument, or for one whose symbol is a component
        /// of a listed index. DrawInfo then skips the component case.
        /// </summary>
        private bool IndexIndicator;
        /// <summary>
        /// Mean of trailing and forward EPS growth, computed on bar 1. It stays 0 until then, and
        /// also if the parse fails.
        /// </summary>
        private double EarningsGrowth;
        private InfoPosition Position_;
        private bool ShowNextEarnings_;
        private bool ShowNextDividends_;
        #region Init/Load

        /// <summary>
        /// Defaults: a 14-point base font, the block at bottom right, and both earnings and
        /// dividends shown.
        /// </summary>
        public Info()
            : base()
        {
            possibleTextSizes = new SizeF[1];
            fontMedium = new Lazy<Font>(CreateMediumFont);
            fontNormal = new Lazy<Font>(CreateNormalFont);
            fontSmall = new Lazy<Font>(CreateSmallFont);
            fontTiny = new Lazy<Font>(CreateTinyFont);
            BaseFontSize_ = 14;
            Position_ = InfoPosition.BottomRight;
            ShowNextEarnings_ = true;
            ShowNextDividends_ = true;
        }

        /// <summary>
        /// Number of lines of the info block being drawn.
        /// </summary>
        private int lineCount = 1;

        /// <summary>
        /// The brush takes TextColor as it is at init time, so a colour set later is only used
        /// after the next OnInit.
        /// </summary>
        protected override void OnInit()
        {
            TextBrush = new SolidBrush(TextColor);

            // The null check keeps a second init from replacing a child that already exists.
            if (earningsDate == null && ShowNextEarnings)
            {
earningsDate = EarningsDate(InSeries);
                earningsDate.UpcomingColor = Color.Red;
                earningsDate.HistoricalColor = Color.Gainsboro;
                earningsDate.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            }
            if (dividendsDate == null && ShowNextDividends)
            {
dividendsDate = DividendsDate(InSeries);
                dividendsDate.UpcomingColor = Color.Red;
                dividendsDate.HistoricalColor = Color.Gainsboro;
                dividendsDate.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            }
        }
        #endregion Init/Load

        #region Calculate
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex == 0 && earningsDate != null)
            {
// The child's NextDate is read on the first bar only, so the date shown does not follow later
// bars.
NextEarnings = earningsDate.NextDate;
            }

            //First Time ever just run once
            if (ProcessingBarIndex == 1)
            {
                //Lets check if the Current Instrument is part of a Stock Index
                List<StockIndex> allStockIndexes = GetAllStockIndexes();
                if (allStockIndexes != null)
                {
                    foreach (var index in allStockIndexes)
                    {
// Symbols match exactly and case-sensitively through the HashSet. An Index-type instrument matches
// on the first listed index, so it is flagged only when at least one index is listed.
if (Instrument.InstrumentType == InstrumentType.Index || (!String.IsNullOrEmpty(Instrument.Symbol) && index.Components.Contains(Instrument.Symbol)))
                        {
                            IndexIndicator = true;
                            break;
                        }
                    }
                }

                if (ShowNextEarnings)
                {
                    // Relies on earningsDate having been created in OnInit under the same
                    // ShowNextEarnings flag.
                    double tepsGrowth = earningsDate.TrailingEPSGrowthGet();
                    double fepsGrowth = earningsDate.ForwardEPSGrowthGet();

                    double t = 0;
                    double f = 0;

                    // Each growth value is written with invariant culture and parsed back. When
                    // both parse, their mean is stored: trailing 12 and forward 8 give 10.
                    if (double.TryParse(tepsGrowth.ToString(CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out t) && double.TryParse(fepsGrowth.ToString(CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                    {
                        EarningsGrowth = (t + f) / 2;
                    }
                    else
                    {
                        // On failure EarningsGrowth keeps its previous value, 0 the first time.
                        Print("Convert Exception within calculation");
                    }
                }
            }
        }
        #endregion Calculate

        #region Paint

        public override void OnPaint(Graphics g, Rectangle r, double min, double max)
        {
            if (earningsDate == null && ShowNextEarnings) return;
            if (dividendsDate == null && ShowNextDividends) return;

            // Fetched before the bar check. The list is empty rather than null when no expiry data
            // exists.
            List<FutureExpiries> allFutureExpiries = GetAllFutureExiries();

            //Do *not* try to draw when not enough bars ...
            if (ProcessingBarIndex <= 1)
                return;

// DateTime.MinValue marks "no dividend date" and is shown as "N/A" below.
DateTime tDividends = dividendsDate != null ? dividendsDate.NextDate : DateTime.MinValue;

            if (allFutureExpiries.Any())
            {
                string rollDate = "N/A";
                if (allFutureExpiries.Any(HasTwoExpiries))
                {
// Takes the last expiry of the first group with exactly two expiries this year. For expiries in
// March and June, the June date is shown.
var tRightExpiry = allFutureExpiries.First(HasTwoExpiries).ThisYearExpiryDates.Last().Expiry;
                    rollDate = tRightExpiry.ToShortDateString();
                }

                // Only the first row is filled. The empty label/value pairs are dropped by
                // DrawInfo.
                DrawInfo(g, r, "Rollover", rollDate, "", "", "", "", "");
            }
            else
            {
                string tDividendsDate = tDividends > DateTime.MinValue ? tDividends.ToShortDateString() : "N/A";
                // The Pref row shows EarningsGrowth rounded to a whole number with group
                // separators, so 10.6 becomes "11%". The PE-Ratio row appears only when its value
                // is "No EPS".
                DrawInfo(
                    g,
                    r,
                    ShowNextEarnings ? "Earnings" : "",
                    ShowNextEarnings ? !String.IsNullOrEmpty(GetEarningsText()) ? GetEarningsText() : "N/A" : "",

                    ShowNextEarnings ? "PE-Ratio" : "",
                    ShowNextEarnings ? GetPeRatioText(earningsDate, GetEarningsGrowthText()) : "",

                    ShowNextEarnings ? "Pref" : "",
                    ShowNextEarnings ? String.Format("{0}%", (EarningsGrowth.ToString("#,##0"))) : "",

                    ShowNextDividends ? "Dividends: " + tDividendsDate : ""
                    );
            }
        }
        
        /// <summary>
        /// Returns without drawing when ShowNextEarnings is off or the instrument is an index
        /// component. Otherwise it builds the rows, picks a font and origin, and draws the rows
        /// top-down.
        /// </summary>
        private void DrawInfo(Graphics graphics, Rectangle bounds, string label1, string value1
            , string label2, string value2, string label3, string value3, string extra)
        {
            if (value1 == "N/A" && !ShowNextEarnings)
            {
                return;
            }
// Index components get no block at all. Index instruments themselves still do.
if (Instrument.InstrumentType != InstrumentType.Index && IndexIndicator)
            {
                return;
            }
            if (!ShowNextEarnings)
            {
                return;
            }

            int margin = 10;

            List<string> lines = new List<string>();
            // A labelled row is kept only when both its label and its value are non-empty. The
            // extra row needs only its own text.
            if (!string.IsNullOrEmpty(label1) && !string.IsNullOrEmpty(value1))
            {
                lines.Add(label1 + ": " + value1);
            }
            if (!string.IsNullOrEmpty(label2) && !string.IsNullOrEmpty(value2))
            {
                lines.Add(label2 + ": " + value2);
            }
            if (!string.IsNullOrEmpty(label3) && !string.IsNullOrEmpty(value3))
            {
                lines.Add(label3 + ": " + value3);
            }
            if (!string.IsNullOrEmpty(extra))
            {
                lines.Add(extra);
            }

            if (!lines.Any())
            {
                lines.Add("Loading...");
            }
            // Stored for LayoutText, which sizes the block as lineCount rows.
            lineCount = lines.Count;

            // The longest line is chosen by character count, not pixel width, and is measured in
            // the small font. That size sets the row step and the default left edge, whatever font
            // is finally chosen.
            SizeF sizeF = graphics.MeasureString(lines.OrderByDescending((string kvp) => kvp.Length).First(), fontSmall.Value);
            Font font = fontSmall.Value;

            // The width budget is the panel width minus a 10-pixel margin on each side.
            font = FindFooterFont(graphics, lines.OrderByDescending((string kvp) => kvp.Length).First(),
                new SizeF(bounds.Width - margin - margin, bounds.Height - margin - margin), font);

            // The block height is capped at 40 % of the panel. The passed top is where one
            // small-font row would sit flush with the panel bottom.
            float top = LayoutText(graphics, font, lines.OrderByDescending((string kvp) => kvp.Length).First(),
                new SizeF(sizeF.Width, bounds.Height * 0.4f), margin, bounds.Height - sizeF.Height);

            // Example: panel width 800 and line width 200 give (800 - 10 - 200) * 0.75 = 442.5.
            float left = (bounds.Width - margin - sizeF.Width) * 0.75f;
            if (HasCustomPosition(bounds))
            {
                left = GetPositionX(bounds);
            }
            foreach (string s in lines)
            {
                graphics.DrawString(s, font, TextBrush, left, top);
                // Rows step by the small font's height even when a larger font was chosen.
                top += sizeF.Height;
            }
        }

        /// <summary>
        /// Builds e.g. "Report  (date)" with two spaces, as repText is empty. Returns null when
        /// there is no date, and the caller then shows "N/A".
        /// </summary>
        private string GetEarningsText()
        {
            if (NextEarnings != null && NextEarnings.Value > DateTime.MinValue)
            {
                string repText = string.Empty;
                return "Report " + repText + " (" + NextEarnings.Value.ToShortDateString() + ")";
            }
            return null;
        }

        /// <summary>
        /// Empty when the growth is exactly 0. GetPeRatioText uses that emptiness to decide on "No
        /// EPS".
        /// </summary>
        private string GetEarningsGrowthText()
        {
            return (EarningsGrowth != 0) ? EarningsGrowth + "%" : string.Empty;
        }

        /// <summary>
        /// Gives "No EPS" only when the indicator's fundamental value is positive and no growth
        /// text exists. Otherwise it gives an empty string, and that row is dropped.
        /// </summary>
        private string GetPeRatioText(FundamentalDateBasedIndicator indicator, string growthText)
        {
            return (indicator != null && indicator.FundamentalValue.Value > 0 && string.IsNullOrEmpty(growthText)) ? "No EPS" : "";
        }

        #endregion Paint

        #region Methods
        /// <summary>Tries to optimal layout so whole text fits into given size</summary>
        /// <remarks>
        /// The block is lineCount lines of the small font's height (the step DrawInfo takes), at
        /// most size.Height high. top is where a single line would sit at the bottom; the returned
        /// top keeps the whole block margin above the bottom, or at the chosen position.
        /// </remarks>
        private float LayoutText(Graphics graphics, Font font, string text, SizeF size, float margin, float top)
        {
            // The line height is measured in the small font to match DrawInfo's row step. The
            // width is measured in the chosen font.
            float lineHeight = graphics.MeasureString(text, fontSmall.Value).Height;
            float width = graphics.MeasureString(text, font).Width;
            // Example: 3 rows of 15 pixels with a cap of 200 give a block of min(45, max(15, 200))
            // = 45 high. A cap below one row still allows one row.
            possibleTextSizes[0] = new SizeF(Math.Max(width, size.Width), Math.Min(lineCount * lineHeight, Math.Max(lineHeight, size.Height)));
            float height = top + lineHeight;
            // In DrawInfo, height equals the panel height, because both measurements use the same
            // text and font. The custom y is therefore computed in a rectangle from 0 to that
            // height.
            if (HasCustomPosition(new Rectangle(0, 0, 0, (int)height)))
                return GetPositionY(new Rectangle(0, 0, 0, (int)height));
            // Example: height 500, margin 10, block 45 give 445, so three 15-pixel rows end at
            // 490, 10 above the bottom. The result is never above the margin.
            return Math.Max(margin, height - margin - possibleTextSizes[0].Height);
        }

        /// <summary>Tries to find an appropriate footer font, trying to avoid miniature fonts!</summary>
        /// <remarks>The biggest of the medium, normal and small fonts whose text fits the width; the tiny font only when none does.</remarks>
        private Font FindFooterFont(Graphics graphics, string text, SizeF size, Font font)
        {
            // Candidates run from largest to smallest, and the first whose width fits wins. The
            // font argument and size.Height are not consulted.
            foreach (Font candidate in new[] { fontMedium.Value, fontNormal.Value, fontSmall.Value })
            {
                if (graphics.MeasureString(text, candidate).Width <= size.Width)
                    return candidate;
            }
            return fontTiny.Value;
        }

        /// <summary>
        /// Every position but the default (bottom right, three quarters across) is placed by
        /// GetPositionX and GetPositionY.
        /// </summary>
        private bool HasCustomPosition(Rectangle bounds)
        {
            // Only the stored Position_ decides. The bounds are not used.
            return Position_ != InfoPosition.BottomRight;
        }

        private float GetPositionX(Rectangle bounds)
        {
            const float margin = 10;
            float width = possibleTextSizes[0].Width;
            switch (Position_)
            {
                case InfoPosition.UpperLeft:
                case InfoPosition.CenterLeft:
                case InfoPosition.BottomLeft:
                    return bounds.Left + margin;
                case InfoPosition.UpperCenter:
                case InfoPosition.Center:
                case InfoPosition.BottomCenter:
                    return bounds.Left + (bounds.Width - width) / 2;
                default:
                    // Right-side positions align the block's right edge 10 pixels inside the panel
                    // but never start it left of the left margin.
                    return Math.Max(bounds.Left + margin, bounds.Right - margin - width);
            }
        }

        private float GetPositionY(Rectangle bounds)
        {
            const float margin = 10;
            float height = possibleTextSizes[0].Height;
            switch (Position_)
            {
                case InfoPosition.UpperLeft:
                case InfoPosition.UpperCenter:
                case InfoPosition.UpperRight:
                    return bounds.Top + margin;
                case InfoPosition.CenterLeft:
                case InfoPosition.Center:
                case InfoPosition.CenterRight:
                    // Example: top 0, height 500 and a block of 45 give 227.5.
                    return bounds.Top + (bounds.Height - height) / 2;
                default:
                    return Math.Max(bounds.Top + margin, bounds.Bottom - margin - height);
            }
        }

        public string Format(double d)
        {
            // Uses the current culture with up to two decimals. Under a culture that groups by
            // commas, 1234.567 gives "1,234.57".
            return d.ToString("#,##0.##", CultureInfo.CurrentCulture);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Only fonts that were actually created are disposed. Checking IsValueCreated avoids
        /// building a font just to dispose it.
        /// </summary>
        protected override void OnDispose()
        {
            if (TextBrush != null)
                TextBrush.Dispose();
            TextBrush = null;
            foreach (Lazy<Font> font in new[] { fontMedium, fontNormal, fontSmall, fontTiny })
            {
                if (font.IsValueCreated)
                    font.Value.Dispose();
            }
        }

        public override string ToString()
        {
            return "Info";
        }

        #region Text

        /// <summary>
        /// Text color
        /// </summary>
        [CategoryVisual(), Description("Text Color"), DisplayName("Text Color"), XmlIgnore()]
        public Color TextColor
        {
            // Not serialized directly. TextColorSerialize persists it as a string.
            get
            {
                return TextColor_;
            }

            set
            {
                TextColor_ = value;
            }
        }


        #endregion
        [DisplayName("Info Text Position"), Description("Info text position (upper, center, bottom ...)"), CategoryVisual()]
        public InfoPosition Position
        {
            get
            {
                return Position_;
            }

            set
            {
                Position_ = value;
            }
        }


        [DisplayName("Max Font Size"), Description("Size of base (biggest) font of indicator"), CategoryVisual()]
        public int BaseFontSize
        {
            get
            {
                return BaseFontSize_;
            }

            set
            {
                BaseFontSize_ = value;
            }
        }

        /// <summary>
        /// Besides the earnings rows, this flag gates the whole block, the rollover row included,
        /// because DrawInfo returns while it is off.
        /// </summary>
        [Description("Show Next Earnings for instrument"), Category("Input Parameters"), DisplayName("Show Next Earnings")]
        public bool ShowNextEarnings
        {
            get
            {
                return ShowNextEarnings_;
            }

            set
            {
                ShowNextEarnings_ = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid but still an input. It decides whether the dividends child
        /// is made and the dividends row is shown.
        /// </summary>
        [Browsable(false), DisplayName("Show Next Dividends"), Description("Show Next Dividends for instrument"), Category("Input Parameters")]
        public bool ShowNextDividends
        {
            get
            {
                return ShowNextDividends_;
            }

            set
            {
                ShowNextDividends_ = value;
            }
        }
        #region Dummy

        /// <summary>
        /// Persisted form of TextColor. Setting it writes the colour field directly.
        /// </summary>
        [Browsable(false)]
        public string TextColorSerialize
        {
            get
            {
                return SerializableColor.ToString(TextColor_);
            }

            set
            {
                TextColor_ = SerializableColor.FromString(value);
            }
        }

        #endregion Dummy

        #endregion Properties

        #region Fonts

        /// <remarks>The base font size, then four fifths, two thirds and a half of it (at least 6 points).</remarks>
        private Font CreateMediumFont()
        {
            return CreateFont(1f);
        }

        private Font CreateNormalFont()
        {
            return CreateFont(0.8f);
        }

        private Font CreateSmallFont()
        {
            return CreateFont(2f / 3);
        }

        private Font CreateTinyFont()
        {
            return CreateFont(0.5f);
        }

        /// <summary>
        /// Example: base 14 gives 14, 11.2, about 9.33 and 7 points. With base 10 the tiny font's 5
        /// points is raised to the 6-point floor.
        /// </summary>
        private Font CreateFont(float share)
        {
            return new Font(FontFamily.GenericSansSerif, Math.Max(6f, BaseFontSize_ * share), FontStyle.Regular);
        }
        #endregion Fonts

        private bool HasTwoExpiries(FutureExpiries expiries)
        {
// Counts this year's expiries only. Groups with one expiry or more than two never qualify.
return expiries.ThisYearExpiryDates.Count == 2;
        }

        /// <summary>
        /// A stock index and the symbols of its components: the instruments tied to it.
        /// </summary>
        private sealed class StockIndex
        {
            public StockIndex(IInstrument index, IEnumerable<string> components)
            {
                Index = index;
                // Copying into a HashSet collapses duplicate symbols and makes the Contains check
                // in OnCalculate a hashed lookup.
                Components = new HashSet<string>(components);
            }

            public IInstrument Index { get; }

            public ICollection<string> Components { get; }
        }

        /// <summary>
        /// The stock indexes the instrument manager lists; null without one.
        /// </summary>
        private List<StockIndex> GetAllStockIndexes()
        {
            IInstrumentManager manager = Core != null ? Core.InstrumentManager : null;
            if (manager == null)
                return null;
            // Components are instruments whose MasterInstrumentId equals the index's Id. The
            // manager is queried once more for every index found.
            return manager.GetInstruments(i => i.InstrumentType == InstrumentType.Index)
                .Select(index => new StockIndex(index, manager.GetInstruments(i => i.MasterInstrumentId == index.Id).Select(i => i.Symbol)))
                .ToList();
        }

        /// <summary>
        /// This year's expiry groups the instrument manager lists for this instrument; empty for
        /// an instrument that is no future.
        /// </summary>
        private List<FutureExpiries> GetAllFutureExiries()
        {
            // Groups are matched to this instrument by equal symbol. Entries without an instrument
            // are skipped.
            FuturesExpiries expiries = Core != null && Core.InstrumentManager != null ? Core.InstrumentManager.FuturesExpiries : null;
            return expiries == null
                ? new List<FutureExpiries>()
                : expiries.Where(e => e.Instrument != null && Instrument != null && e.Instrument.Symbol == Instrument.Symbol).ToList();
        }

        private bool IsUpcomingExpiry(FutureExpiry expiry)
        {
            // Strictly after today's date, so an expiry falling today does not count as upcoming.
            return expiry.Expiry > DateTime.Now.Date;
        }
    }
}
