/*
 * Lists two response formats, Csv and Json, with implicit values 0 and 1.
 */
namespace ValbeZa.Helper
{
    public enum ResponseFormat
    {
        Csv,
        Json
    }
}
