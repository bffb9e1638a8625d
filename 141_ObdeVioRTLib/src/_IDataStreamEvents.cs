/*
 * Event contract for a streaming quote source, with one managed delegate per event. The native
 * object raises events through IDispatch and calls each method by its DispId, so a sink is matched
 * by those numbers and not by method order or name. Each delegate repeats its method's parameter
 * list exactly, so a handler attached to an event receives the same arguments the COM call
 * carried. ComVisible(false) keeps the delegates out of the exported type library.
 */
namespace ObdeVioRTLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// ComConversionLoss records that some type library information could not be carried into this
    /// declaration; AktuellMeldung is the one member whose parameter stays a raw IntPtr.
    /// </summary>
    [ComImportAttribute()]
    [ComConversionLossAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("DD7CD87E-AE3C-11D3-80FE-00105A66FB37")]
    public interface _IDataStreamEvents
    {
        
        /// <summary>
        /// Quote callbacks share one shape: a symbol number, price and volume as single-precision
        /// floats, and a timestamp marshalled from a COM DATE to DateTime. Because prices are
        /// floats, they carry only about seven significant digits.
        /// </summary>
        [DispIdAttribute(1)]
        void Bezahlt([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
        
        [DispIdAttribute(2)]
        void Brief([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
        
        [DispIdAttribute(3)]
        void Geld([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
        
        /// <summary>
        /// The MT variants add a leading Position argument before the symbol number, so handlers
        /// written for Brief or Geld do not fit them.
        /// </summary>
        [DispIdAttribute(4)]
        void BriefMT([InAttribute()] int Position, [InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
        
        [DispIdAttribute(5)]
        void GeldMT([InAttribute()] int Position, [InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
        
        [DispIdAttribute(6)]
        void Status([InAttribute()] int NewStatus);
        
        /// <summary>
        /// The parameter arrives as an unmanaged pointer rather than a string, so the handler
        /// itself must read any text behind it through the Marshal class.
        /// </summary>
        [DispIdAttribute(7)]
        void AktuellMeldung([OutAttribute()] System.IntPtr sURL);
        
        /// <summary>
        /// Unlike the other quote callbacks, the open interest figure is an int and no volume is
        /// passed.
        /// </summary>
        [DispIdAttribute(8)]
        void OpenInterest([InAttribute()] int SymbolNr, [InAttribute()] int OI, [InAttribute()] System.DateTime Zeit);
        
        [DispIdAttribute(9)]
        void KorrekturOpen([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
        
        [DispIdAttribute(10)]
        void KorrekturHigh([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
        
        [DispIdAttribute(11)]
        void KorrekturLow([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
        
        [DispIdAttribute(12)]
        void KorrekturVolume([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
        
        [DispIdAttribute(13)]
        void IndiKurs([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
        
        /// <summary>
        /// Argument order differs from the quote callbacks: the timestamp comes first, followed by
        /// a BSTR converted to a managed string.
        /// </summary>
        [DispIdAttribute(14)]
        void News([InAttribute()] System.DateTime Zeit, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string sWPKs);
        
        [DispIdAttribute(15)]
        void Reload([InAttribute()] int SymbolNr, [InAttribute()] System.DateTime Datum);
        
        /// <summary>
        /// Generic callback whose first argument selects the event kind from
        /// tagTPRDataStreamEventID. ComAliasName keeps the type library's alias name, and LongValue
        /// is an extra integer passed alongside the float fields.
        /// </summary>
        [DispIdAttribute(16)]
        void ExEvent([InAttribute()] [ComAliasNameAttribute("ObdeVioRTLib.TPRStreamEventID")] tagTPRDataStreamEventID nEventID, [InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit, [InAttribute()] int LongValue);
    }
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_BezahltEventHandler([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_BriefEventHandler([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_GeldEventHandler([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_BriefMTEventHandler([InAttribute()] int Position, [InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_GeldMTEventHandler([InAttribute()] int Position, [InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_StatusEventHandler([InAttribute()] int NewStatus);
    
    /// <summary>
    /// Matches AktuellMeldung, so its handler also receives only a raw IntPtr.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_AktuellMeldungEventHandler([OutAttribute()] System.IntPtr sURL);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_OpenInterestEventHandler([InAttribute()] int SymbolNr, [InAttribute()] int OI, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_KorrekturOpenEventHandler([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_KorrekturHighEventHandler([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_KorrekturLowEventHandler([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_KorrekturVolumeEventHandler([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_IndiKursEventHandler([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_NewsEventHandler([InAttribute()] System.DateTime Zeit, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] System.String sWPKs);
    
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_ReloadEventHandler([InAttribute()] int SymbolNr, [InAttribute()] System.DateTime Datum);
    
    /// <summary>
    /// Handlers receive the enum value as sent, and an integer with no matching member still
    /// arrives unchanged, so a switch over it needs a default branch.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IDataStreamEvents_ExEventEventHandler([InAttribute()] [ComAliasNameAttribute("ObdeVioRTLib.TPRStreamEventID")] tagTPRDataStreamEventID nEventID, [InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit, [InAttribute()] int LongValue);
}
