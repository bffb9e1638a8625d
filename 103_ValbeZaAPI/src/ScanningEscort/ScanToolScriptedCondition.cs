/*
 * Wraps a scripted condition as a scan tool, so that its own properties and the condition's input
 * parameters appear together in one property grid, with each edit sent back to the object that
 * owns the property. InitSeries builds one IndicatorSerie per condition output. GetLexem turns the
 * series still marked in use into indicator requests on a ScanLexemScriptedCondition. The
 * instrument and time frame come from the parent ScanToolSeries when there is one, and if this
 * tool's own values differ from them, the lexem records a request outside the watchlist or time
 * frame.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ValbeZa.Plugins;


namespace ValbeZa.API.ScanningEscort
{
    [DefaultProperty("Name")]
    internal sealed partial class ScanToolScriptedCondition : ScanTool
    {
        #region Variables

        private readonly ScriptedConditionBase _condition;
        private readonly List<IndicatorSerie> _series = new List<IndicatorSerie>();
        /// <summary>
        /// Null adds no suffix to TreeNodeText; -1 shows as "(Bar Closed)" and any other value as a
        /// bar count.
        /// </summary>
        private int? _barsAgo;
        #endregion
        
        #region Properties
        public List<IndicatorSerie> Series
        {
            get { return _series; }
        }

        public ScriptedConditionBase Condition
        {
            get { return _condition; }
        }

        public string Name
        {
            get { return _condition.Name; }
        }

        public int? BarsAgo
        {
            get { return _barsAgo; }
            set { _barsAgo = value; }
        }

        [Browsable(false)]
        public override string TreeNodeText
        {
            get
            {
                if (_condition == null) return "";

                string txt = _condition.Name;
                // A condition named Cross reads "Cross (3 bars ago)" with BarsAgo 3 and "Cross
                // (Bar Closed)" with -1.
                if (this.BarsAgo == -1) txt += " (Bar Closed)";
                else if (this.BarsAgo != null) txt += " (" + BarsAgo + " bars ago)";

                return txt;
            }
        }
        #endregion
        
        /// <summary>
        /// InUse is evaluated before Add, so only the output added while Count is 0 starts in use:
        /// outputs A, B, C give A true, B false, C false.
        /// </summary>
        private void InitSeries()
        {
            // The condition's output series; the first is used until another is chosen.
            foreach (var output in _condition.GetOutputValuesInformation(true))
                _series.Add(new IndicatorSerie { Name = output.Property.Name, InUse = _series.Count == 0 });
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Own properties are read with noCustomTypeDesc true so this override is not called
            // again. The condition contributes only properties matching InputParameterAttribute.
            var properties = TypeDescriptor.GetProperties(this, attributes, true).Cast<PropertyDescriptor>().ToList();
            properties.AddRange(TypeDescriptor.GetProperties(_condition, new Attribute[] { new InputParameterAttribute() }).Cast<PropertyDescriptor>());
            return new PropertyDescriptorCollection(properties.ToArray());
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The grid asks which object to edit: descriptors declared on this tool's type go to
            // the tool, and all others, the condition's input parameters, go to the condition.
            return pd.ComponentType.IsInstanceOfType(this) ? this : (object)_condition;
        }

        public override void ValueChanged(object changedObject, PropertyInfo property, object value)
        {

        }

        public override ScanLexem GetLexem()
        {
            ScanTool uplink = Uplink;

            // Inside a ScanToolSeries the parent's time frame and instrument are the reference;
            // otherwise the reference is this tool's own values, so neither can count as foreign.
            string tfStr = uplink is ScanToolSeries ? Convert.ToString(((ScanToolSeries)uplink).TimeFrame) 
                            : (TimeFrame != null ? TimeFrame.ToString() : "");

            string instrStr = uplink is ScanToolSeries ? (((ScanToolSeries)uplink).Instrument).ExportDescriptiveString() 
                            : (Instrument != null ? Instrument.ExportDescriptiveString() : "");

            // Foreign only when a reference exists and differs: parent Daily and own Daily gives
            // false, leaving OutsideTFRequest null.
            bool isForeignTf = tfStr != "" && Convert.ToString(TimeFrame) != tfStr;
            bool isForeignInstr = instrStr != "" && ((IInstrument)Instrument).ExportDescriptiveString() != instrStr;


            ScanLexemScriptedCondition lexem = new ScanLexemScriptedCondition(this);
            lexem.OutsideWatchlistRequest = isForeignInstr ? (IInstrument)Instrument : null;
            lexem.OutsideTFRequest = isForeignTf ? (TimeFrame as ITimeFrame) : null;

            // default indicators
            foreach (IndicatorSerie serie in Series.Where(s => s.InUse).ToList())
            {
                lexem.AddIndicator(TimeFrame as ITimeFrame, Instrument as IInstrument, serie.Name, true);
            }

            return lexem;
        }

        public override object Clone()
        {
            // The clone gets a new list, but its entries are the same IndicatorSerie objects, so
            // changing InUse on one tool shows in the other.
            ScanToolScriptedCondition clone = new ScanToolScriptedCondition(_condition);
            foreach (var item in _series)
            {
                clone.Series.Add(item);
            }
            clone._barsAgo = this._barsAgo;
            clone.Instrument = Instrument;
            clone.TimeFrame = TimeFrame;

            return clone;
        }

        public override string ToString()
        {
            return "Scipted Condition: " + TreeNodeText;
        }

        #region Nested types
        /// <summary>
        /// One output series of the condition, identified by property name. InUse starts true
        /// unless set, as InitSeries does.
        /// </summary>
        public class IndicatorSerie
        {
            private string _name;
            private bool _inUse = true;

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public bool InUse
            {
                get { return _inUse; }
                set { _inUse = value; }
            }
        }
        #endregion
    }
}
