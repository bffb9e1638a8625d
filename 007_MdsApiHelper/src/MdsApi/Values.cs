using System;
using System.Text;

namespace MdsApi
{
    /// <summary>
    /// Base of the item values: each holds one primitive and converts it where the conversion is plain; any other
    /// conversion gives the type's undefined marker.
    /// </summary>
    [Serializable]
    internal abstract class Value : IValue
    {
        public abstract FieldType Type { get; }
        public abstract int Size { get; }
        public virtual bool AsBoolean() => AsInteger() != 0;
        public virtual int AsInteger() => Undef.APIUndefInt;
        public virtual long AsInt64() => AsInteger() == Undef.APIUndefInt ? Undef.APIUndefInt64 : AsInteger();
        public virtual string AsString() => null;
        public virtual byte[] AsBlob() => null;
        public virtual double AsDouble() => Undef.APIUndefDouble;
        public virtual float AsFloat() => (float)AsDouble();
        public virtual DateStruct AsDate() => Undef.APIUndefDate;
        public virtual TimeStruct AsTime() => Undef.APIUndefTime;
        public virtual DateTimeStruct AsDateTime() => Undef.APIUndefDateTime;
        public virtual DecimalStruct AsDecimal() => Undef.APIUndefDecimal;
        public virtual bool IsUndefined() => false;
    }

    [Serializable]
    internal sealed class ValueFlag : Value
    {
        public override FieldType Type => FieldType.Flag;
        public override int Size => 0;
        public override bool AsBoolean() => true;
    }

    [Serializable]
    internal sealed class ValueBoolean : Value
    {
        private readonly bool _value;
        public ValueBoolean(bool value) { _value = value; }
        public override FieldType Type => FieldType.Boolean;
        public override int Size => 1;
        public override bool AsBoolean() => _value;
        public override int AsInteger() => _value ? 1 : 0;
    }

    [Serializable]
    internal sealed class ValueInteger : Value
    {
        private readonly int _value;
        public ValueInteger(int value) { _value = value; }
        public override FieldType Type => FieldType.Int32;
        public override int Size => 4;
        public override int AsInteger() => _value;
        public override double AsDouble() => IsUndefined() ? Undef.APIUndefDouble : _value;
        public override string AsString() => _value.ToString();
        public override bool IsUndefined() => _value == Undef.APIUndefInt;
    }

    [Serializable]
    internal sealed class ValueInt64 : Value
    {
        private readonly long _value;
        public ValueInt64(long value) { _value = value; }
        public override FieldType Type => FieldType.Int64;
        public override int Size => 8;
        public override int AsInteger() => _value < int.MinValue || _value > int.MaxValue ? Undef.APIUndefInt : (int)_value;
        public override long AsInt64() => _value;
        public override double AsDouble() => IsUndefined() ? Undef.APIUndefDouble : _value;
        public override string AsString() => _value.ToString();
        public override bool IsUndefined() => _value == Undef.APIUndefInt64;
    }

    [Serializable]
    internal sealed class ValueDouble : Value
    {
        private readonly double _value;
        public ValueDouble(double value) { _value = value; }
        public override FieldType Type => FieldType.Double;
        public override int Size => 8;
        public override double AsDouble() => _value;
        public override string AsString() => _value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public override bool IsUndefined() => double.IsNegativeInfinity(_value);
    }

    [Serializable]
    internal sealed class ValueString : Value
    {
        private readonly string _value;
        public ValueString(string value) { _value = value ?? string.Empty; }
        public override FieldType Type => FieldType.String;
        public override int Size => Encoding.UTF8.GetByteCount(_value);
        public override string AsString() => _value;
        public override int AsInteger() => int.TryParse(_value, out int i) ? i : Undef.APIUndefInt;
        public override double AsDouble() => double.TryParse(_value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double d) ? d : Undef.APIUndefDouble;
    }

    [Serializable]
    internal sealed class ValueBlob : Value
    {
        private readonly byte[] _value;
        public ValueBlob(byte[] value) { _value = value ?? new byte[0]; }
        public override FieldType Type => FieldType.BLOB;
        public override int Size => _value.Length;
        public override byte[] AsBlob() => _value;
    }

    [Serializable]
    internal sealed class ValueDate : Value
    {
        private readonly DateStruct _value;
        public ValueDate(DateStruct value) { _value = value; }
        public override FieldType Type => FieldType.Date;
        public override int Size => 4;
        public override int AsInteger() => _value.AsIntegerDate();
        public override DateStruct AsDate() => _value;
        public override bool IsUndefined() => _value.Equals(Undef.APIUndefDate);
    }

    [Serializable]
    internal sealed class ValueTime : Value
    {
        private readonly TimeStruct _value;
        public ValueTime(TimeStruct value) { _value = value; }
        public override FieldType Type => FieldType.Time;
        public override int Size => 4;
        public override int AsInteger() => _value.AsIntegerTime();
        public override TimeStruct AsTime() => _value;
        public override bool IsUndefined() => _value.Equals(Undef.APIUndefTime);
    }

    [Serializable]
    internal sealed class ValueDateTime : Value
    {
        private readonly DateTimeStruct _value;
        public ValueDateTime(DateTimeStruct value) { _value = value; }
        public override FieldType Type => FieldType.DateTime;
        public override int Size => 8;
        public override DateStruct AsDate() => _value.GetDate();
        public override TimeStruct AsTime() => _value.GetTime();
        public override DateTimeStruct AsDateTime() => _value;
        public override bool IsUndefined() => _value.IsUndefined();
    }

    [Serializable]
    internal sealed class ValueDecimal : Value
    {
        private readonly DecimalStruct _value;
        public ValueDecimal(int mantissa, char exponent) { _value = new DecimalStruct(mantissa, exponent); }
        public override FieldType Type => FieldType.Decimal32;
        public override int Size => 5;
        public override DecimalStruct AsDecimal() => _value;
        public override double AsDouble() => IsUndefined() ? Undef.APIUndefDouble : _value.Mantissa * Math.Pow(10, (sbyte)_value.Exponent);
        public override bool IsUndefined() => _value.IsUndefined();
    }
}
