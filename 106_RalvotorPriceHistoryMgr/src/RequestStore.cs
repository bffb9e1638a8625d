/*
 * Maps native request pointers to their managed PriceHistoryCommunicatorRequest objects, so native
 * callbacks can find the managed request. All map access is serialized by the mutex. Registration
 * rejects a pointer that is already present and keeps the first request.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Ralvotor.PriceHistoryMgr {
internal class RequestStore : IDisposable {

/**
 * All accesses to mRequestMap have to be synchronized on mMutex
 */
private readonly Dictionary<IntPtr,PriceHistoryCommunicatorRequest> mRequestMap;
private readonly Mutex mMutex;
[return: MarshalAs(UnmanagedType.U1)]
public unsafe bool registerRequest(
PriceHistoryCommunicatorRequest request) {
bool isValid;
if (request==null)
isValid=false;
else
isValid=true;
// assert_gs wraps Debug.Assert, so a null request is caught only in DEBUG builds; otherwise the
// next line dereferences it.
assert_gs.isTrue(isValid);
IntPtr ptr=new IntPtr((void*) request.getNativePointer());
try {
mMutex.WaitOne();
// Returning false inside try still runs the finally block, so the mutex is released on the
// duplicate path too.
if (mRequestMap.ContainsKey(ptr))
return false;
else
mRequestMap.Add(ptr,request);
}
finally {
mMutex.ReleaseMutex();
}
return true;
}
public unsafe void unregisterRequest(
PriceHistoryCommunicatorRequest request) {
bool isValid;
if (request==null)
isValid=false;
else
isValid=true;
assert_gs.isTrue(isValid);
IntPtr ptr=new IntPtr((void*) request.getNativePointer());
try {
mMutex.WaitOne();
// Removing a pointer that is not in the map does nothing, so unregistering twice is harmless.
mRequestMap.Remove(ptr);
}
finally {
mMutex.ReleaseMutex();
}
}
public void Flush() {
}
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
if (disposing) {
mMutex.Dispose();
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
}
}
