/*
 * Wraps a native timeframe-factory handle and disposes it on explicit disposal; a call with false
 * does nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr {
internal sealed class TimeframeFactory : ITimeframeFactory, IDisposable {
private readonly NativeTimeframeFactoryHandle mNativeTimeframeFactory;
public void Reset() {
}
[HandleProcessCorruptedStateExceptions]
protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
if (disposing) {
mNativeTimeframeFactory.Dispose();
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
}
}
