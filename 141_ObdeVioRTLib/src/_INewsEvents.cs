/*
 * Single-event contract raised through IDispatch with DispId 1 that passes only an integer news
 * number, with a delegate of the same signature for attaching handlers.
 */
namespace ObdeVioRTLib
{
    using System.Runtime.InteropServices;
    
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("46A92D0F-C88D-4FDB-A565-58EC5D28C60B")]
    public interface _INewsEvents
    {
        
        [DispIdAttribute(1)]
        void News([InAttribute()] int NewsNr);
    }
    
    [ComVisibleAttribute(false)]
    public delegate void _INewsEvents_NewsEventHandler([InAttribute()] int NewsNr);
}
