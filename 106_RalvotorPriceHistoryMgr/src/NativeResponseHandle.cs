/*
 * Holds one raw native response pointer and hands it out through op_MemberSelection or GetPointer.
 * Disposal calls clear on both paths.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Ralvotor.PriceHistoryMgr {
internal unsafe partial class NativeResponseHandle : IDisposable {
private pricehistorymgr.IPriceHistoryCommunicatorResponse* mPtr;
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
// Both branches call clear, so the pointer is released whatever the disposing flag is.
if (disposing) {
clear();
}
else {
clear();
}
}
public void Dispose() {
Dispose(true);
System.GC.SuppressFinalize((object)this);
}
public NativeResponseHandle(
pricehistorymgr.IPriceHistoryCommunicatorResponse* ptr) {
// Stores the pointer as given, with no null check and no copy.
mPtr=ptr;
}
[SpecialName]
public pricehistorymgr.IPriceHistoryCommunicatorResponse* op_MemberSelection() {
return mPtr;
}
public pricehistorymgr.IPriceHistoryCommunicatorResponse* GetPointer() {
return mPtr;
}
}
}
