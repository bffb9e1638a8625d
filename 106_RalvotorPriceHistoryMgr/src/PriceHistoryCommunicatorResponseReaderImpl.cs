/*
 * Wraps a native market-data snapshot response reader pointer. It exposes the pointer as an IntPtr
 * and releases unmanaged resources when disposed.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using fxcore2;

namespace Ralvotor.PriceHistoryMgr {
internal unsafe partial class PriceHistoryCommunicatorResponseReaderImpl :
IO2GMarketDataSnapshotResponseReaderImpl, IDisposable {
private IO2GMarketDataSnapshotResponseReader* mNativeResponseReader;
protected virtual IntPtr getNativePointer() {
// Null becomes IntPtr.Zero, so callers can test the result against IntPtr.Zero.
if (mNativeResponseReader!=null)
return new IntPtr((void*) mNativeResponseReader);
else
return IntPtr.Zero;
}
private void Destroy() {
CleanupUnmanaged();
}
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
// The disposing path goes through Destroy and the other path calls CleanupUnmanaged directly; both
// end in CleanupUnmanaged.
if (disposing) {
Destroy();
}
else {
CleanupUnmanaged();
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
}
}
