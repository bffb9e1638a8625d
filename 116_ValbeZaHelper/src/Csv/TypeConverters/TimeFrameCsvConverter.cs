using System;
using CsvHelper.TypeConversion;
using ValbeZa.Plugins;
using Data = ValbeZa.Data.DataProvider;

namespace ValbeZa.Helper.Csv.TypeConverters;

/// <summary>
/// Writes time frames with the platform serializer and reads them with the matching parser.
/// </summary>
public class TimeFrameCsvConverter : DefaultTypeConverter
{
    public override bool CanConvertTo(Type type) => true;

    public override string ConvertToString(TypeConverterOptions options, object value)
    {
        // The cast throws for values that are not ITimeFrame.
        var timeFrame = (ITimeFrame)value;
         
        return Data.Current.TimeFrame.SerializeTimeFrame(timeFrame);
    }

    public override object ConvertFromString(TypeConverterOptions options, string text)
    {
        return Data.Current.TimeFrame.CreateTimeFrameFromString(text);
    }
    public override bool CanConvertFrom(Type type) => true;
}
