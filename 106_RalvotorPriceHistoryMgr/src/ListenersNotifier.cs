/*
 * Passes the outcome of native price-history requests (completed, failed or cancelled) on to
 * registered managed listeners. Each callback uses the RequestStore to find the managed request
 * for the native pointer. It removes the request from the store, wraps the native response or
 * error, then calls every listener. Listeners are copied to a local list while the mutex is held
 * and are called after it is released. A listener can therefore add or remove listeners during a
 * callback without changing the loop that is running. Callbacks whose pointer is not in the store
 * are silently dropped.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;

using fxcore2;

namespace Ralvotor.PriceHistoryMgr {
internal class ListenersNotifier : IDisposable {

/**
 * All accesses to mListeners have to be synchronized on mMutex
 */
private readonly Mutex mMutex;
private readonly List<IPriceHistoryCommunicatorListener> mListeners;
/// <summary>
/// Shared lookup from native request pointers to managed requests; every callback reads it and
/// removes entries from it.
/// </summary>
private RequestStore mRequestStore;
/// <summary>
/// Null is ignored, and a listener already in the list is not added again, so each listener gets
/// one call per event.
/// </summary>
public void addListener(IPriceHistoryCommunicatorListener listener) {
if (listener != null) {
try {
mMutex.WaitOne();
if (!mListeners.Contains(listener))
mListeners.Add(listener);
}
finally {
mMutex.ReleaseMutex();
}
}
}
/// <summary>
/// Null is ignored; removing a listener that was never added does nothing.
/// </summary>
public void removeListener(IPriceHistoryCommunicatorListener listener) {
if (listener != null) {
try {
mMutex.WaitOne();
mListeners.Remove(listener);
}
finally {
mMutex.ReleaseMutex();
}
}
}
public unsafe void onRequestCompleted(
pricehistorymgr.IPriceHistoryCommunicatorRequest* request,
pricehistorymgr.IPriceHistoryCommunicatorResponse* response) {
PriceHistoryCommunicatorRequest historyRequest=
mRequestStore.getRequestByNativePointer(request);
if (historyRequest!=null) {
// Unregistering before notifying means a repeated callback for the same native pointer finds
// nothing and is ignored.
mRequestStore.unregisterRequest(historyRequest);
PriceHistoryCommunicatorResponse historyResponse=
new PriceHistoryCommunicatorResponse(response);
List<IPriceHistoryCommunicatorListener> listenerList=
new List<IPriceHistoryCommunicatorListener>();
try {
mMutex.WaitOne();
foreach (IPriceHistoryCommunicatorListener listener in mListeners)
listenerList.Add(listener);
}
finally {
mMutex.ReleaseMutex();
}
// Listeners run outside the mutex, so a slow listener does not block other threads from
// registering or removing listeners.
foreach (IPriceHistoryCommunicatorListener it in listenerList)
it.onRequestCompleted(historyRequest,historyResponse);
}
}
public unsafe void onRequestFailed(
pricehistorymgr.IPriceHistoryCommunicatorRequest* request,
pricehistorymgr.IError* error) {
PriceHistoryCommunicatorRequest historyRequest=
mRequestStore.getRequestByNativePointer(request);
if (historyRequest!=null) {
mRequestStore.unregisterRequest(historyRequest);
PriceHistoryError historyError=
Module1.createPriceHistoryError(error);
List<IPriceHistoryCommunicatorListener> listenerList=
new List<IPriceHistoryCommunicatorListener>();
try {
mMutex.WaitOne();
foreach (IPriceHistoryCommunicatorListener listener in mListeners)
listenerList.Add(listener);
}
finally {
mMutex.ReleaseMutex();
}
// The converted error object is created once and shared by all listeners.
foreach (IPriceHistoryCommunicatorListener it in listenerList)
it.onRequestFailed(historyRequest,historyError);
}
}
public unsafe void onRequestCancelled(
pricehistorymgr.IPriceHistoryCommunicatorRequest* request) {
PriceHistoryCommunicatorRequest historyRequest=
mRequestStore.getRequestByNativePointer(request);
if (historyRequest!=null) {
mRequestStore.unregisterRequest(historyRequest);
List<IPriceHistoryCommunicatorListener> listenerList=
new List<IPriceHistoryCommunicatorListener>();
try {
mMutex.WaitOne();
foreach (IPriceHistoryCommunicatorListener listener in mListeners)
listenerList.Add(listener);
}
finally {
mMutex.ReleaseMutex();
}
foreach (IPriceHistoryCommunicatorListener it in listenerList)
it.onRequestCancelled(historyRequest);
}
}
public void Reset() {
}
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
if (disposing) {
// Only the mutex is released here; the listeners and the request store are left untouched.
mMutex.Dispose();
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
}
}
