/*
 * Managed wrapper that owns one native response handle. Explicit disposal disposes that handle; a
 * call with disposing false does nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr {
internal class PriceHistoryCommunicatorResponse : IPriceHistoryCommunicatorResponse, IDisposable {
private readonly NativeResponseHandle mNativeResponse;
public void Touch() {
}
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
if (disposing) {
mNativeResponse.Dispose();
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
}
}
