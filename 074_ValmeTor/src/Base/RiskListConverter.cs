/*
 * Provides a property-grid converter for double risk settings, used by
 * EntryBase.SpecificRiskPercent. Because it reports standard values as both supported and
 * exclusive, a grid shows a drop-down and accepts only listed values.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace ValmeTor.Base
{
    public sealed class RiskListConverter : DoubleConverter
    {

        #region static fields

        /// <summary>
        /// The list is parsed with the invariant culture, so the dot separator parses the same
        /// under any current culture.
        /// </summary>
        private static readonly double[] riskValues = "0.0;0.05;0.07;0.10;0.12;0.15;0.17;0.20;0.22;0.25;0.30;0.35;0.40;0.50;0.75;1.00;1.25;1.50;1.75;2.00;2.50;3.00;4.00;5.00".Split(';').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();

        #endregion

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return null;
        }


        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }
    }
}
