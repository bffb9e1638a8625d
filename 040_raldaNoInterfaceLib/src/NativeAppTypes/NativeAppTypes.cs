/*
 * Log severity levels passed to native start-up, and the handler that reports a stop result.
 */
namespace raldaNo.InterfaceLib.NativeAppTypes
{
    public enum LogSeverityEnum
    {
        Off = 0,
        Critical = 1,
        Warning = 2,
        Important = 3,
        Error = 4,
        Debug = 5
    }

    public delegate void NativeAppStoppedEventHandler(object sender, ResultEnum eResult);


}
