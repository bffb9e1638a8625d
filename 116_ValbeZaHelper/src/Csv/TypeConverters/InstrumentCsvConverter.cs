using System;
using CsvHelper.TypeConversion;
using ValbeZa.Plugins;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;

namespace ValbeZa.Helper.Csv.TypeConverters;

/// <summary>
/// Writes an instrument by its symbol and reads it back from the instrument manager by the same symbol.
/// </summary>
public class InstrumentCsvConverter : DefaultTypeConverter
{
    public override string ConvertToString(object value, IWriterRow row, MemberMapData memberMapData)
    {
        var instrument = (IInstrument)value;
        // A null instrument writes an empty field instead of throwing.
        var result = instrument?.Symbol;

        return result;
    }

    public override object ConvertFromString(string text, IReaderRow row, MemberMapData memberMapData)
    {
        var result = Core.Instance.InstrumentManager.GetInstruments(i => i.Symbol == text).FirstOrDefault();

        return result;
    }
}
