/*
 * Holds a chart action bar's settings in a shape XmlSerializer can read and write: flags as
 * attributes, lists as elements, and entry escorts turned into one string each through
 * ChartBuySellEntrySignalDesc's Serialize and Deserialize. Clone makes a deep copy. Equals
 * compares two instances and leaves the indicator comparison to the indicator found through the
 * core's indicator manager. The static string helpers join and split escorts so they can also be
 * kept in one text block. Clone, Equals and the escort property need the lists they read to be
 * set, since the calls they make on a null list throw.
 */
#region Using

using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

using ValbeZa.Helper;
using ValbeZa.Plugins;

#endregion

namespace ValbeZa.Controls
{
    [Serializable]
    public class ChartActionBarSettings : SettingsBase<ChartActionBarSettings>
    {
        // temporary storage for updgrade support
        private int[] _drawings;

        private List<ActionBarChartDrawingDesc> _chartDrawings;
        private  List<ChartBuySellEntrySignalDesc> _chartEntryEscorts;
        private bool _showTFSlider;
        private bool _showTradingPadsPanel;
        private ChartActionBarVisibility _actionBarVisibility;
        private List<ChartQuickIndicator> _indicators;
        private List<TimeFrame> _timeFrames;
        private List<string> _instrumentLists;
        private List<string> _priceStyles;
        private List<string> _orderTemplates;

        [XmlAttribute]
        public bool ShowTFSlider
        {
            get { return _showTFSlider; }
            set { _showTFSlider = value; }
        }

        [XmlAttribute]
        public bool ShowTradingPadsPanel
        {
            get { return _showTradingPadsPanel; }
            set { _showTradingPadsPanel = value; }
        }

        [XmlAttribute]
        public ChartActionBarVisibility ActionBarVisibility
        {
            get { return _actionBarVisibility; }
            set { _actionBarVisibility = value; }
        }

        [XmlElement]
        public List<ChartQuickIndicator> Indicators
        {
            get { return _indicators; }
            set { _indicators = value; }
        }

        /// <summary>
        /// XmlSerializer writes this array in place of the ignored list. The getter serializes each
        /// escort to a string, so two escorts give two ChartEntryEscorts elements. The setter
        /// parses them back and drops blank ones.
        /// </summary>
        [XmlElement("ChartEntryEscorts")]
        public string[] XmlChartEntryEscorts
        {
            get {  return ChartEntryEscortToStrings(ChartEntryEscorts).ToArray();}
            set { ChartEntryEscorts = ChartEntryEscortsFromStrings(value); }
        }

        /// <summary>
        /// Kept out of XML so the escorts are written only once, as strings, through
        /// XmlChartEntryEscorts.
        /// </summary>
        [XmlIgnore]
        public List<ChartBuySellEntrySignalDesc> ChartEntryEscorts
        {
            get { return _chartEntryEscorts; }
            set { _chartEntryEscorts = value;  }
        }

        [XmlElement]
        public List<TimeFrame> TimeFrames
        {
            get { return _timeFrames; }
            set { _timeFrames = value; }
        }

        [XmlElement]
        public List<string> InstrumentLists
        {
            get { return _instrumentLists; }
            set { _instrumentLists = value; }
        }

        /// <summary>
        /// Used for backward compatibility
        /// </summary>
        [XmlElement]
        [System.Obsolete("Used for backward compatibility")]
        [DefaultValue(null)]
        public int[] Drawings
        {
            get { return _drawings; }
            set { _drawings = value; }
        }

        /// <summary>
        /// DefaultValue(null) leaves this element out of written XML while the list is null.
        /// </summary>
        [XmlElement]
        [DefaultValue(null)]
        public List<ActionBarChartDrawingDesc> ChartDrawings
        {
            get { return _chartDrawings; }
            set { _chartDrawings = value; }
        }

        [XmlElement]
        public List<string> PriceStyles
        {
            get { return _priceStyles; }
            set { _priceStyles = value; }
        }

        [XmlElement]
        public List<string> OrderTemplates
        {
            get { return _orderTemplates; }
            set { _orderTemplates = value; }
        }

        /// <summary>
        /// required for xml serialization
        /// </summary>
        public ChartActionBarSettings()
            : base()
        {}

        /// <summary>
        /// Neither constructor fills the lists, so they stay null until set by XmlSerializer or by
        /// the caller.
        /// </summary>
        public ChartActionBarSettings(IPreferenceManager preferenceManager)
            : base(preferenceManager)
        {}

