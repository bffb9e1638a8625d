using System;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.TimeFrames
{
    /// <summary>
    /// A variable of an Ntb time frame whose raw value is calculated asynchronously per instrument
    /// and time frame.
    /// </summary>
    public interface INtbVariable : ICloneable, IFormattable
    {
        /// <summary>
        /// Gets the raw value of this variable. If IsValid equals to false, then it is 0.
        /// </summary>
        /// <value>The value.</value>
        double RawValue
        {
            get;
        }

        /// <summary>
        /// Calculates RawValue for the instrument and time frame.
        /// </summary>
        Task CalculateRawValueAsync(IInstrument instrument, ITimeFrame timeFrame);

        bool IsValid
        {
            get;
        }

        /// <summary>
        /// The kind of the variable: fixed, ATR or points.
        /// </summary>
        NtbVariableType TypeOfVariable { get; }

        /// <summary>
        /// The value as set, shown with DecimalPlaces decimals.
        /// </summary>
        double Value { get; }

        int DecimalPlaces { get; }

        /// <summary>
        /// True when the raw value should be recalculated.
        /// </summary>
        bool NeedsUpdate { get; }

        string ToString(IFormatProvider formatProvider);

        /// <summary>
        /// The kind of the variable, as the time frame parameters set and show it.
        /// </summary>
        NtbVariableType Type { get; set; }

        /// <summary>
        /// The value as set; the parameters' strings show it.
        /// </summary>
        double DefaultValue { get; }

        new INtbVariable Clone();
    }
}
