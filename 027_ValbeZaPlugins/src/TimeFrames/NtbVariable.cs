using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.TimeFrames
{
    /// <summary>
    /// A size of a bar type that is not based on time (brick, box, reversal): a fixed price, a
    /// number of the instrument's ticks, or a multiple of the average true range.
    /// </summary>
    public sealed class NtbVariable : INtbVariable
    {
        public NtbVariable(double value = 1, NtbVariableType type = NtbVariableType.Points, int decimalPlaces = 2)
        {
            Value = value;
            Type = type;
            DecimalPlaces = decimalPlaces;
            if (type == NtbVariableType.Fixed)
                RawValue = value;
        }

        [DisplayName("Value")]
        public double Value { get; set; }

        [Browsable(false)]
        public double DefaultValue => Value;

        [Browsable(false)]
        public NtbVariableType Type { get; set; }

        [Browsable(false)]
        public NtbVariableType TypeOfVariable => Type;

        [Browsable(false)]
        public int DecimalPlaces { get; set; }

        [Browsable(false)]
        public double RawValue { get; private set; }

        [Browsable(false)]
        public bool IsValid => Value > 0 && Type != NtbVariableType.None && Type != NtbVariableType.NotSet;

        [Browsable(false)]
        public bool NeedsUpdate => Type == NtbVariableType.Atr || RawValue <= 0;

        public async Task CalculateRawValueAsync(IInstrument instrument, ITimeFrame timeFrame)
        {
            switch (Type)
            {
                case NtbVariableType.Fixed:
                    RawValue = Value;
                    break;
                case NtbVariableType.Points:
                    RawValue = Value * instrument.TickSize;
                    break;
                case NtbVariableType.Atr:
                    RawValue = Value * await Core.Instance.HistoryManager.ATRAsync(instrument, timeFrame);
                    break;
                default:
                    RawValue = 0;
                    break;
            }
        }

        public override bool Equals(object obj)
        {
            var other = obj as NtbVariable;
            return other != null && other.Value.Equals(Value) && other.Type == Type;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode() * 397 ^ (int)Type;
        }

        public override string ToString()
        {
            return ToString(CultureInfo.CurrentCulture);
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return Value.ToString("F" + DecimalPlaces, formatProvider) + " " + Type;
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return ToString(formatProvider);
        }

        public INtbVariable Clone()
        {
            return (INtbVariable)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
