/*
 * Connection states numbered implicitly: Disconnected is 0, Reconnecting is 3.
 */
namespace raldaNo.InterfaceLib
{
    public enum ServerConnectionStateEnum
    {
        Disconnected,
        Connecting,
        Connected,
        Reconnecting
    }
    
}
