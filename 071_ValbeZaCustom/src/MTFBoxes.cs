/*
 * Draws on the chart one rectangle per bar of a higher time frame (Tf2), spanning that bar's high
 * to low from its start up to the current chart bar, coloured by whether it closed above, below or
 * at its open. OnBarsRequirements registers Tf2 so its bars can be loaded. OnStart stores the
 * chart's and Tf2's time frames and resets the first-bar flag. OnCalculate then finds the Tf2 bar
 * that holds each chart bar and hands its values to DrawBar. Because a box's tag comes from its
 * start time, every chart bar inside the same Tf2 bar redraws that one box out to the latest bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Custom;
using ValbeZa.Helper;



namespace ValbeZa.Custom
{
    [Description("Description TBD")]
    public class MTFBoxes : LicensedIndicatorBase
    {
        /// <summary>
        /// tfLevel1 is the chart's time frame and tfLevel2 the box time frame; both are set in
        /// OnStart and compared in CheckInputParameterSettings.
        /// </summary>
        ITimeFrame tfLevel1, tfLevel2;
        /// <summary>
        /// isFirstBar stays true until the first box is drawn, so only boxes before that one can be
        /// skipped by the first-box test.
        /// </summary>
        bool hasBeenCalculated, isFirstBar;
        Color upColor, downColor, dojiColor;
        int boxOpacity, bodyOpacity;
    
        #region Properties

        [Browsable(false)]
        public override ITimeFrame TimeFrame { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public override bool IsShowInDataBox { get; set; }

        /// <summary>
        /// Colors are stored in the XML settings as HTML color strings through these hidden
        /// properties, since the Color properties carry XmlIgnore.
        /// </summary>
        [Browsable(false)]
        public string UpColorSerialize
        {
            get { return ColorTranslator.ToHtml(upColor); }
            set { upColor = ColorTranslator.FromHtml(value); }
        }


        [CategoryVisual]
        [DisplayName("3 Up Color")]
        [Description("Color of rising MTF-Box")]
        [XmlIgnore]
        public Color UpColor
        {
            get { return upColor; }
            set { upColor = value; }
        }


        [Browsable(false)]
        public string DownColorSerialize
        {
            get { return ColorTranslator.ToHtml(downColor); }
            set { downColor = ColorTranslator.FromHtml(value); }
        }

        [CategoryVisual]
        [DisplayName("4 Down Color")]
        [Description("Color of falling MTF-Box")]
        [XmlIgnore]
        public Color DownColor
        {
            get { return downColor; }
            set { downColor = value; }
        }



        [Browsable(false)]
        public string DojiColorSerialize
        {
            get { return ColorTranslator.ToHtml(dojiColor); }
            set { dojiColor = ColorTranslator.FromHtml(value); }
        }

        [CategoryVisual]
        [DisplayName("5 Doji Color")]
        [Description("Color of Doji MTF-Box (Open and Close are equal)")]
        [XmlIgnore]
        public Color DojiColor
        {
            get { return dojiColor; }
            set { dojiColor = value; }
        }


       

        /// <summary>
        /// Passed as the alpha of the box rectangle; a value outside 0 to 255 makes
        /// CheckInputParameterSettings fail, so nothing is drawn.
        /// </summary>
        [CategoryVisual]
        [DisplayName("6 Box Opacity")]
        [Description("Opacity (transparecy) of MTF-Box. 0 = fully transparent, 255 = opaque")]
        public int BoxOpacity
        {
            get { return boxOpacity; }
            set { boxOpacity = value; }
        }

        [CategoryVisual]
        [DisplayName("7 Body Opacity")]
        [Description("Opacity (transparecy) of Body. 0 = fully transparent, 255 = opaque")]
        public int BodyOpacity
        {
            get { return bodyOpacity; }
            set { bodyOpacity = value; }
        }


        [CategoryVisual]
        [ParameterAttribute]
        [DisplayName("1 Box TimeFrame")]
        [Description("Second TimeFrame")]
        [RefreshDisplay]
        [RefreshProperties(RefreshProperties.All)]
        [TypeConverter(typeof(TimeFrameConverterWithStandartValues))]
        public TimeFrame Tf2 { get; set; }

        [CategoryVisual]
        [DisplayName("2 Mark candles body")]
        [Description("If true, the 2. TimeFrame candles body will be marked.")]
        public bool MarkCandlesBody { get; set; }
        #endregion

        /// <summary>
        /// Defaults: green, red and gray boxes, box opacity 40 and body opacity 80 out of 255, and
        /// a one-day box time frame.
        /// </summary>
        public MTFBoxes()
        {
            upColor = Color.Green;
            downColor = Color.Red;
            dojiColor = Color.Gray;
            boxOpacity = 40;
            bodyOpacity = 80;
            Tf2 = new ValbeZa.Plugins.TimeFrame(DatafeedHistoryPeriodicity.Day, 1);
        }

        /// <summary>
        /// The box time frame's bars, beside the chart's.
        /// </summary>
        protected override void OnBarsRequirements()
        { 
            // With no Tf2 no extra bars are requested, and OnCalculate then stops at the parameter
            // check because tfLevel2 is null.
            if (Tf2 != null)
                Add(Tf2);
        }

        protected override void OnInit()
        {
            IsOverlay = true;
        }

    
        protected override void OnStart()
        {
            // With no Bars, tfLevel1 is null and CheckInputParameterSettings fails, so no box is
            // drawn.
            tfLevel1 = Bars != null ? Bars.TimeFrame : null;
            tfLevel2 = Tf2;
            hasBeenCalculated = false;
            isFirstBar = true;
        }

        public override bool IsReleased()
        {
            // The predicate accepts any instance, so the result rests on IsAuthorizedInstance
            // alone.
            return IsAuthorizedInstance(instance => true);
        }

        /// <summary>
        /// Draws the box of the Tf2 bar that holds the current bar: its high to low over its time,
        /// coloured by its direction, and with MarkCandlesBody its open to close body. The first
        /// box is left out while the chart holds only its end.
        /// </summary>
        protected override void OnCalculate()
        {
            if (!IsReleased())
            {
                // A watermark is shown in place of the boxes.
                AddWatermark();
                return;
            }
            // Also stops while the box bars are not present in MultiBars.
            if (!CheckInputParameterSettings() || !MultiBars.IsBarsExists(tfLevel2))
                return;
            IBars boxBars = MultiBars.GetBars(tfLevel2);
            // index is the Tf2 bar holding the current chart bar's time; a negative index skips
            // the bar.
            int index = boxBars.GetBarIndex(Time[0]);
            if (index < 0)
                return;
            DateTime boxStart = boxBars.GetTime(index);
            // The chart holds only the end of the first box: it is left out.
            if (isFirstBar && boxStart < Bars.GetTime(0))
                return;
            isFirstBar = false;
            hasBeenCalculated = true;
            double open = boxBars.GetOpen(index);
            double close = boxBars.GetClose(index);
            // Example: open 100 with close 102 gives "Up", close 98 gives "Down", close 100 gives
            // "Doji".
            string boxType = close > open ? "Up" : close < open ? "Down" : "Doji";
            // The body is centred at (open + close) / 2 with height |close - open|; open 100 and
            // close 102 give centre 101 and height 2, so the body spans 100 to 102.
            DrawBar(boxType, boxStart, boxBars.GetHigh(index), Time[0], boxBars.GetLow(index), (open + close) / 2, Math.Abs(close - open));
        }


        /// <summary>
        /// One box per Tf2 bar (tagged by its start, so later bars of it redraw the same box) from
        /// barTime to BoxTime, boxTop to boxBot; the body is boxWidth high around boxCenter.
        /// </summary>
        void DrawBar(string BoxType, DateTime barTime, double boxTop, DateTime BoxTime, double boxBot, double boxCenter, double boxWidth)
        {
            // Any type other than "Up" or "Down" takes the doji color.
            Color color = BoxType == "Up" ? upColor : BoxType == "Down" ? downColor : dojiColor;
            string tag = "MTFBox" + barTime.Ticks;
            // Fill and outline share the color, and boxOpacity is passed as its alpha.
            AddChartRectangle(tag, false, barTime, boxTop, BoxTime, boxBot, color, color, boxOpacity, false);
            // The body uses its own tag suffix, so it is drawn beside the box instead of replacing
            // it.
            if (MarkCandlesBody)
                AddChartRectangle(tag + "Body", false, barTime, boxCenter + boxWidth / 2, BoxTime, boxCenter - boxWidth / 2, color, color, bodyOpacity, false);
        }

        //returns true if valid paramater are given
        bool CheckInputParameterSettings()
        {
            // The boxes need a time frame above the chart's, and opacities that are alpha values.
            return tfLevel2 != null && tfLevel1 != null && tfLevel2.CompareTo(tfLevel1) > 0
                && boxOpacity >= 0 && boxOpacity <= 255 && bodyOpacity >= 0 && bodyOpacity <= 255;
        }
        #region ~ToString

        public override string ToString()
        {
            // The box time frame is shown in the chart label.
            return "MTFBoxes (" + Tf2 + ")";
        }

        #endregion
     
    }

}
