namespace ObdeVioRTLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The sink the event provider advises on the component's connection point, one per hooked-up
    /// handler: each event the component fires calls the one delegate that handler set.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IDataStreamEvents_SinkHelper : _IDataStreamEvents
    {
        public int m_dwCookie;
        public _IDataStreamEvents_BezahltEventHandler m_BezahltDelegate;
        public _IDataStreamEvents_BriefEventHandler m_BriefDelegate;
        public _IDataStreamEvents_GeldEventHandler m_GeldDelegate;
        public _IDataStreamEvents_BriefMTEventHandler m_BriefMTDelegate;
        public _IDataStreamEvents_GeldMTEventHandler m_GeldMTDelegate;
        public _IDataStreamEvents_StatusEventHandler m_StatusDelegate;
        public _IDataStreamEvents_AktuellMeldungEventHandler m_AktuellMeldungDelegate;
        public _IDataStreamEvents_OpenInterestEventHandler m_OpenInterestDelegate;
        public _IDataStreamEvents_KorrekturOpenEventHandler m_KorrekturOpenDelegate;
        public _IDataStreamEvents_KorrekturHighEventHandler m_KorrekturHighDelegate;
        public _IDataStreamEvents_KorrekturLowEventHandler m_KorrekturLowDelegate;
        public _IDataStreamEvents_KorrekturVolumeEventHandler m_KorrekturVolumeDelegate;
        public _IDataStreamEvents_IndiKursEventHandler m_IndiKursDelegate;
        public _IDataStreamEvents_NewsEventHandler m_NewsDelegate;
        public _IDataStreamEvents_ReloadEventHandler m_ReloadDelegate;
        public _IDataStreamEvents_ExEventEventHandler m_ExEventDelegate;

        public void Bezahlt([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit)
        {
            if (m_BezahltDelegate != null) m_BezahltDelegate(SymbolNr, Kurs, Volume, Zeit);
        }

        public void Brief([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit)
        {
            if (m_BriefDelegate != null) m_BriefDelegate(SymbolNr, Kurs, Volume, Zeit);
        }

        public void Geld([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit)
        {
            if (m_GeldDelegate != null) m_GeldDelegate(SymbolNr, Kurs, Volume, Zeit);
        }

        public void BriefMT([InAttribute()] int Position, [InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit)
        {
            if (m_BriefMTDelegate != null) m_BriefMTDelegate(Position, SymbolNr, Kurs, Volume, Zeit);
        }

        public void GeldMT([InAttribute()] int Position, [InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit)
        {
            if (m_GeldMTDelegate != null) m_GeldMTDelegate(Position, SymbolNr, Kurs, Volume, Zeit);
        }

        public void Status([InAttribute()] int NewStatus)
        {
            if (m_StatusDelegate != null) m_StatusDelegate(NewStatus);
        }

        public void AktuellMeldung([OutAttribute()] System.IntPtr sURL)
        {
            if (m_AktuellMeldungDelegate != null) m_AktuellMeldungDelegate(sURL);
        }

        public void OpenInterest([InAttribute()] int SymbolNr, [InAttribute()] int OI, [InAttribute()] System.DateTime Zeit)
        {
            if (m_OpenInterestDelegate != null) m_OpenInterestDelegate(SymbolNr, OI, Zeit);
        }

        public void KorrekturOpen([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit)
        {
            if (m_KorrekturOpenDelegate != null) m_KorrekturOpenDelegate(SymbolNr, Kurs, Volume, Zeit);
        }

        public void KorrekturHigh([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit)
        {
            if (m_KorrekturHighDelegate != null) m_KorrekturHighDelegate(SymbolNr, Kurs, Volume, Zeit);
        }

        public void KorrekturLow([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit)
        {
            if (m_KorrekturLowDelegate != null) m_KorrekturLowDelegate(SymbolNr, Kurs, Volume, Zeit);
        }

        public void KorrekturVolume([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit)
        {
            if (m_KorrekturVolumeDelegate != null) m_KorrekturVolumeDelegate(SymbolNr, Kurs, Volume, Zeit);
        }

        public void IndiKurs([InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit)
        {
            if (m_IndiKursDelegate != null) m_IndiKursDelegate(SymbolNr, Kurs, Volume, Zeit);
        }

        public void News([InAttribute()] System.DateTime Zeit, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string sWPKs)
        {
            if (m_NewsDelegate != null) m_NewsDelegate(Zeit, sWPKs);
        }

        public void Reload([InAttribute()] int SymbolNr, [InAttribute()] System.DateTime Datum)
        {
            if (m_ReloadDelegate != null) m_ReloadDelegate(SymbolNr, Datum);
        }

        public void ExEvent([InAttribute()] [ComAliasNameAttribute("ObdeVioRTLib.TPRStreamEventID")] tagTPRDataStreamEventID nEventID, [InAttribute()] int SymbolNr, [InAttribute()] float Kurs, [InAttribute()] float Volume, [InAttribute()] System.DateTime Zeit, [InAttribute()] int LongValue)
        {
            if (m_ExEventDelegate != null) m_ExEventDelegate(nEventID, SymbolNr, Kurs, Volume, Zeit, LongValue);
        }
    }
}
