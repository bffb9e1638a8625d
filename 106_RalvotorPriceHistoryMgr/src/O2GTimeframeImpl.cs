/*
 * Wraps a native timeframe handle. It exposes the raw pointer as an IntPtr and disposes the handle
 * on explicit disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using fxcore2;

namespace Ralvotor.PriceHistoryMgr {
internal unsafe sealed class O2GTimeframeImpl : IO2GTimeframeImpl, IDisposable {
private readonly NativeTimeframeHandle mNativeO2GTimeframe;
/// <summary>
/// Converts the handle's pointer to an IntPtr, returning IntPtr.Zero when the handle holds null.
/// </summary>
protected IntPtr getNativePointer() {
IO2GTimeframe* pTimeframe=mNativeO2GTimeframe.GetPointer();
if (pTimeframe!=null)
return new IntPtr((void*) pTimeframe);
else
return IntPtr.Zero;
}
public void Reset() {
}
[HandleProcessCorruptedStateExceptions]
protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
if (disposing) {
// The handle is disposed only on the disposing path; a call with false leaves it alone.
mNativeO2GTimeframe.Dispose();
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
}
}