        /// <summary>
        /// Indicators, time frames, escorts and drawings are copied through each element's own
        /// Clone, so the copy shares none of those objects. The string lists only need new lists,
        /// because strings cannot change.
        /// </summary>
        public override ChartActionBarSettings Clone()
        {
            ChartActionBarSettings clonedChartActionBarSettings = new ChartActionBarSettings
                                                {
                                                    _showTFSlider = ShowTFSlider,
                                                    _showTradingPadsPanel = ShowTradingPadsPanel,
                                                    _actionBarVisibility = ActionBarVisibility,
                                                    _indicators = Indicators.Select( i => i.Clone() ).ToList(),
                                                    _timeFrames = TimeFrames.Select( t => t.Clone() ).ToList(),
                                                    _chartEntryEscorts = ChartEntryEscorts.Select( o => o.Clone()).ToList(),
                                                    _chartDrawings = ChartDrawings.Select( d => d.Clone()).ToList(),
                                                    _instrumentLists = new List<string>( InstrumentLists ),
                                                    _priceStyles = new List<string>(PriceStyles),
                                                    _orderTemplates = new List<string>( OrderTemplates )
                                                };

            return clonedChartActionBarSettings;
        }

        /// <summary>
        /// Lists compare in order, so the same indicators in another order are unequal. Indicators
        /// are matched by position once the counts agree, each pair going through
        /// EqualsChartQuickIndicators; the other lists use their elements' Equals.
        /// </summary>
        public bool Equals(ICore core, ChartActionBarSettings other)
        {
            // Visibility and trading pads must both match, unless one side's visibility is
            // Workspace while the other side hides the pads. For example, Workspace with pads
            // shown against another visibility with pads hidden still counts as equal.
            return ShowTFSlider == other.ShowTFSlider &&

                Indicators.Count == other.Indicators.Count &&

                Indicators.Select((o, i) => new {o, i}).All(b => EqualsChartQuickIndicators(core, b.o, other.Indicators[b.i])) &&

                TimeFrames.SequenceEqual(other.TimeFrames) &&

                ChartEntryEscorts.SequenceEqual(other.ChartEntryEscorts) &&

                ChartDrawings.SequenceEqual(other.ChartDrawings) &&

                ((ActionBarVisibility == other.ActionBarVisibility &&
                  ShowTradingPadsPanel == other.ShowTradingPadsPanel) 
                 ||
                 (ActionBarVisibility == ChartActionBarVisibility.Workspace && other.ShowTradingPadsPanel == false) 
                 ||
                 (other.ActionBarVisibility == ChartActionBarVisibility.Workspace && ShowTradingPadsPanel == false)) &&
                
                InstrumentLists.SequenceEqual(other.InstrumentLists) &&

                PriceStyles.SequenceEqual(other.PriceStyles) &&

                OrderTemplates.SequenceEqual(other.OrderTemplates) ;
        }

        public static bool EqualsChartQuickIndicators(ICore core, ChartQuickIndicator indicator1,
                                                      ChartQuickIndicator indicator2)
        {
            // Indicators of different types are unequal without asking the manager, so the manager
            // is consulted only when the types match.
            if (indicator1.IndicatorTypeReference != indicator2.IndicatorTypeReference) return false;

            // The indicator registered for that type decides how two of its settings compare.
            Indicator originalIndicator = core.IndicatorManager.GetIndicator(indicator1.IndicatorTypeReference);

            return originalIndicator.EqualsSettings(indicator1.IndicatorSettings, indicator2.IndicatorSettings);
        }

        public static string ChartEntryEscortsToString(IEnumerable<ChartBuySellEntrySignalDesc> escorts)
        {
            // Joins with STR_LineFeed, so escorts serialized as a and b give a, the separator,
            // then b; ChartEntryEscortsFromString splits this back apart.
            return string.Join(ChartBuySellEntrySignalDesc.STR_LineFeed, ChartEntryEscortToStrings(escorts));
        }

        public static IEnumerable<string> ChartEntryEscortToStrings(IEnumerable<ChartBuySellEntrySignalDesc> escorts)
        {
            // Lazy: nothing is serialized until the result is enumerated, as ToArray does in
            // XmlChartEntryEscorts.
            return escorts.Select( e => ChartBuySellEntrySignalDesc.Serialize(e));
        }

        /// <summary>
        /// Parses string into list
        /// </summary>
        /// <param name="escortsStr"></param>
        /// <returns></returns>
        public static List<ChartBuySellEntrySignalDesc> ChartEntryEscortsFromString(string escortsStr)
        {
            // Splits on either the escort separator or the system newline, so text broken with
            // either one parses. Empty pieces between adjacent separators are dropped.
            return ChartEntryEscortsFromStrings(
                    escortsStr.Split(
                            new[] {ChartBuySellEntrySignalDesc.STR_LineFeed, Environment.NewLine},
                            StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Parses string array into list
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        public static List<ChartBuySellEntrySignalDesc> ChartEntryEscortsFromStrings(string[] lines)
        {
            // Whitespace-only lines are skipped, so lines a, blank and b yield two escorts. ToList
            // parses at once, so any Deserialize exception surfaces here.
            return lines
                    .Where(l => !string.IsNullOrWhiteSpace(l.Trim()))       // omit empty strings
                    .Select(ChartBuySellEntrySignalDesc.Deserialize)        // parse string to ChartBuySellEntrySignalDesc
                    .ToList();
        }
    }
}
