using ValbeZa.Plugins;

namespace DataSharing
{
    /// <summary>
    /// The signals viewer a shared-data column is handed as its data provider. Its window stands nowhere in the
    /// first commit and nothing in the build creates it; the column only keeps it.
    /// </summary>
    internal class SignalsViewerControl : AlroniaBaseUserControl
    {
    }
}
