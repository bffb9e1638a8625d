using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ValbeZa.API;
using ValbeZa.Helper;
#if UNRESOLVED_API // the options helper stands in 010's program, which this part does not reference
using ValbeZa.OptionsHelper;
#endif
using ValbeZa.Plugins;
using System.Xml.Serialization;

namespace ValbeZa.Custom.Indicators
{
    /// <summary>
    /// Base for indicators that expose one data series per option value. Each value pairs a hidden
    /// output series with a "Show" switch in the "Option Update" group.
    /// </summary>
    public abstract class OptionMultiSeriesSelectorBase : OptionInstrumentSelectorByParamsBase
    {
        #region Input Parameters

        /// <summary>
        /// Output series are runtime data. XmlIgnore keeps them out of saved indicator settings,
        /// and Browsable(false) keeps them off the property grid.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public DataSeries Ask { get { return GetOutput(OptionUpdateType.Ask); } }
        /// <summary>
        /// The same attribute pair applies to every output series below, in whichever order the
        /// attributes are listed.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public DataSeries AskSize { get { return GetOutput(OptionUpdateType.AskSize); } }
        [XmlIgnore, Browsable(false)]
        public DataSeries Bid { get { return GetOutput(OptionUpdateType.Bid); } }
        [Browsable(false), XmlIgnore]
        public DataSeries BidSize { get { return GetOutput(OptionUpdateType.BidSize); } }
        [XmlIgnore, Browsable(false)]
        public DataSeries Last { get { return GetOutput(OptionUpdateType.Last); } }
        /// <summary>
        /// Named OptionVolume rather than Volume. It is paired with the ShowVolume switch.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public DataSeries OptionVolume { get { return GetOutput(OptionUpdateType.Volume); } }
        [Browsable(false), XmlIgnore]
        public DataSeries Delta { get { return GetOutput(OptionUpdateType.Delta); } }
        [Browsable(false), XmlIgnore]
        public DataSeries Gamma { get { return GetOutput(OptionUpdateType.Gamma); } }
        [Browsable(false), XmlIgnore]
        public DataSeries Vega { get { return GetOutput(OptionUpdateType.Vega); } }
        [Browsable(false), XmlIgnore]
        public DataSeries Theta { get { return GetOutput(OptionUpdateType.Theta); } }
        [Browsable(false), XmlIgnore]
        public DataSeries ImpliedVolatility { get { return GetOutput(OptionUpdateType.ImpliedVolatility); } }
        [Browsable(false), XmlIgnore]
        public DataSeries OpenInterest { get { return GetOutput(OptionUpdateType.OpenInterest); } }

        /// <summary>
        /// Each Show switch is public and has no XmlIgnore, so it appears in the property grid
        /// under "Option Update" and takes part in XML serialization of the settings.
        /// </summary>
        [DisplayName("Show Ask")]
        [Category("Option Update")]
        public bool ShowAsk { get { return IsShown(OptionUpdateType.Ask); } set { SetShown(OptionUpdateType.Ask, value); } }
        [Category("Option Update")]
        [DisplayName("Show Ask Size")]
        public bool ShowAskSize { get { return IsShown(OptionUpdateType.AskSize); } set { SetShown(OptionUpdateType.AskSize, value); } }
        [Category("Option Update")]
        [DisplayName("Show Bid")]
        public bool ShowBid { get { return IsShown(OptionUpdateType.Bid); } set { SetShown(OptionUpdateType.Bid, value); } }
        [DisplayName("Show Bid Size")]
        [Category("Option Update")]
        public bool ShowBidSize { get { return IsShown(OptionUpdateType.BidSize); } set { SetShown(OptionUpdateType.BidSize, value); } }
        [DisplayName("Show Last")]
        [Category("Option Update")]
        public bool ShowLast { get { return IsShown(OptionUpdateType.Last); } set { SetShown(OptionUpdateType.Last, value); } }
        /// <summary>
        /// ShowVolume controls the OptionVolume series.
        /// </summary>
        [DisplayName("Show Volume")]
        [Category("Option Update")]
        public bool ShowVolume { get { return IsShown(OptionUpdateType.Volume); } set { SetShown(OptionUpdateType.Volume, value); } }
        [DisplayName("Show Delta")]
        [Category("Option Update")]
        public bool ShowDelta { get { return IsShown(OptionUpdateType.Delta); } set { SetShown(OptionUpdateType.Delta, value); } }
        [Category("Option Update")]
        [DisplayName("Show Gamma")]
        public bool ShowGamma { get { return IsShown(OptionUpdateType.Gamma); } set { SetShown(OptionUpdateType.Gamma, value); } }
        [Category("Option Update")]
        [DisplayName("Show Vega")]
        public bool ShowVega { get { return IsShown(OptionUpdateType.Vega); } set { SetShown(OptionUpdateType.Vega, value); } }
        [DisplayName("Show Theta")]
        [Category("Option Update")]
        public bool ShowTheta { get { return IsShown(OptionUpdateType.Theta); } set { SetShown(OptionUpdateType.Theta, value); } }
        [Category("Option Update")]
        [DisplayName("Show Implied Volatility")]
        public bool ShowImpliedVolatility { get { return IsShown(OptionUpdateType.ImpliedVolatility); } set { SetShown(OptionUpdateType.ImpliedVolatility, value); } }
        [DisplayName("Show Open Interest")]
        [Category("Option Update")]
        public bool ShowOpenInterest { get { return IsShown(OptionUpdateType.OpenInterest); } set { SetShown(OptionUpdateType.OpenInterest, value); } }

