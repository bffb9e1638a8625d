/*
 * Handler type for the native app stopped event, carrying the result code.
 */
namespace raldaNo.InterfaceLib
{
    namespace NativeAppTypes
    {
        public delegate void NativeAppStoppedEventHandler(object sender, ResultEnum eResult);
    }
}
