/*
 * Draws horizontal lines at the prior day's high, low, close and open while the license check
 * passes. OnStart clears the carried prices and the four history lists, and OnCalculate hands each
 * bar from the second on to myclass. myclass takes the prices at offset -1 into the last* fields
 * and may revise them through the DaysBack loop or the same-date branch. On the first bar of a new
 * date it draws one short line per price, records the level in that price's list and redraws every
 * recorded level. The lists live in fields and only grow, so OnStart must run before a fresh pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

/// <summary>
/// This scripts enables to add the Prior day's open/high/low/close to your chart
/// </summary>

namespace ValbeZa.Custom
{
	[Description("DayLines Advanced V1")]
	public class DayLinesAdv : LicensedIndicatorBase
	{
        // flags
        bool displayGS = false;
        bool doneInit = false;

        // days back
        private int daysBack = 0;

        // open colors and style
        bool displayOpen = true;
        /// <summary>
        /// Style of the open lines; the vertical open marks use it, and the redrawn high, low and
        /// close history lines take openDashStyle too.
        /// </summary>
        Color openColor = Color.Black;
        DashStyle openDashStyle = DashStyle.Dash;
        int openLineWidth = 1;

        // High colors and style
        bool displayPDH = true;
        /// <summary>
        /// When set, each new-day high line runs right, and an extra line covers the bars from
        /// lastBarIndex up to the bar before the current one.
        /// </summary>
        bool extendPDHLine;
        Color pdhColor = Color.Red;
        DashStyle pdhDashStyle = DashStyle.Solid;
        int pdhLineWidth = 1;

        // Low colors and style
        bool displayPDL = true;
        /// <summary>
        /// Same role as extendPDHLine, for the low lines only.
        /// </summary>
        bool extendPDLLine;
        Color pdlColor = Color.Red;
        DashStyle pdlDashStyle = DashStyle.Solid;
        int pdlLineWidth = 1;

        // close colors and style
        bool displayPDC = true;
        Color pdcColor = Color.Red;
        DashStyle pdcDashStyle = DashStyle.Dash;
        int pdcLineWidth = 1;
        /// <summary>
        /// myclass assigns all four at its start from offset -1, so whatever one call leaves in
        /// them is replaced before the next call reads them.
        /// </summary>
        double lastHigh = 0;
        double lastLow = 0;
        double lastOpen = 0;
        double lastClose = 0;
        Font labelFont;
        /// <summary>
        /// Time of bar ProcessingBarIndex - 1; the drawing sections look its bar up, and its date
        /// decides when lastOpen switches to the current open.
        /// </summary>
        DateTime lastBarTime;
        /// <summary>
        /// Bar index found for lastBarTime, looked up again in every section; int.MinValue means no
        /// bar matched and myclass stops for this bar.
        /// </summary>
        int lastBarIndex = -1;
        int prevBarIndex;
        /// <summary>
        /// Time handed to GetNearestTimeBarIndex; both branches set it to the current bar's time.
        /// </summary>
        DateTime offset;

        /// <summary>
        /// One list per price. Entries are only added, during myclass, and removed only by Clear in
        /// OnStart, so every new date redraws all levels seen since the start.
        /// </summary>
        List<HistData> pdcHistoryData = new List<HistData>();
        List<HistData> pdoHistoryData = new List<HistData>();

        bool openStartRemoving = false;
        List<HistData> pdhHistoryData = new List<HistData>();
        List<HistData> pdlHistoryData = new List<HistData>();
        bool pdcStartRemoving = false;


        /// <summary>
        /// A recorded level with the date of the bar that drew it. That date also forms the redrawn
        /// line's name, so entries with the same date give the same name. Every call site passes
        /// "a" as session.
        /// </summary>
        internal class HistData
        {
            public string session;
            public double HoldValue;
            public DateTime HoldTime;
            public HistData(string session, double holdValue, DateTime holdTime)
            {
                this.session = session;
                HoldValue = holdValue;
                HoldTime = holdTime;
            }
        }

        /// <summary>
        /// The lines stand over the price bars.
        /// </summary>
        protected override void OnInit()
        {
            IsOverlay = true;
            labelFont = new Font("Arial", 8);
        }

        /// <summary>
        /// A calculation starts with no prior day and no lines kept.
        /// </summary>
        protected override void OnStart()
        {
            // Clearing the lists here means levels from an earlier pass are not redrawn in the
            // next one.
            lastHigh = lastLow = lastOpen = lastClose = 0;
            lastBarTime = DateTime.MinValue;
            lastBarIndex = -1;
            prevBarIndex = 0;
            pdcHistoryData.Clear();
            pdoHistoryData.Clear();
            pdhHistoryData.Clear();
            pdlHistoryData.Clear();
            openStartRemoving = pdcStartRemoving = false;
            doneInit = true;
        }
        
        /// <summary>
        /// Hands the base check a condition on online activation of the license; OnCalculate draws
        /// nothing while it is false.
        /// </summary>
        public override bool IsReleased()
        {
            return IsReleased(lv => lv.IsLicenseOnlineActivated);
        }
        

        /// <summary>
        /// Created on first use by the DrawingTools property and reused after that.
        /// </summary>
        private DrawingTools drawingTools;

        /// <summary>
        /// Draws the day lines on the chart.
        /// </summary>
        private DrawingTools DrawingTools
        {
            get { return drawingTools ?? (drawingTools = new DrawingTools(this)); }
        }

        /// <summary>
        /// The index of the bar holding the given time (the bar it falls in), or int.MinValue
        /// when no bar does.
        /// </summary>
        private int GetNearestTimeBarIndex(DateTime time)
        {
            // The time goes through FitDateTimeToTimeFrame before the lookup; any index outside 0
            // to Bars.Count - 1, such as a negative one, comes back as int.MinValue, the value
            // every caller tests for.
            int index = Bars.GetBarIndex(Bars.FitDateTimeToTimeFrame(time));
            return index >= 0 && index < Bars.Count ? index : int.MinValue;
        }

        /// <summary>
        /// Debug.WriteLine, string.Format included, is dropped from builds without the DEBUG
        /// symbol; the values callers pass, such as Low.GetValue(-DaysBack), are still read.
        /// </summary>
        private static void PrintDebug(string format, params object[] args)
        {
            System.Diagnostics.Debug.WriteLine(string.Format(format, args));
        }

        /// <summary>
        /// Draws the prior day's lines (myclass) from the second bar on, while the indicator is licensed.
        /// </summary>
        protected override void OnCalculate()
        {
            // Bar 0 is skipped because myclass reads offset -1 and bar ProcessingBarIndex - 1.
            if (!IsReleased() || ProcessingBarIndex < 1)
                return;
            myclass();
        }


        /// <summary>
        /// Order matters: prices are read, then revised, then, only on the first bar of a new date,
        /// the high, low, close and open sections draw in that order. Each failed bar lookup
        /// returns at once, so the sections after it draw nothing for this bar.
        /// </summary>
        void myclass()
        {
            // Start values: the prices at offset -1, read together with the time of bar
            // ProcessingBarIndex - 1.
            lastLow = Low.GetValue(-1);
            lastHigh = High.GetValue(-1);
            lastOpen = Open.GetValue(-1);
            lastClose = Close.GetValue(-1);
            lastBarTime = Bars.GetTime(ProcessingBarIndex - 1);


            if (ProcessingBarIndex > 1)
            {
                // From bar 2 on, when offsets 0 and -1 share a date, lastOpen keeps the offset -1
                // open it already holds, whether or not that open is 0.
                if (Time.GetValue(0).Date.Equals(Time.GetValue(-1).Date))
                {
                    lastOpen = Open.GetValue(-1) == 0 ? lastOpen : Open.GetValue(-1);
                }
            }

            // With DaysBack above 0, lastLow may take the low at offset -DaysBack on tick charts,
            // lastHigh the high at that offset, and lastClose the close at the index the lookup
            // returns.
            if (DaysBack > 0)
            {
                offset = Time.GetValue(0);
                // Lows at or above 1000000 never replace lastLow.
                double lowestValue = 1000000;
                for (int k = 0; k < DaysBack; ++k)
                {
                    int nPrevBarIndex = GetNearestTimeBarIndex(offset);

                    // No bar matched the current time: myclass returns before any drawing, so this
                    // bar gets no lines.
                    if (int.MinValue == nPrevBarIndex)
                    {
                        PrintDebug("Prior bar not available for {0}", offset.ToString());
                        return;
                    }

                    // Special case to handle Trade bars with bad PriorClose values
                    PrintDebug("Days Back: {0} {1} {2}", Time.GetValue(-DaysBack).Date, Low.GetValue(-DaysBack), Low.GetValue(-1));
                    // lastLow is replaced only on tick periodicity and only when both the low at
                    // offset -DaysBack and the low at offset -1 are nonzero.
                    if ((Bars.TimeFrame.Periodicity == DatafeedHistoryPeriodicity.Tick)
                        && (Low.GetValue(-DaysBack) < lowestValue)
                        && Low.GetValue(-DaysBack) != 0
                        && (Low.GetValue(-1) != 0))
                    {
                        PrintDebug("Added {0}", Low.GetValue(-DaysBack));
                        lastLow = Low.GetValue(-DaysBack);
                        lowestValue = Low.GetValue(-DaysBack);
                    }
                    // The test reads the high at index nPrevBarIndex; when it exceeds lastHigh,
                    // lastHigh takes the high at offset -DaysBack.
                    if (High.GetValue(nPrevBarIndex) > lastHigh)
                    {
                        lastHigh = High.GetValue(-DaysBack);
                    }
                    lastClose = Close.GetValue(nPrevBarIndex);
                }
            }
            else if (Time.GetValue(0).Date.Equals(Time.GetValue(-1).Date)) //this is for 5-min chart
            {
                // Same steps as one pass of the loop above, taken when DaysBack is 0 and the bar
                // shares its date with the one before; with DaysBack 0, offset -DaysBack reads the
                // current bar.
                offset = Time.GetValue(0);
                double lowestValue = 1000000;

                int nPrevBarIndex = GetNearestTimeBarIndex(offset);

                if (int.MinValue == nPrevBarIndex)
                {
                    PrintDebug("Prior bar not available for {0}", offset.ToString());
                    return;
                }

                // Special case to handle Trade bars with bad PriorClose values
                PrintDebug("Days Back: {0} {1} {2}", Time.GetValue(-DaysBack).Date, Low.GetValue(-DaysBack), Low.GetValue(-1));
                // Same tick-chart rule as in the loop, with offset -DaysBack meaning offset 0
                // here.
                if ((Bars.TimeFrame.Periodicity == DatafeedHistoryPeriodicity.Tick)
                    && (Low.GetValue(-DaysBack) < lowestValue)
                    && Low.GetValue(-DaysBack) != 0
                    && (Low.GetValue(-1) != 0))
                {
                    PrintDebug("Added {0}", Low.GetValue(-DaysBack));
                    lastLow = Low.GetValue(-DaysBack);
                    lowestValue = Low.GetValue(-DaysBack);
                }
                if (High.GetValue(nPrevBarIndex) > lastHigh)
                {
                    lastHigh = High.GetValue(-DaysBack);
                }
                // lastClose becomes the close at the index found for the current time.
                lastClose = Close.GetValue(nPrevBarIndex);
            }

            // On the first bar of a date, lastOpen becomes this bar's own open, so the open
            // section draws the current open.
            if (!Time.GetValue(0).Date.Equals(lastBarTime.Date))
            {
                lastOpen = Open.GetValue(0);
            }


            // LOW
            if (Time.GetValue(0).Date != Time.GetValue(-1).Date)
            {
                // Everything from here on acts only on the first bar of a new date. The low joins
                // pdlHistoryData unless an entry with exactly that level, compared as doubles with
                // ==, is already there.
                var low_difhist = pdlHistoryData.Where(t => t.HoldValue == lastLow).ToList();
                if (!low_difhist.Any())
                {
                    pdlHistoryData.Add(new HistData("a", lastLow, Time.GetValue(0).Date));
                }

                // With trading hours known, lastBarTime's bar is looked up directly; otherwise the
                // nearest-time index moves one bar on, so a match at bar 40 gives 41.
                if (Bars.Instrument.GetTradingHours() != null)
                {
                    lastBarIndex = Bars.GetBarIndex(lastBarTime);
                }
                else
                {
                    lastBarIndex = GetNearestTimeBarIndex(lastBarTime);
                    if (int.MinValue != lastBarIndex)
                    {
                        lastBarIndex += 1;
                    }
                }

                // No bar for lastBarTime: myclass returns here, skipping all the rest, the
                // new-date reset at the end included.
                if (int.MinValue == lastBarIndex)
                {
                    return;
                }
            }

            // CLOSE
            if (Time.GetValue(0).Date != Time.GetValue(-1).Date)
            {
                // The close joins pdcHistoryData unless pdlHistoryData already holds an entry at
                // that level.
                var out_pdlHistoryData = pdlHistoryData.Where(o => o.HoldValue == lastClose).ToList();
                if (!out_pdlHistoryData.Any())
                {
                    pdcHistoryData.Add(new HistData("a", lastClose, Time.GetValue(0).Date));
                }
            }

            //--------
            // OPEN
            //--------
            if (Time.GetValue(0).Date != Time.GetValue(-1).Date)
            {
                // Open recorded once per level here; the open section below adds it again without
                // this test, so one date can yield two entries with the same name.
                var open_difhist = pdoHistoryData.Where(t => t.HoldValue == lastOpen).ToList();
                if (!open_difhist.Any())
                {
                    pdoHistoryData.Add(new HistData("a", lastOpen, Time.GetValue(0).Date));
                }

                // Same lookup of lastBarTime as in the low step.
                if (Bars.Instrument.GetTradingHours() != null)
                {
                    lastBarIndex = Bars.GetBarIndex(lastBarTime);
                }
                else
                {
                    lastBarIndex = GetNearestTimeBarIndex(lastBarTime);
                    if (int.MinValue != lastBarIndex)
                    {
                        lastBarIndex += 1;
                    }
                }

                if (int.MinValue == lastBarIndex)
                {
                    return;
                }
            }

            {
                #region prior day high

                if (Time.GetValue(0).Date != Time.GetValue(-1).Date) //this is for daily chart
                {
                    // A negative high skips the section; zero still draws.
                    if (lastHigh >=0)
                    {

                        if (Bars.Instrument.GetTradingHours() != null)
                        {
                            lastBarIndex = Bars.GetBarIndex(lastBarTime);
                        }
                        else
                        {
                            lastBarIndex = GetNearestTimeBarIndex(lastBarTime);
                            if (int.MinValue != lastBarIndex)
                            {
                                lastBarIndex += 1;
                            }
                        }

                        if (int.MinValue == lastBarIndex)
                        {
                            return;
                        }


                            // Extension from lastBarIndex to the bar before the current one, drawn
                            // only when a bar lies between: with lastBarIndex 40 and bar 45,
                            // StartTimeBarIndex is 40 and LifeSpan 45 - 40 - 1 = 4.
                            if (ExtendPDHLine && (lastBarIndex < ProcessingBarIndex - 1) && (lastBarIndex >= 0))
                            {
                                IHLineDrawing extendedLine = DrawingTools.DrawHLine("extendedPDH_" + lastBarIndex, lastHigh);
                                extendedLine.Color = pdhColor;
                                extendedLine.Width = pdhLineWidth;
                                extendedLine.DashStyle = pdhDashStyle;
                                extendedLine.UseBarIndex = true;
                                extendedLine.LifeSpan = ProcessingBarIndex - lastBarIndex - 1;
                                extendedLine.StartTimeBarIndex = lastBarIndex;
                                extendedLine.ExtendRight = false;
                            }

                            // The day's short line starts one bar back with LifeSpan 1; naming it
                            // by the current bar index keeps each day's name distinct.
                            IHLineDrawing drawLine = DrawingTools.DrawHLine("prevHigh_" + ProcessingBarIndex, lastHigh);
                            drawLine.Color = pdhColor;
                            drawLine.Width = pdhLineWidth;
                            drawLine.DashStyle = pdhDashStyle;
                            drawLine.UseBarIndex = true;
                            drawLine.LifeSpan = 1;
                            drawLine.StartTimeBarIndex = ProcessingBarIndex - 1;
                            drawLine.ExtendRight = ExtendPDHLine;

                            // Added with no duplicate test, so each new date adds one high entry.
                            pdhHistoryData.Add(new HistData("a", lastHigh, Time.GetValue(0).Date));

                        // dif is positive when lastBarIndex lies before the current bar; then
                        // every recorded high is drawn again under its date name, setting only
                        // color, width and dash style.
                        var dif = ProcessingBarIndex - lastBarIndex;
                        if (dif > 0)
                        {
                            foreach (var h in pdhHistoryData)
                            {
                                IHLineDrawing hLine = DrawingTools.DrawHLine("prevHigh_" + h.HoldTime, h.HoldValue);
                                hLine.Color = pdhColor;
                                hLine.Width = pdhLineWidth;
                                hLine.DashStyle = openDashStyle;
                            }
                        }

                    }

                }
                #endregion

                #region prior day low

                if (Time.GetValue(0).Date != Time.GetValue(-1).Date) //this is for daily chart
                {
                    // A negative low skips the section, as a negative high does above.
                    if (lastLow >=0)
                    {

                        if (Bars.Instrument.GetTradingHours() != null)
                        {
                            lastBarIndex = Bars.GetBarIndex(lastBarTime);
                        }
                        else
                        {
                            lastBarIndex = GetNearestTimeBarIndex(lastBarTime);
                            if (int.MinValue != lastBarIndex)
                            {
                                lastBarIndex += 1;
                            }
                        }

                        if (int.MinValue == lastBarIndex)
                        {
                            return;
                        }


                            // Same extension rule as for the high, with the low's flag, color,
                            // width and style.
                            if (ExtendPDLLine && (lastBarIndex < ProcessingBarIndex - 1) && (lastBarIndex >= 0))
                            {
                                IHLineDrawing extendedLine = DrawingTools.DrawHLine("extendedPDL_" + lastBarIndex, lastLow);
                                extendedLine.Color = pdlColor;
                                extendedLine.Width = pdlLineWidth;
                                extendedLine.DashStyle = pdlDashStyle;
                                extendedLine.UseBarIndex = true;
                                extendedLine.LifeSpan = ProcessingBarIndex - lastBarIndex - 1;
                                extendedLine.StartTimeBarIndex = lastBarIndex;
                                extendedLine.ExtendRight = false;
                            }

                            IHLineDrawing drawLine = DrawingTools.DrawHLine("prevLow_" + ProcessingBarIndex, lastLow);
                            drawLine.Color = pdlColor;
                            drawLine.Width = pdlLineWidth;
                            drawLine.DashStyle = pdlDashStyle;
                            drawLine.UseBarIndex = true;
                            drawLine.LifeSpan = 1;
                            drawLine.StartTimeBarIndex = ProcessingBarIndex - 1;
                            drawLine.ExtendRight = ExtendPDLLine;

                            // Added again after the low step's test, so a new date can hold the
                            // level twice under one date.
                            pdlHistoryData.Add(new HistData("a", lastLow, Time.GetValue(0).Date));

                        // Recorded lows are redrawn under the same dif test as the highs.
                        var dif = ProcessingBarIndex - lastBarIndex;
                        if (dif>0)
                        { 
                            foreach (var l in pdlHistoryData)
                            {
                                IHLineDrawing hLine = DrawingTools.DrawHLine("prevLow_" + l.HoldTime, l.HoldValue);
                                hLine.Color = pdlColor;
                                hLine.Width = pdlLineWidth;
                                hLine.DashStyle = openDashStyle;
                            }
                        }
                    }

                }
                #endregion

                #region prior day close

                if (Time.GetValue(0).Date != Time.GetValue(-1).Date) //this is for daily chart
                {
                    if (lastClose >= 0)
                    {

                        // Same lookup of lastBarTime as in the low step; int.MinValue returns
                        // before the close and open are drawn.
                        if (Bars.Instrument.GetTradingHours() != null)
                        {
                            lastBarIndex = Bars.GetBarIndex(lastBarTime);
                        }
                        else
                        {
                            lastBarIndex = GetNearestTimeBarIndex(lastBarTime);
                            if (int.MinValue != lastBarIndex)
                            {
                                lastBarIndex += 1;
                            }
                        }

                        if (int.MinValue == lastBarIndex)
                        {
                            return;
                        }

                            // There is no close flag of its own: ExtendPDHLine drives both the
                            // close extension and the close line's ExtendRight.
                            if (ExtendPDHLine && (lastBarIndex < ProcessingBarIndex - 1) && (lastBarIndex >= 0))
                            {
                                IHLineDrawing extendedLine = DrawingTools.DrawHLine("extendedPDC_" + lastBarIndex, lastClose);
                                extendedLine.Color = pdcColor;
                                extendedLine.Width = pdcLineWidth;
                                extendedLine.DashStyle = pdcDashStyle;
                                extendedLine.UseBarIndex = true;
                                extendedLine.LifeSpan = ProcessingBarIndex - lastBarIndex - 1;
                                extendedLine.StartTimeBarIndex = lastBarIndex;
                                extendedLine.ExtendRight = false;
                            }

                            IHLineDrawing drawLine = DrawingTools.DrawHLine("prevClose_" + ProcessingBarIndex, lastClose);
                            drawLine.Color = pdcColor;
                            drawLine.Width = pdcLineWidth;
                            drawLine.DashStyle = pdcDashStyle;
                            drawLine.UseBarIndex = true;
                            drawLine.LifeSpan = 1;
                            drawLine.StartTimeBarIndex = ProcessingBarIndex - 1;
                            drawLine.ExtendRight = ExtendPDHLine;


                            // Added after the CLOSE step's test, so one date can hold a close
                            // twice.
                            pdcHistoryData.Add(new HistData("a", lastClose, Time.GetValue(0).Date));

                        // Recorded closes are redrawn with no dif test, each with LifeSpan
                        // -lastBarIndex - 3; with lastBarIndex 41 that is -44.
                        foreach (var c in pdcHistoryData)
                        {
                            IHLineDrawing hLine = DrawingTools.DrawHLine("prevClose_" + c.HoldTime, c.HoldValue);
                            hLine.Color = pdcColor;
                            hLine.Width = pdcLineWidth;
                            hLine.DashStyle = openDashStyle;
                            hLine.LifeSpan = -lastBarIndex - 3;
                        }

                    }

                }
                #endregion

                #region prior day open

                if (Time.GetValue(0).Date != Time.GetValue(-1).Date) //this is for daily chart
                {
                    if (lastOpen >= 0)
                    {

                        // Last use of the same lookup; a miss here leaves only the open undrawn.
                        if (Bars.Instrument.GetTradingHours() != null)
                        {
                            lastBarIndex = Bars.GetBarIndex(lastBarTime);
                        }
                        else
                        {
                            lastBarIndex = GetNearestTimeBarIndex(lastBarTime);
                            if (int.MinValue != lastBarIndex)
                            {
                                lastBarIndex += 1;
                            }
                        }

                        if (int.MinValue == lastBarIndex)
                        {
                            return;
                        }

                            // The open line starts two bars back, at ProcessingBarIndex - 2, and
                            // gets no extension.
                            IHLineDrawing drawLine = DrawingTools.DrawHLine("prevOpen_" + ProcessingBarIndex, lastOpen);
                            drawLine.Color = openColor;
                            drawLine.Width = openLineWidth;
                            drawLine.DashStyle = openDashStyle;
                            drawLine.UseBarIndex = true;
                            drawLine.LifeSpan = 1;
                            drawLine.StartTimeBarIndex = ProcessingBarIndex - 2;
                            drawLine.ExtendLeft = false;


                        pdoHistoryData.Add(new HistData("a", lastOpen, Time.GetValue(0).Date));

                        foreach (var op in pdoHistoryData)
                        {
                            // Every pass puts its vertical line at the same bar,
                            // ProcessingBarIndex - 1, but under the entry's own date name.
                            IVLineDrawing extendedVLine = DrawingTools.DrawVLine("extendedOpen_" + op.HoldTime, ProcessingBarIndex - 1);
                            extendedVLine.Color = openColor;
                            extendedVLine.Width = openLineWidth;
                            extendedVLine.DashStyle = openDashStyle;
                            extendedVLine.LifeSpan = 0;
                            extendedVLine.ExtendRight = false;
                            extendedVLine.ExtendLeft = false;

                            // Recorded open starting at bar 0 with LifeSpan 0; its date name
                            // differs from the per-bar name used just above.
                            IHLineDrawing openLine = DrawingTools.DrawHLine("prevOpen_" + op.HoldTime, op.HoldValue);

                            openLine.Color = openColor;
                            openLine.Width = openLineWidth;
                            openLine.DashStyle = openDashStyle;
                            openLine.UseBarIndex = true;
                            openLine.LifeSpan = 0;
                            openLine.StartTimeBarIndex = 0;
                            openLine.ExtendRight = false;
                        }
  
                    }

                }
                #endregion


            }

            // prepare for next time through

            if (!Time.GetValue(0).Date.Equals(lastBarTime.Date))
            {
                // On a new date the current bar's open, high and low are left in the fields; the
                // next call's first step overwrites them.
                lastOpen = Open.GetValue(0);
                lastHigh = High.GetValue(0);
                lastLow = Low.GetValue(0);
                PrintDebug("New Day lastOpen@{0} = {1}", Time.GetValue(0).Date, lastOpen);
            }

            prevBarIndex = ProcessingBarIndex - 1;

        } // myClass


        /// <summary>
        /// Formats a price with Instrument.Digits decimals: with Digits 2, 1.23456 gives "1.23".
        /// </summary>
        public string format(double d)
        {
            return d.ToString("F" + Instrument.Digits);

        }

        #region Properties
        [Description("Show prices")]
        [Category("1 General Parameters")]
        [DisplayName("1.1 Show prices")]
        public bool ShowPrices { get; set; }

        [Description("Include Weekends")]
        [Category("1 General Parameters")]
        [DisplayName("1.2 include weekends")]
        public bool IncludeWeekends { get; set; }

        [Description("Days back")]
        [Category("1 General Parameters")]
        [DisplayName("1.3 days back")]
        public int DaysBack
        {
            get { return (daysBack); }
            // Negative values are stored as 0, and 0 sends myclass to the same-date branch instead
            // of the DaysBack loop.
            set { daysBack = Math.Max(0, value); }
        }

        [Description("Show today's open lines")]
        [Category("2 Open")]
        [DisplayName("2.1 Show open lines")]
        public bool ShowOpen
        {
            get { return (displayOpen); }
            set { displayOpen = value; }
        }
        /// <summary>
        /// String form of openColor for XML settings, since OpenColor is XmlIgnore;
        /// SerializableColor converts both ways.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializeOpen
        {
            get { return SerializableColor.ToString(openColor); }
            set { openColor = SerializableColor.FromString(value); }
        }

        [Description("Color of open lines")]
        [XmlIgnore()]
        [Category("2 Open")]
        [DisplayName("2.2 Color")]
        public Color OpenColor
        {
            get { return openColor; }
            set { openColor = value; }
        }

        [Description("Style of open lines")]
        [Category("2 Open")]
        [DisplayName("2.3 Style")]
        public DashStyle OpenDashStyle
        {
            get { return openDashStyle; }
            set { openDashStyle = value; }
        }

        [Description("Width of open lines")]
        [Category("2 Open")]
        [DisplayName("2.4 Width")]
        public int OpenLineWidth
        {
            get { return (openLineWidth); }
            // Widths below 0 are stored as 0; the other width setters do the same.
            set { openLineWidth = Math.Max(0, value); }
        }

        [Description("Show prior day's high lines")]
        [Category("3 High")]
        [DisplayName("3.1 Show high lines")]
        public bool ShowPDH
        {
            get { return (displayPDH); }
            set { displayPDH = value; }
        }

        [Description("Extend all valid high lines to the right")]
        [Category("3 High")]
        [DisplayName("3.2 Extend high lines")]
        public bool ExtendPDHLine
        {
            get { return (extendPDHLine); }
            set { extendPDHLine = value; }
        }

        /// <summary>
        /// Persists pdhColor as text in place of the XmlIgnore PDHColor.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializePDH
        {
            get { return SerializableColor.ToString(pdhColor); }
            set { pdhColor = SerializableColor.FromString(value); }
        }

        [Description("Color of high lines")]
        [XmlIgnore()]
        [Category("3 High")]
        [DisplayName("3.3 Color")]
        public Color PDHColor
        {
            get { return pdhColor; }
            set { pdhColor = value; }
        }

        [Description("Style of high lines")]
        [Category("3 High")]
        [DisplayName("3.4 Style")]
        public DashStyle PDHDashStyle
        {
            get { return pdhDashStyle; }
            set { pdhDashStyle = value; }
        }

        [Description("Width of high line")]
        [Category("3 High")]
        [DisplayName("3.5 Width")]
        public int PDHLineWidth
        {
            get { return (pdhLineWidth); }
            set { pdhLineWidth = Math.Max(0, value); }
        }

        [Description("Show prior day's low")]
        [Category("4 Low")]
        [DisplayName("4.1 Show low lines")]
        public bool ShowPDL
        {
            get { return (displayPDL); }
            set { displayPDL = value; }
        }

        [Description("Extend all valid low lines to the right")]
        [Category("4 Low")]
        [DisplayName("4.2 Extend low lines")]
        public bool ExtendPDLLine
        {
            get { return (extendPDLLine); }
            set { extendPDLLine = value; }
        }

        /// <summary>
        /// Persists pdlColor as text in place of the XmlIgnore PDLColor.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializePDL
        {
            get { return SerializableColor.ToString(pdlColor); }
            set { pdlColor = SerializableColor.FromString(value); }
        }

        [Description("Color of low lines")]
        [XmlIgnore()]
        [Category("4 Low")]
        [DisplayName("4.3 Color")]
        public Color PDLColor
        {
            get { return pdlColor; }
            set { pdlColor = value; }
        }

        [Description("Style of low lines")]
        [Category("4 Low")]
        [DisplayName("4.4 Style")]
        public DashStyle PDLDashStyle
        {
            get { return pdlDashStyle; }
            set { pdlDashStyle = value; }
        }

        [Description("Width of low lines")]
        [Category("4 Low")]
        [DisplayName("4.5 Width")]
        public int PDLLineWidth
        {
            get { return (pdlLineWidth); }
            set { pdlLineWidth = Math.Max(0, value); }
        }

        [Description("Show prior day's closes")]
        [Category("5 Close")]
        [DisplayName("5.1 Show close lines")]
        public bool ShowPDC
        {
            get { return (displayPDC); }
            set { displayPDC = value; }
        }

        /// <summary>
        /// Persists pdcColor as text in place of the XmlIgnore PDCColor.
        /// </summary>
        [Browsable(false)]
        public string ColorSerializePDC
        {
            get { return SerializableColor.ToString(pdcColor); }
            set { pdcColor = SerializableColor.FromString(value); }
        }

        [Description("Color of close lines")]
        [XmlIgnore()]
        [Category("5 Close")]
        [DisplayName("5.2 Color")]
        public Color PDCColor
        {
            get { return pdcColor; }
            set { pdcColor = value; }
        }

        [Description("Style of close lines")]
        [Category("5 Close")]
        [DisplayName("5.3 Style")]
        public DashStyle PDCDashStyle
        {
            get { return pdcDashStyle; }
            set { pdcDashStyle = value; }
        }

        [Description("Width of close lines")]
        [Category("5 Close")]
        [DisplayName("5.4 Width")]
        public int PDCLineWidth
        {
            get { return (pdcLineWidth); }
            set { pdcLineWidth = Math.Max(0, value); }
        }

        #endregion
    }
}
