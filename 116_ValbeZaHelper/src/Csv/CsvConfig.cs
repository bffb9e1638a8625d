using System.Globalization;

using Plugin = ValbeZa.Plugins;

namespace ValbeZa.Helper.Csv;

public class CsvConfig
{
    /// <summary>
    /// Defaults are a semicolon delimiter, the platform CSV culture and a header row.
    /// </summary>
    private string? delimiter = ";";
    private CultureInfo? culture = Plugin::CoreService.CsvFormat;
    private bool addHeaders = true;

    public string? Delimiter { get => delimiter; set => delimiter = value; }
    
    public CultureInfo? Culture { get => culture; set => culture = value; }

    public bool AddHeaders { get => addHeaders; set => addHeaders = value; }

    public const string DateTimeTestsFormat = @"dd.MM.yyyy HH:mm";
}
