/*
 * Lists connection states with implicit values starting at zero, so
 * default(ChoopChatConnectionStatus) is Connecting.
 */
namespace ValbeZa.ZendaRia.Controls.Board.Helpers.ChoopChat
{
    public enum ChoopChatConnectionStatus
    {
        Connecting,
        Connected,
        Reconnecting,
        Disconnecting,
        Disconnected,
        ConnectionLost
    }
}
