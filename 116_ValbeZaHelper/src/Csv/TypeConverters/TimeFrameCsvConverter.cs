/*
 * Converts time frames to CSV text with their ToString form and parses them back through the
 * core's time frame factory, so reading relies on Parse accepting that same text.
 */
using System;
using CsvHelper.TypeConversion;
using ValbeZa.Plugins;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;

namespace ValbeZa.Helper.Csv.TypeConverters;

public class TimeFrameCsvConverter : DefaultTypeConverter
{
    public override string ConvertToString(object value, IWriterRow row, MemberMapData memberMapData)
    {
        var timeFrame = (ITimeFrame)value;
         
        return timeFrame.ToString();
    }

    public override object ConvertFromString(string text, IReaderRow row, MemberMapData memberMapData)
    {
        return Core.Instance.TimeFrameFactory.Parse(text);
    }
}
