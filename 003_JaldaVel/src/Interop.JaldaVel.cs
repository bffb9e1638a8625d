#pragma warning disable CS1591

namespace JaldaVel {
    
    
    /// <summary>
    /// Receives the COM source's callbacks for one subscription. Each instance carries at most one
    /// non-null delegate, either m_OnDataEventDelegate or m_OnErrorDelegate, which the event
    /// provider sets right after Advise. ClassInterfaceType.None means COM sees it only through
    /// _IMbtHistEvents.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IMbtHistEvents_SinkHelper : _IMbtHistEvents {
        
        /// <summary>
        /// Set only on helpers created by the provider's OnDataEvent add accessor; the remove
        /// accessor finds a handler by comparing against this field with delegate equality.
        /// </summary>
        public _IMbtHistEvents_OnDataEventEventHandler m_OnDataEventDelegate;
        
        /// <summary>
        /// Counterpart of m_OnDataEventDelegate for OnError subscriptions; a helper created for one
        /// event leaves the other field null.
        /// </summary>
        public _IMbtHistEvents_OnErrorEventHandler m_OnErrorDelegate;
        
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper; the provider hands it back
        /// to Unadvise, so it must not change while the helper sits in the provider's list.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards to the data delegate when one is set. On a helper created for OnError this
        /// field is null and the call does nothing, which is how each helper ignores the event it
        /// was not subscribed for.
        /// </summary>
        public void OnDataEvent(int a, object b, enumHistEventType c) {
            if ((m_OnDataEventDelegate != null)) {
                m_OnDataEventDelegate(a, b, c);
            }
        }
        
