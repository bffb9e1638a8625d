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
        ITimeFrame tfLevel1, tfLevel2;
        bool hasBeenCalculated, isFirstBar;
        /// <summary>
        /// Backing fields shared by each Color property and its string twin, so setting either form
        /// changes the same colour.
        /// </summary>
        Color upColor, downColor, dojiColor;
        int boxOpacity, bodyOpacity;
    
        #region Properties

        /// <summary>
        /// Hidden from the property grid, so the box timeframe is chosen only through Tf2.
        /// </summary>
        [Browsable(false)]
        public override ITimeFrame TimeFrame { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public override bool IsShowInDataBox { get; set; }

        /// <summary>
        /// The string twin is the form that gets saved, because UpColor carries XmlIgnore. A known
        /// colour such as Red is written by its name, and FromHtml reads that name back.
        /// </summary>
        [Browsable(false)]
        public string UpColorSerialize
        {
            get { return upColor.ToKnownColor().ToString(); }
            set { upColor = ColorTranslator.FromHtml(value); }
        }


        /// <summary>
        /// The numeric prefix on each display name sets the order in which the settings are listed
        /// in the property grid.
        /// </summary>
        [CategoryVisual]
        [DisplayName("3 Up Color")]
        [Description("Color of rising MTF-Box")]
        [XmlIgnore]
        public Color UpColor
        {
            get { return upColor; }
            set { upColor = value; }
        }


        /// <summary>
        /// Saved form of DownColor; it follows the same name round trip as UpColorSerialize.
        /// </summary>
        [Browsable(false)]
        public string DownColorSerialize
        {
            get { return downColor.ToKnownColor().ToString(); }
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



        /// <summary>
        /// Saved form of DojiColor; it follows the same name round trip as UpColorSerialize.
        /// </summary>
        [Browsable(false)]
        public string DojiColorSerialize
        {
            get { return dojiColor.ToKnownColor().ToString(); }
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
        /// This value is used as alpha: 0 is fully transparent and 255 is opaque.
        /// </summary>
        [CategoryVisual]
        [DisplayName("6 Box Opacity")]
        [Description("Opacity (transparecy) of MTF-Box. 0 = fully transparent, 255 = opaque")]
        public int BoxOpacity
        {
            get { return boxOpacity; }
            set { boxOpacity = value; }
        }

        /// <summary>
        /// This value is also alpha, from 0 (fully transparent) to 255 (opaque), and it is kept
        /// apart from BoxOpacity so the body can be shaded differently from the box.
        /// </summary>
        [CategoryVisual]
        [DisplayName("7 Body Opacity")]
        [Description("Opacity (transparecy) of Body. 0 = fully transparent, 255 = opaque")]
        public int BodyOpacity
        {
            get { return bodyOpacity; }
            set { bodyOpacity = value; }
        }


        /// <summary>
        /// RefreshProperties.All makes the grid read every property again after a change. The
        /// converter supplies the list of standard timeframes to choose from.
        /// </summary>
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

        protected override void OnBarsRequirements()
        { 
        }

        protected override void OnInit()
        {
        }

    
        protected override void OnStart()
        {
        }

        public override bool IsReleased()
        {
            // The predicate accepts every instance, so the result rests on IsAuthorizedInstance
            // alone.
            return IsAuthorizedInstance(instance => true);
        }

        protected override void OnCalculate()
        {
        }


        void DrawBar(string BoxType, DateTime barTime, double boxTop, DateTime BoxTime, double boxBot, double boxCenter, double boxWidth)
        {
        }

        //returns true if valid paramater are given
        bool CheckInputParameterSettings()
        {
            return true;
        }
        #region ~ToString

        public override string ToString()
        {
            return null;
        }

        #endregion
     
    }

}
