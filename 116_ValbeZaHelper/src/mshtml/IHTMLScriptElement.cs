/*
 * COM interop declaration of the MSHTML script element interface that exposes only its text
 * property, marshalled as a BSTR; TypeIdentifier marks it as an embedded interop type matched by
 * its GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
    [Guid("3050F28B-98B5-11CF-BB82-00AA00BDCE0B")]
    [TypeIdentifier]
    [ComImport]
    public interface IHTMLScriptElement
    {
        [DispId(1006)]
        string text { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1006)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1006)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}
