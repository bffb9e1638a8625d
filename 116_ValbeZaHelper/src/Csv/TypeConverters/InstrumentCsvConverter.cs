using System;
using CsvHelper.TypeConversion;
using ValbeZa.Plugins;
using Data = ValbeZa.Data.DataProvider;

namespace ValbeZa.Helper.Csv.TypeConverters;

/// <summary>
/// Writes an instrument by its long name and reads it back by the same name.
/// </summary>
public class InstrumentCsvConverter : DefaultTypeConverter
{
    public override bool CanConvertTo(Type type) => true;

    public override string ConvertToString(TypeConverterOptions options, object value)
    {
        var instrument = (IInstrument)value;
        // A null serialization result writes an empty field instead of throwing.
        var result = Data.Current.Instrument.SerializeFromInstrument(instrument)?.LongName;

        return result;
    }

    public override object ConvertFromString(TypeConverterOptions options, string text)
    {
        var result = Data.Current.Instrument.CreateInstrumentByLongName(text);

        return result;
    }
    public override bool CanConvertFrom(Type type) => true;
}
