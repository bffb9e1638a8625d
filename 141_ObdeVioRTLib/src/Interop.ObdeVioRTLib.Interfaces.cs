namespace ObdeVioRTLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // The coclass interfaces and the class-level interfaces the coclasses of this interop library
    // implement. Their members are those the coclasses declare; the interface ids of the
    // component's own type library are not in the repository, so these carry ids of their own.

    [ComImport()]
    [Guid("BBA2DFAC-3115-4A3F-B503-17B3A0C4A21D")]
    [CoClass(typeof(BarChartClass))]
    public interface BarChart : IBarChart
    {
    }

    [ComImport()]
    [Guid("0E8C640A-6EB4-4353-92FA-7606F9218E4C")]
    [CoClass(typeof(BarChartCollectionClass))]
    public interface BarChartCollection : IBarChartCollection
    {
    }

    [ComImport()]
    [Guid("3B1E7C52-6F0A-4D8E-9A41-2C5D7E8F1A01")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDataBase
    {
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Suchen([In()] tagTPRSuchKriterien SuchKriterium, [In()] [MarshalAs(UnmanagedType.BStr)] string SuchBegriff, [In()] ushort Boerse = 0, [In()] ushort WertpapierArt = 0);

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object KursSuche([In()] tagTPRSuchKriterien SuchKriterium, [In()] [MarshalAs(UnmanagedType.BStr)] string SuchBegriff, [In()] ushort Boerse = 0, [In()] ushort WertpapierArt = 0);

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object IntradayChart([In()] int SymbolNr, [In()] [Optional()] [DefaultParameterValue(0)] int BidAsk, [In()] [Optional()] [DateTimeConstant(599264352000000000)] DateTime ChartDatum);

        [SpecialName]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Depot([In()] int ListeNr);

        [SpecialName]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Katalog([In()] short KatalogNr);

        [SpecialName]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Zertifikateliste([In()] int ZNr);

        [SpecialName]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Optionsscheinliste([In()] int OSNr);

        [SpecialName]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Markttiefe([In()] int lSymbolnr);

        [DispId(17)]
        void enableAsyncLoad();
    }

    [ComImport()]
    [Guid("3B1E7C52-6F0A-4D8E-9A41-2C5D7E8F1A01")]
    [CoClass(typeof(DataBaseClass))]
    public interface DataBase : IDataBase, _ILimitEvents_Event
    {
    }

    [ComImport()]
    [Guid("3B1E7C52-6F0A-4D8E-9A41-2C5D7E8F1A02")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDataStream
    {
        [DispId(1)]
        void Add([In()] int SymbolNr, [In()] int BidAsk);

        [DispId(2)]
        void Remove([In()] int SymbolNr);

        [DispId(3)]
        void RemoveAll();
    }

    [ComImport()]
    [Guid("3B1E7C52-6F0A-4D8E-9A41-2C5D7E8F1A02")]
    [CoClass(typeof(DataStreamClass))]
    public interface DataStream : IDataStream, _IDataStreamEvents_Event
    {
    }

    [ComImport()]
    [Guid("3B1E7C52-6F0A-4D8E-9A41-2C5D7E8F1A03")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IObdeVioRealtime
    {
        [DispId(1)]
        void About();

        [DispId(2)]
        int Login([In()] [MarshalAs(UnmanagedType.BStr)] string User, [In()] [MarshalAs(UnmanagedType.BStr)] string Passwort);

        [DispId(4)]
        void Quit();
    }

    [ComImport()]
    [Guid("3B1E7C52-6F0A-4D8E-9A41-2C5D7E8F1A03")]
    [CoClass(typeof(ObdeVioRealtimeClass))]
    public interface ObdeVioRealtime : IObdeVioRealtime
    {
    }

    /// <summary>
    /// The event side of the data base coclass (limit alerts). The coclass declares no event
    /// members, so handlers are hooked through the component's connection point.
    /// </summary>
    [ComVisible(false)]
    public interface _ILimitEvents_Event
    {
    }

    /// <summary>
    /// The event side of the data stream coclass; _IDataStreamEvents_EventProvider hooks the
    /// handlers (add_Bezahlt, add_Brief, …) through the component's connection point.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_IDataStreamEvents), typeof(_IDataStreamEvents_EventProvider))]
    public interface _IDataStreamEvents_Event
    {
    }
}
