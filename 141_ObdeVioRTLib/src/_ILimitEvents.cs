/*
 * Event contract for limit notifications, with the two matching delegates. The native source
 * raises Ziel and Stop through IDispatch by DispId 1 and 2. Each carries the symbol number, the
 * symbol and name as BSTR strings, Limit and Kurs as floats, and a timestamp.
 */
namespace ObdeVioRTLib
{
    using System.Runtime.InteropServices;
    
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("64D874A8-A565-4D12-BAD9-269FC165A62A")]
    public interface _ILimitEvents
    {
        
        [DispIdAttribute(1)]
        void Ziel([InAttribute()] int SymbolNr, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string Symbol, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string Name, [InAttribute()] float Limit, [InAttribute()] float Kurs, [InAttribute()] System.DateTime Zeit);
        
        [DispIdAttribute(2)]
        void Stop([InAttribute()] int SymbolNr, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string Symbol, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string Name, [InAttribute()] float Limit, [InAttribute()] float Kurs, [InAttribute()] System.DateTime Zeit);
    }
    
    /// <summary>
    /// Both delegates have the same signature, so one method fits both, but its arguments alone do
    /// not say whether Ziel or Stop raised it.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _ILimitEvents_ZielEventHandler([InAttribute()] int SymbolNr, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] System.String Symbol, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] System.String Name, [InAttribute()] float Limit, [InAttribute()] float Kurs, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _ILimitEvents_StopEventHandler([InAttribute()] int SymbolNr, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] System.String Symbol, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] System.String Name, [InAttribute()] float Limit, [InAttribute()] float Kurs, [InAttribute()] System.DateTime Zeit);
}