        /// <summary>
        /// Same forwarding as OnDataEvent, for error callbacks; helpers subscribed only for data
        /// events drop these.
        /// </summary>
        public void OnError(int a, object b, enumHistErrorType c) {
            if ((m_OnErrorDelegate != null)) {
                m_OnErrorDelegate(a, b, c);
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly, such as the event provider, creates helpers;
        /// with the fields zeroed, a fresh helper forwards nothing until the provider fills them
        /// in.
        /// </summary>
        internal _IMbtHistEvents_SinkHelper() {
            m_dwCookie = 0;
            m_OnDataEventDelegate = null;
            m_OnErrorDelegate = null;
        }
    }
    
    internal sealed partial class _IMbtHistEvents_EventProvider : _IMbtHistEvents_Event, System.IDisposable {
        
        /// <summary>
        /// The COM object passed to the constructor, viewed as a connection-point container; Init
        /// looks up the event connection point through it on the first subscription.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one entry per live subscription across both events. It is null before the first
        /// add and again after the last remove, which is what both remove accessors check before
        /// searching.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until the first add calls Init. The remove accessors release and null it once the
        /// last helper is unadvised, so a later add looks it up again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs under the lock from an add accessor when m_ConnectionPoint is null. It asks the
        /// container for the connection point of the interface ID below and starts an empty helper
        /// list. If FindConnectionPoint fails, its HRESULT surfaces as an exception before either
        /// field is assigned, so both stay as they were.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Interface ID handed to FindConnectionPoint, built from its 16-byte form.
            System.Guid tempEventGuid = new System.Guid(new byte[] {
                        193,
                        116,
                        86,
                        92,
                        240,
                        41,
                        222,
                        66,
                        145,
                        71,
                        88,
                        182,
                        58,
                        145,
                        108,
                        5});
            m_ConnectionPointContainer.FindConnectionPoint(ref tempEventGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            // A fresh list replaces any earlier one, so Init may only run when no helpers are
            // outstanding. The null check on m_ConnectionPoint in the add accessors keeps that
            // true.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each add creates its own helper and its own Advise. Subscribing the same handler twice
        /// therefore yields two helpers, two cookies and two calls per event.
        /// </summary>
        public event _IMbtHistEvents_OnDataEventEventHandler OnDataEvent {
            add {
                // Every accessor of both events locks the provider itself, so the connection
                // point, the helper list and Init are never used by two subscribers at once.
                lock (this)  {
                    if ((m_ConnectionPoint == null)) {
                        Init();
                    }
                    _IMbtHistEvents_SinkHelper tempSinkHelper = new _IMbtHistEvents_SinkHelper();
                    int tempCookie = 0;
                    // Advise registers the helper with the COM source and returns the cookie for
                    // this subscription. If it throws, the helper gets no delegate and is not
                    // added to the list.
                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_OnDataEventDelegate = value;
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            // Finds the first helper whose data delegate equals the handler, unadvises it and
            // drops it. A handler that was never added, or a provider with no helpers, leaves
            // everything unchanged.
            remove {
                lock (this)  {
                    if ((m_aEventSinkHelpers != null)) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        // tempCount is read once. Each branch that removes an item also leaves the
                        // loop, so the shortened list is never indexed past its end.
                        for (int tempCounter = 0; (tempCounter < tempCount); tempCounter = (tempCounter + 1)) {
                            _IMbtHistEvents_SinkHelper tempSinkHelper = ((_IMbtHistEvents_SinkHelper)(m_aEventSinkHelpers[tempCounter]));
                            if (((tempSinkHelper.m_OnDataEventDelegate != null) 
                                        && tempSinkHelper.m_OnDataEventDelegate.Equals(value))) {
                                m_aEventSinkHelpers.RemoveAt(tempCounter);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                // While other helpers remain, the connection point is kept. For
                                // example, with one data handler and one error handler the list
                                // holds two: removing the data handler sees tempCount 2 and stops
                                // here, and only the later removal of the error handler, with
                                // tempCount 1, goes on to release.
                                if ((tempCount > 1)) {
                                    break;
                                }
                                // The last subscription is gone, so the connection point's runtime
                                // wrapper is released and both fields are nulled. The next add
                                // then runs Init again and gets a new connection point and a new
                                // list.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Mirrors OnDataEvent's accessors for error handlers, sharing the same lock, connection
        /// point and helper list; only the helper field written on add and compared on remove
        /// differs.
        /// </summary>
        public event _IMbtHistEvents_OnErrorEventHandler OnError {
            add {
                lock (this)  {
                    if ((m_ConnectionPoint == null)) {
                        Init();
                    }
                    _IMbtHistEvents_SinkHelper tempSinkHelper = new _IMbtHistEvents_SinkHelper();
                    int tempCookie = 0;
                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_OnErrorDelegate = value;
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            // Matches on m_OnErrorDelegate. Because the list is shared, the count checked below
            // includes data-event helpers too.
            remove {
                lock (this)  {
                    if ((m_aEventSinkHelpers != null)) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        for (int tempCounter = 0; (tempCounter < tempCount); tempCounter = (tempCounter + 1)) {
                            _IMbtHistEvents_SinkHelper tempSinkHelper = ((_IMbtHistEvents_SinkHelper)(m_aEventSinkHelpers[tempCounter]));
                            if (((tempSinkHelper.m_OnErrorDelegate != null) 
                                        && tempSinkHelper.m_OnErrorDelegate.Equals(value))) {
                                m_aEventSinkHelpers.RemoveAt(tempCounter);
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                                if ((tempCount > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Only stores the container, and no connection point is looked up until the first handler
        /// is added. The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public _IMbtHistEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916C01")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public partial interface IMbtHistBase {
        
        /// <summary>
        /// Members shared by the four object kinds. Each DispId is the dispatch identifier the COM
        /// object answers to, and the same numbers reappear on every derived interface and class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Next();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void Previous();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void First();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void Last();
        
        /// <summary>
        /// Takes a handler implementing IMbtHistNotify, a callback path separate from the
        /// connection-point events wired through _IMbtHistEvents_EventProvider.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetNotifyInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMbtHistNotify pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void StopUpdates();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void Clear();
        
        /// <summary>
        /// Dispatch calls bind by these numbers rather than by member name, so each must match the
        /// identifier the COM object publishes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        void LockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        void UnlockObject();
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916C04")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public partial interface IMbtHistDayBar : IMbtHistBase {
        
        /// <summary>
        /// IMbtHistBase's members are redeclared here with new, in the same order and with the same
        /// DispIds. COM interop builds an imported interface's slot layout only from its own
        /// declarations, so dropping or reordering them would move SendRequest to the wrong slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new void Next();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new void Previous();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        new void First();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        new void Last();
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        new void SetNotifyInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMbtHistNotify pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        new void StopUpdates();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        new void Clear();
        
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        new void LockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        new void UnlockObject();
        
        /// <summary>
        /// IMbtHistDayBar's request takes a symbol, a request id, lPeriod, a start and stop time, a
        /// record limit and bUpdate. The other object kinds differ only in this member's
        /// parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void SendRequest([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, System.DateTime timeStart, System.DateTime timeStop, int lMaxRecs, bool bUpdate);
    }
    
    /// <summary>
    /// Factory for the four object kinds. Each Create method returns a COM object through its
    /// coclass interface, marshaled as an interface pointer.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916C06")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IMbtHistMgr {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        MbtHistTick CreateHistTick();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        MbtHistMinBar CreateHistMinBar();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        MbtHistDayBar CreateHistDayBar();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        MbtHistPVBar CreateHistPVBar();
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916C03")]
    public partial interface IMbtHistMinBar : IMbtHistBase {
        
        /// <summary>
        /// Redeclares the base members the same way IMbtHistDayBar does. Its SendRequest adds a
        /// trailing bExtSession flag after bUpdate, so calls written for the IMbtHistDayBar
        /// signature do not fit here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new void Next();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new void Previous();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        new void First();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        new void Last();
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        new void SetNotifyInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMbtHistNotify pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        new void StopUpdates();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        new void Clear();
        
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        new void LockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        new void UnlockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void SendRequest([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, System.DateTime timeStart, System.DateTime timeStop, int lMaxRecs, bool bUpdate, bool bExtSession);
    }
    
    /// <summary>
    /// InterfaceIsIUnknown makes this a vtable-only interface with no DispIds, so a managed
    /// implementation is called through slots in declaration order: OnDataEvent first, then
    /// OnError.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916C28")]
    public interface IMbtHistNotify {
        
        /// <summary>
        /// pHist is marshaled as IDispatch and reaches managed code as a plain object; evt carries
        /// the enumHistEventType value for the callback.
        /// </summary>
        void OnDataEvent([System.Runtime.InteropServices.InAttribute()] int lRequestId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pHist, enumHistEventType evt);
        
        void OnError([System.Runtime.InteropServices.InAttribute()] int lRequestId, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pHist, enumHistErrorType err);
    }
    
    /// <summary>
    /// Same redeclaration pattern; its SendRequest has no bUpdate flag and ends at lMaxRecs.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916D01")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IMbtHistPVBar : IMbtHistBase {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new void Next();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new void Previous();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        new void First();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        new void Last();
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        new void SetNotifyInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMbtHistNotify pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        new void StopUpdates();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        new void Clear();
        
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        new void LockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        new void UnlockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void SendRequest([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, System.DateTime timeStart, System.DateTime timeStop, int lMaxRecs);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916C02")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public partial interface IMbtHistTick : IMbtHistBase {
        
        /// <summary>
        /// Same redeclaration pattern; its SendRequest takes an enumTickRequestFilter where the bar
        /// interfaces take lPeriod.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new void Next();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        new void Previous();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        new void First();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        new void Last();
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        new void SetNotifyInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMbtHistNotify pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        new void StopUpdates();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        new void Clear();
        
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        new void LockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        new void UnlockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void SendRequest([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSymbol, int lRequestId, enumTickRequestFilter reqFilter, System.DateTime timeStart, System.DateTime timeStop, int lMaxRecs, bool bUpdate);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916C0A")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class MbtHistDayBarClass : IMbtHistDayBar, MbtHistDayBar {
        
        /// <summary>
        /// extern members have no managed body. The runtime dispatches calls on this class to the
        /// COM object created from the class GUID, using the DispIds and signatures declared here,
        /// which must match IMbtHistDayBar.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern  void Next();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern  void Previous();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern  void First();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern  void Last();
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern  void SetNotifyInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMbtHistNotify pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern  void StopUpdates();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern  void Clear();
        
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        public virtual extern  void LockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        public virtual extern  void UnlockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern  void SendRequest([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, System.DateTime timeStart, System.DateTime timeStop, int lMaxRecs, bool bUpdate);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916C07")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("JaldaVel._IMbtHistEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class MbtHistMgrClass : IMbtHistMgr, MbtHistMgr, _IMbtHistEvents_Event {
        
        /// <summary>
        /// Creatable COM class whose ComSourceInterfaces string is a null-delimited list naming
        /// _IMbtHistEvents as its event source. Its events are exposed through
        /// _IMbtHistEvents_Event, which _IMbtHistEvents_EventProvider implements over a
        /// connection-point container.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern  MbtHistTick CreateHistTick();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern  MbtHistMinBar CreateHistMinBar();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern  MbtHistDayBar CreateHistDayBar();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern  MbtHistPVBar CreateHistPVBar();
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("5C5674C1-29F0-42DE-9147-58B63A916C09")]
    public partial class MbtHistMinBarClass : IMbtHistMinBar, MbtHistMinBar {
        
        /// <summary>
        /// Bound the same way as MbtHistDayBarClass.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern  void Next();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern  void Previous();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern  void First();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern  void Last();
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern  void SetNotifyInterface([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IMbtHistNotify pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern  void StopUpdates();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern  void Clear();
        
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        public virtual extern  void LockObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        public virtual extern  void UnlockObject();
        
        /// <summary>
        /// At DispId 20 this carries the extra bExtSession parameter of IMbtHistMinBar.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern  void SendRequest([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSymbol, int lRequestId, int lPeriod, System.DateTime timeStart, System.DateTime timeStop, int lMaxRecs, bool bUpdate, bool bExtSession);
    }
}
#pragma warning restore CS1591
