/*
 * Declares the COM interface of an HTML script element as an embedded interop type that exposes
 * only its text property. Reads and writes pass the string as a BSTR through dispatch id 1006. The
 * GUID and that id must match the registered interface, or calls will not reach the right member.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
    [Guid("3050F28B-98B5-11CF-BB82-00AA00BDCE0B")]
    [ComImport]
    [TypeIdentifier]
    public interface IHTMLScriptElement
    {
        [DispId(1006)]
        string text
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1006)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1006)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
