/*
 * Managed face of the native price-history communicator. It forwards listener and status-listener
 * registration to two notifier objects and exposes a timeframe factory. Native pointers to the
 * communicator and to its two native listener objects are kept next to the managed notifiers and
 * the shared request store. The private delegate types match the notifiers' callback signatures
 * one for one. Disposal routes through cleanup with the disposing flag.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr {
internal partial class PriceHistoryCommunicator : IPriceHistoryCommunicator {
private unsafe pricehistorymgr.IPriceHistoryCommunicator* mNativeCommunicator;
private RequestStore mRequestStore;
private ListenersNotifier mNotifier;
private unsafe NativeListener* mNativeListener;
private StatusListenersNotifier mStatusNotifier;
private unsafe NativeStatusListener* mNativeStatusListener;
/// <summary>
/// Delegate instances are held in fields so they stay reachable for as long as the communicator
/// object is.
/// </summary>
private onRequestCompletedDelegate mOnRequestCompletedDelegate;
private onRequestFailedDelegate mOnRequestFailedDelegate;
private onRequestCancelledDelegate mOnRequestCancelledDelegate;
private onCommunicatorStatusChangedDelegate
mOnCommunicatorStatusChangedDelegate;
private onCommunicatorInitFailedDelegate
mOnCommunicatorInitFailedDelegate;
private ITimeframeFactory mTimeframeFactory;
public virtual void addListener(IPriceHistoryCommunicatorListener listener) {
mNotifier.addListener(listener);
}
public virtual void removeListener(IPriceHistoryCommunicatorListener listener) {
mNotifier.removeListener(listener);
}
public virtual void addStatusListener(
IPriceHistoryCommunicatorStatusListener statusListener) {
mStatusNotifier.addStatusListener(statusListener);
}
public virtual void removeStatusListener(
IPriceHistoryCommunicatorStatusListener statusListener) {
mStatusNotifier.removeStatusListener(statusListener);
}
/// <summary>
/// Returns the stored factory as is; this getter does not check whether the communicator is
/// disposed.
/// </summary>
public virtual ITimeframeFactory TimeframeFactory {
get {
return mTimeframeFactory;
}
}
/// <summary>
/// A null native pointer is treated as the disposed state; callers get an InvalidOperationException
/// instead of using a null pointer.
/// </summary>
private unsafe void checkNativeCommunicator() {
if (mNativeCommunicator==null) 
throw new InvalidOperationException(
"PriceHistoryCommunicator is already disposed");
}
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
// cleanup receives true for an explicit Dispose and false otherwise, so it can tell which path
// called it.
if (disposing) {
cleanup(true);
}
else {
cleanup(false);
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
private unsafe delegate void onCommunicatorInitFailedDelegate(
pricehistorymgr.IError* error);
private delegate void onCommunicatorStatusChangedDelegate(
[MarshalAs(UnmanagedType.U1)] bool isReady);
private unsafe delegate void onRequestCancelledDelegate(
pricehistorymgr.IPriceHistoryCommunicatorRequest* request);
private unsafe delegate void onRequestCompletedDelegate(
pricehistorymgr.IPriceHistoryCommunicatorRequest* request,
pricehistorymgr.IPriceHistoryCommunicatorResponse* response);
private unsafe delegate void onRequestFailedDelegate(
pricehistorymgr.IPriceHistoryCommunicatorRequest* request,
pricehistorymgr.IError* error);
}
}
