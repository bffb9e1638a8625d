/*
 * Declares managed wrappers for a COM type library so that .NET code can create its objects and
 * call them through the runtime's COM interop. Each class marked ComImport binds to a COM class by
 * its Guid. Its extern methods have no managed body: the runtime forwards each call to the
 * matching member of the COM object and converts arguments and results as the MarshalAs attributes
 * direct. The interfaces describe the dual COM interfaces, and each DispId ties a member to its
 * late-bound dispatch identifier. The bar chart types support foreach through GetEnumerator, and
 * the data base and data stream classes expose events through their source interfaces.
 */
namespace ObdeVioRTLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so callers reach the members
    /// through IBarChart. FCanCreate lets the class be created directly with new.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [Guid("87903E77-19C3-4A8F-B82F-ACF2D8794649")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BarChartClass : 
        IBarChart, 
        BarChart,
        IEnumerable
    {
        
        /// <summary>
        /// DispId -4 is the standard COM identifier for the enumerator member. The custom marshaler
        /// wraps the returned IEnumVARIANT as an IEnumerator, which is what lets foreach work over
        /// the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// All three arguments go in by value. The int result comes straight from the COM method,
        /// and no managed check is made on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern int loadData([In()] int lSymbolnr, [In()] int lAnzahl, [In()] int lSeconds);
        
        /// <summary>
        /// The result arrives as a VARIANT and is unpacked into an object, so the caller has to
        /// test its runtime type before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Data2([In()] [ComAliasName("ObdeVioRTLib.TPRQuickAccessKursArten")] tagTPRQuickAccessKursArten lArt);
    }
    
    /// <summary>
    /// The interface is dual, so it is reachable both by vtable and through IDispatch. For a
    /// ComImport interface the declaration order of members fixes the vtable slots, so reordering
    /// or inserting members would call the wrong COM method.
    /// </summary>
    [ComImport()]
    [Guid("BBA2DFAC-3115-4A3F-B503-17B3A0C4A21D")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBarChart : IEnumerable
    {
        /// <summary>
        /// The new modifier hides IEnumerable.GetEnumerator, so this declaration is the one that
        /// carries the DispId and the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        int loadData([In()] int lSymbolnr, [In()] int lAnzahl, [In()] int lSeconds);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Data2([In()] [ComAliasName("ObdeVioRTLib.TPRQuickAccessKursArten")] tagTPRQuickAccessKursArten lArt);
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [Guid("0E9BCB4A-9B80-471B-ABB2-E14ABB38CE38")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class BarChartCollectionClass : 
        IBarChartCollection, 
        BarChartCollection,
        IEnumerable
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// Data returns a VARIANT as object and also hands back a count through the out parameter.
        /// The COM side writes lCount, so its value is only meaningful after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Data([In()] int Index, out int lCount);
    }
    
    [ComImport()]
    [Guid("0E8C640A-6EB4-4353-92FA-7606F9218E4C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBarChartCollection : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Data([In()] int Index, out int lCount);
    }
    
    /// <summary>
    /// Only getters are declared, so entry values can't be set through this interface. Each
    /// property and its getter repeat the same DispId.
    /// </summary>
    [ComImport()]
    [Guid("56FD43EF-F15B-490A-A6E3-E465E2484E68")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IBarChartEntry
    {
        
        /// <summary>
        /// Schlusskurs
        /// </summary>
        [DispId(1)]
        float Close
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Maximal-Kurs
        /// </summary>
        [DispId(2)]
        float High
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// Minimal-Kurs
        /// </summary>
        [DispId(3)]
        float Low
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// Open-Kurs
        /// </summary>
        [DispId(4)]
        float Open
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// Volume is a signed 32-bit value, so it cannot exceed int.MaxValue.
        /// </summary>
        [DispId(5)]
        int Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        /// <summary>
        /// With default interop marshaling, a DateTime property maps to a COM DATE value.
        /// </summary>
        [DispId(6)]
        DateTime Zeit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
    }
    
    /// <summary>
    /// ComSourceInterfaces names _ILimitEvents as the event source. Adding a handler through
    /// _ILimitEvents_Event is what connects the managed delegate to the COM object's events.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [Guid("B99ACB0A-7DC8-43BD-9F13-A6467968D5AD")]
    [ComSourceInterfaces(typeof(_ILimitEvents))]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class DataBaseClass : 
        IDataBase, 
        DataBase,
        _ILimitEvents_Event
    {
        
        /// <summary>
        /// The search string is marshaled as a BSTR. Boerse and WertpapierArt default to 0 when
        /// omitted. The result is an IDispatch returned as object, so it must be cast or used
        /// late-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Suchen([In()] [ComAliasName("ObdeVioRTLib.TPRSuchKriterien")] tagTPRSuchKriterien SuchKriterium, [In()] [MarshalAs(UnmanagedType.BStr)] string SuchBegriff, [In()] ushort Boerse = ((ushort)(0)), [In()] ushort WertpapierArt = ((ushort)(0)));
        
        /// <summary>
        /// Takes the same arguments as Suchen but reaches DispId 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object KursSuche([In()] [ComAliasName("ObdeVioRTLib.TPRSuchKriterien")] tagTPRSuchKriterien SuchKriterium, [In()] [MarshalAs(UnmanagedType.BStr)] string SuchBegriff, [In()] ushort Boerse = ((ushort)(0)), [In()] ushort WertpapierArt = ((ushort)(0)));
        
        /// <summary>
        /// When called from C# with arguments omitted, BidAsk becomes 0 and ChartDatum takes the
        /// fixed tick value given in the DateTimeConstant attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object IntradayChart([In()] int SymbolNr, [In()] [Optional()] [DefaultParameterValue(0)] int BidAsk, [In()] [Optional()] [DateTimeConstant(599264352000000000)] System.DateTime ChartDatum);
        
        /// <summary>
        /// SpecialName marks this as the getter of a parameterized COM property. C# can't declare
        /// named indexed properties, so it is called as a method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Depot([In()] int ListeNr);
        
        /// <summary>
        /// The key is a short, unlike the int keys of the neighbouring getters, so values outside
        /// the 16-bit range need an explicit cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Katalog([In()] short KatalogNr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Zertifikateliste([In()] int ZNr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Optionsscheinliste([In()] int OSNr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Markttiefe([In()] int lSymbolnr);
        
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void enableAsyncLoad();
    }
    
    /// <summary>
    /// The _IDataStreamEvents_Event interface exposes the events of _IDataStreamEvents to managed
    /// handlers.
    /// </summary>
    [ComImport()]
    [Guid("DD7CD87D-AE3C-11D3-80FE-00105A66FB37")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_IDataStreamEvents))]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class DataStreamClass : 
        IDataStream, 
        DataStream,
        _IDataStreamEvents_Event
    {
        
        /// <summary>
        /// The symbol number and BidAsk are passed as ints by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Add([In()] int SymbolNr, [In()] int BidAsk);
        
        /// <summary>
        /// Remove takes only SymbolNr, so the BidAsk value given to Add is not needed to remove an
        /// entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Remove([In()] int SymbolNr);
        
        /// <summary>
        /// Takes no arguments, so it needs no symbol numbers from the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void RemoveAll();
    }
}
