/*
 * A status bar panel that is told the connection, streaming and webinar states; webinar streaming
 * is a nullable bool, and WebinarClick carries mouse event data.
 */
using System.Windows.Forms;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents the ZendaRia status bar.
    /// </summary>
    public interface IZendaRiaStatusBarPanel
    {
        void UpdateConnectionStatus(ZendaRiaConnectionStatus connectionStatus);
        void UpdateStreamingStatus(bool streaming, string description);
        void UpdateWebinarStatus(bool? streaming, string description);

        event MouseEventHandler WebinarClick;
    }
}
