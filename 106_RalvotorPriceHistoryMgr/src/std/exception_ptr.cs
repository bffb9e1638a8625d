/*
 * Sixteen-byte struct with sequential layout for a native exception pointer. Copy and Destroy pass
 * raw pointers on to the Module1 helpers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std {
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 0x10)]
internal struct exception_ptr {
private long mValue;
[SpecialName]
public static unsafe void Copy(exception_ptr* _this, exception_ptr* other) {
Module1.__ExceptionPtrCopy((void*)_this, (void*)other);
}
[SpecialName]
public static unsafe void Destroy(exception_ptr* _this) {
Module1.__ExceptionPtrDestroy((void*)_this);
}
}
}
