/*
 * Managed view of one price-history request. Its getters return the instrument, timeframe, date
 * range and quote count held in fields. It owns a native request handle that is disposed with it.
 * RequestStore keys requests by getNativePointer, which makes the request traceable across native
 * callbacks.
 */
using fxcore2;

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr {
internal class PriceHistoryCommunicatorRequest : IPriceHistoryCommunicatorRequest, IDisposable {
private readonly NativeRequestHandle mNativeRequest;
private string mInstrument;
private O2GTimeframe mTimeframe;
private readonly DateTime mFromDate;
private readonly DateTime mToDate;
private int mQuotesCount;
public virtual string getInstrument() {
return mInstrument;
}
public virtual DateTime getFromDate() {
return mFromDate;
}
public virtual DateTime getToDate() {
return mToDate;
}
public virtual int getQuotesCount() {
return mQuotesCount;
}
public virtual O2GTimeframe getTimeframe() {
return mTimeframe;
}
public void Ping() {
}
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
if (disposing) {
// The native handle is released only on explicit disposal; a call with false does nothing.
mNativeRequest.Dispose();
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
}
}
