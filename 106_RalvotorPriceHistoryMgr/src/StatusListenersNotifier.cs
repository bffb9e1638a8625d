/*
 * Passes communicator status changes and initialization failures on to registered status
 * listeners. Listener registration and each notification take the same mutex. Notifications copy
 * the list while the mutex is held, then call listeners after releasing it. A listener may
 * therefore register or remove listeners from inside a callback without affecting the current
 * loop, and it does not block other threads while it runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Ralvotor.PriceHistoryMgr {
internal class StatusListenersNotifier : IDisposable {
/**
 * All accesses to mListeners have to be synchronized on mMutex
 */
private readonly Mutex mMutex;
private readonly List<IPriceHistoryCommunicatorStatusListener> mListeners;
public void addStatusListener(
IPriceHistoryCommunicatorStatusListener listener) {
// Null is ignored and duplicates are skipped, so each listener is called once per event.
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
public void removeStatusListener(
IPriceHistoryCommunicatorStatusListener listener) {
// Null is ignored; removing an unknown listener does nothing.
if (listener!=null) {
try {
mMutex.WaitOne();
mListeners.Remove(listener);
}
finally {
mMutex.ReleaseMutex();
}
}
}
public void onCommunicatorStatusChanged(
[MarshalAs(UnmanagedType.U1)] bool isReady) {
List<IPriceHistoryCommunicatorStatusListener> listenerList=
new List<IPriceHistoryCommunicatorStatusListener>();
try {
mMutex.WaitOne();
foreach (IPriceHistoryCommunicatorStatusListener listener in mListeners)
listenerList.Add(listener);
}
finally {
mMutex.ReleaseMutex();
}
// Calls each listener with the isReady flag after the mutex has been released.
foreach (IPriceHistoryCommunicatorStatusListener it in listenerList)
it.onCommunicatorStatusChanged(isReady);
}
public unsafe void onCommunicatorInitFailed(
pricehistorymgr.IError* error) {
// The native error is converted once, and the same PriceHistoryError instance goes to every
// listener.
PriceHistoryError historyError=
Module1.createPriceHistoryError(error);
List<IPriceHistoryCommunicatorStatusListener> listenerList=
new List<IPriceHistoryCommunicatorStatusListener>();
try {
mMutex.WaitOne();
foreach (IPriceHistoryCommunicatorStatusListener listener in mListeners)
listenerList.Add(listener);
}
finally {
mMutex.ReleaseMutex();
}
foreach (IPriceHistoryCommunicatorStatusListener it in listenerList)
it.onCommunicatorInitFailed(historyError);
}
public void Reset() {
}
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
if (disposing) {
// Only the mutex is disposed; the listener list is left as is.
mMutex.Dispose();
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
}
}
