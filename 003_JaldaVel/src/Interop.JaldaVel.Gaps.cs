#pragma warning disable CS1591
// The parts of the history library's interop that the wrapper (011) calls and the first file lacks: the coclass
// interfaces, the event interfaces and delegates, the enums and the record properties.

namespace JaldaVel {
    using System.Runtime.InteropServices;

    [ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C06"), CoClass(typeof(MbtHistMgrClass))]
    public interface MbtHistMgr : IMbtHistMgr, _IMbtHistEvents_Event {
    }

    [ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C04"), CoClass(typeof(MbtHistDayBarClass))]
    public interface MbtHistDayBar : IMbtHistDayBar {
    }

    [ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C03"), CoClass(typeof(MbtHistMinBarClass))]
    public interface MbtHistMinBar : IMbtHistMinBar {
    }

    [ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C02")]
    public interface MbtHistTick : IMbtHistTick {
    }

    [ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916D01")]
    public interface MbtHistPVBar : IMbtHistPVBar {
    }

    /// <summary>
    /// The history manager's event source: a reply's data or its error, by request id.
    /// </summary>
    [ComImport, Guid("5C5674C1-29F0-42DE-9147-58B63A916C05"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IMbtHistEvents {
        [DispId(1)]
        void OnDataEvent(int lRequestId, [MarshalAs(UnmanagedType.IDispatch)] object pHist, enumHistEventType evt);

        [DispId(2)]
        void OnError(int lRequestId, [MarshalAs(UnmanagedType.IDispatch)] object pHist, enumHistErrorType err);
    }

    [ComVisible(false)]
    public delegate void _IMbtHistEvents_OnDataEventEventHandler(int lRequestId, object pHist, enumHistEventType evt);

    [ComVisible(false)]
    public delegate void _IMbtHistEvents_OnErrorEventHandler(int lRequestId, object pHist, enumHistErrorType err);

    [ComEventInterface(typeof(_IMbtHistEvents), typeof(_IMbtHistEvents_EventProvider)), ComVisible(false)]
    public interface _IMbtHistEvents_Event {
        event _IMbtHistEvents_OnDataEventEventHandler OnDataEvent;

        event _IMbtHistEvents_OnErrorEventHandler OnError;
    }

    public enum enumHistEventType {
        enumHistEventData = 0,
        enumHistEventUpdate = 1,
    }

    public enum enumHistErrorType {
        enumHistNoError = 0,
        enumHistErrClientCantConnect,
        enumHistErrClientSendRequestTimeOut,
        enumHistErrClientSendRequestSend,
        enumHistErrClientSendRequestRecv,
        enumHistErrClientSendRequestNoMoreMemory,
        enumHistErrClientZLibUncompress,
        enumHistErrClientParseData,
        enumHistErrServerMaintInProgress,
        enumHistErrServerInvalidRequest,
        enumHistErrServerDbSerErrorLoadData,
        enumHistErrServerDbSerErrorAllocMem,
        enumHistErrServerDbNoDataFound,
        enumHistErrServerDbErrorRemote,
        enumHistErrServerDbInvalidParameter,
        enumHistErrServerDbErrorInvalidSessionToken,
        enumHistErrServerDbErrorLockedOut,
        enumHistErrServerDbErrorDbInternalError,
        enumHistErrServerDbErrorNotEntitled,
        enumHistErrServerDbErrorException,
        enumHistErrServerDbErrorDisconnected,
        enumHistErrServerDbErrorUnavailable,
        enumHistErrServerDbErrorInvalidSymbol,
        enumHistErrServerDbErrorInvalidTime,
        enumHistErrServerDbErrorRemoteRequestTimeout,
    }

    public enum enumTickRequestFilter {
        enumTickReqAllTicks = 0,
    }

    public partial interface IMbtHistBase {
        [DispId(100)] int Count { get; }
        [DispId(101)] bool Bof { get; }
        [DispId(102)] string Symbol { get; }
    }

    public partial interface IMbtHistDayBar {
        [DispId(110)] System.DateTime CloseDate { get; }
        [DispId(111)] double Open { get; }
        [DispId(112)] double High { get; }
        [DispId(113)] double Low { get; }
        [DispId(114)] double Close { get; }
        [DispId(115)] double TotalVolume { get; }
    }

    public partial interface IMbtHistMinBar {
        [DispId(110)] System.DateTime UTCDateTime { get; }
        [DispId(111)] double Open { get; }
        [DispId(112)] double High { get; }
        [DispId(113)] double Low { get; }
        [DispId(114)] double Close { get; }
        [DispId(115)] double TotalVolume { get; }
    }

    public partial interface IMbtHistTick {
        [DispId(110)] System.DateTime UTCDateTime { get; }
        [DispId(111)] double Price { get; }
        [DispId(112)] double Volume { get; }
    }

    internal sealed partial class _IMbtHistEvents_EventProvider {
        /// <summary>
        /// Unadvises every sink still advised and releases the connection point; Dispose calls it.
        /// </summary>
        private new void Finalize() {
            lock (this) {
                if (m_ConnectionPoint == null) {
                    return;
                }
                foreach (_IMbtHistEvents_SinkHelper sink in m_aEventSinkHelpers) {
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    public partial class MbtHistMgrClass {
        public virtual extern event _IMbtHistEvents_OnDataEventEventHandler OnDataEvent;
        public virtual extern event _IMbtHistEvents_OnErrorEventHandler OnError;
    }

    public partial class MbtHistDayBarClass {
        public virtual extern int Count { get; }
        public virtual extern bool Bof { get; }
        public virtual extern string Symbol { get; }
        public virtual extern System.DateTime CloseDate { get; }
        public virtual extern double Open { get; }
        public virtual extern double High { get; }
        public virtual extern double Low { get; }
        public virtual extern double Close { get; }
        public virtual extern double TotalVolume { get; }
    }

    public partial class MbtHistMinBarClass {
        public virtual extern int Count { get; }
        public virtual extern bool Bof { get; }
        public virtual extern string Symbol { get; }
        public virtual extern System.DateTime UTCDateTime { get; }
        public virtual extern double Open { get; }
        public virtual extern double High { get; }
        public virtual extern double Low { get; }
        public virtual extern double Close { get; }
        public virtual extern double TotalVolume { get; }
    }
}
#pragma warning restore CS1591
