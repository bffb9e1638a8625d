using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.API.Properties;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.API
{
    /// <summary>
    /// A column that shows an indicator's output at the instrument's last bar: the indicator is calculated as a child
    /// of the column, over the column's bars and input.
    /// </summary>
    public class IndicatorColumn : ColumnBase
    {
        #region Variables

        private string _indicatorName;
        private IndicatorBase _indicator;
        private IndicatorBase _initialized;

        #endregion Variables

        #region Properties

        /// <summary>
        /// The indicator's name as the API manager lists it; the indicator is created by it when none is set.
        /// </summary>
        [ReadOnly(true)]
        [XmlAttribute]
        [CategoryGeneral]
        [Clonable(AllowAutoClone = false)]
        [DisplayNameLocalized(nameof(Resources.Str_IndicatorColumn_IndicatorName_DisplayName), typeof(Resources))]
        [DescriptionLocalized(nameof(Resources.Str_IndicatorColumn_IndicatorName_Description), typeof(Resources))]
        public virtual string IndicatorName
        {
            get { return _indicator != null ? _indicator.Name : _indicatorName; }
            set { _indicatorName = value; }
        }

        /// <summary>
        /// The output the column shows, by its plot or property name; none: the indicator's first output.
        /// </summary>
        [XmlAttribute]
        [CategoryGeneral]
        [DisplayNameLocalized(nameof(Resources.Str_IndicatorColumn_IndicatorValuePropertyName_DisplayName), typeof(Resources))]
        [DescriptionLocalized(nameof(Resources.Str_IndicatorColumn_IndicatorValuePropertyName_Description), typeof(Resources))]
        public string IndicatorValuePropertyName { get; set; }

        [XmlIgnore]
        [Browsable(false)]
        public IndicatorBase Indicator
        {
            get { return _indicator ?? (_indicator = CreateIndicator(_indicatorName) as IndicatorBase); }
            set { _indicator = value; }
        }

        [Browsable(false)]
        [XmlElement("Indicator")]
        public virtual IndicatorBase XmlIndicator
        {
            get { return _indicator; }
            set { _indicator = value; }
        }

        #endregion Properties

        #region Methods

        protected override void OnCalculate()
        {
            CalculateValue(Indicator, IndicatorValuePropertyName);
        }

        /// <summary>
        /// Calculates the indicator up to the bar the column is processing and takes the named output's value there.
        /// </summary>
        protected void CalculateValue(IndicatorBase indicator, string outputName)
        {
            if (indicator == null)
                return;
            if (_initialized != indicator)
            {
                indicator.InSeries = InSeries;
                InitializeChild(indicator);
                _initialized = indicator;
            }
            indicator.Update();
            IDataSeries series = indicator;
            if (!string.IsNullOrEmpty(outputName))
            {
                var index = indicator.OutputDescriptors.ToList().FindIndex(d => d.Name == outputName);
                series = index >= 0 ? indicator.Outputs[index] : indicator.GetType().GetProperty(outputName)?.GetValue(indicator) as IDataSeries ?? series;
            }
            Value = series[0];
        }

        public override string FormatValue(double value)
        {
            return double.IsNaN(value) ? string.Empty : value.ToString("F" + Decimals);
        }

        public override string DisplayName
        {
            get { return IndicatorName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }

        #endregion Methods
    }
}