        #endregion

        /// <summary>
        /// The option fields in the order of their outputs.
        /// </summary>
        private static readonly OptionUpdateType[] Fields =
        {
            OptionUpdateType.Ask, OptionUpdateType.AskSize, OptionUpdateType.Bid, OptionUpdateType.BidSize,
            OptionUpdateType.Last, OptionUpdateType.Volume, OptionUpdateType.Delta, OptionUpdateType.Gamma,
            OptionUpdateType.Vega, OptionUpdateType.Theta, OptionUpdateType.ImpliedVolatility, OptionUpdateType.OpenInterest
        };

        private static readonly Color[] FieldColors =
        {
            Color.Red, Color.Salmon, Color.Green, Color.LightGreen, Color.Blue, Color.Gray,
            Color.Orange, Color.Purple, Color.Brown, Color.Olive, Color.Teal, Color.Black
        };

        private OptionUpdateType _hiddenFields = OptionUpdateType.None;

        /// <summary>
        /// The name the outputs and caption give the series, the indicator's type name by default.
        /// </summary>
        protected string DataSeriesName { get; set; }

        /// <summary>
        /// The value chosen in each selector, by selector name.
        /// </summary>
        protected Dictionary<string, object> SelectorValues { get; } = new Dictionary<string, object>();

        /// <summary>
        /// Offers a value, shown as its label, in the named selector; the first value offered stays chosen until
        /// another is chosen (the list of labels a selector shows stands nowhere in the program).
        /// </summary>
        protected void AddSelectorValue(string selector, object value, string label)
        {
            if (!SelectorValues.ContainsKey(selector))
                SelectorValues[selector] = value;
        }

        protected override void OnInit()
        {
            base.OnInit();
            InitOutputDescriptors();
            InitCaption();
            InitOptions();
        }

        private bool IsShown(OptionUpdateType field) => (_hiddenFields & field) == 0;

        private void SetShown(OptionUpdateType field, bool shown)
        {
            _hiddenFields = shown ? _hiddenFields & ~field : _hiddenFields | field;
        }

        /// <summary>
        /// Adds an output for each option field, in the order of Fields, and plots the shown fields in theirs.
        /// </summary>
        protected void InitOutputDescriptors()
        {
            InputPlotGroupMap.Clear();
            for (int i = 0; i < Fields.Length; i++)
            {
                Add(new OutputDescriptor(FieldColors[i], $"{DataSeriesName ?? GetType().Name} {Fields[i]}"));
                if (IsShown(Fields[i]))
                    InputPlotGroupMap[Fields[i]] = Outputs[i];
            }
        }

        protected void InitCaption()
        {
            SetCaptionWithParameter($"{DataSeriesName ?? GetType().Name} {OptionType} {Strike} {Expiry}");
        }

        /// <summary>
        /// Maps one OptionUpdateType to its matching output series.
        /// </summary>
        protected DataSeries GetOutput(OptionUpdateType updateType)
        {
            int index = Array.IndexOf(Fields, updateType);
            return index >= 0 && index < Outputs.Count ? Outputs[index] : null;
        }
    }
}
