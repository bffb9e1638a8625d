using System.Globalization;

namespace ValbeZa.Helper.Csv;

public class CsvConfig
{
    /// <summary>
    /// Defaults are a semicolon delimiter, the invariant culture and a header row.
    /// </summary>
    private string? delimiter = ";";
    private CultureInfo? culture = CultureInfo.InvariantCulture;
    private bool addHeaders = true;

    public string? Delimiter { get => delimiter; set => delimiter = value; }
    
    public CultureInfo? Culture { get => culture; set => culture = value; }

    public bool AddHeaders { get => addHeaders; set => addHeaders = value; }

    public const string DateTimeTestsFormat = @"dd.MM.yyyy HH:mm";
}
