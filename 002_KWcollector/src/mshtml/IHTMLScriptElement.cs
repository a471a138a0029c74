/*
 * COM interop declaration of a script-element interface, matched by the GUID, exposing one
 * read/write text property marshalled as a BSTR under the given dispatch ID.
 */
namespace mshtml
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, Guid("3050F28B-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface IHTMLScriptElement
    {
        [DispId(0x3ee)]
        string text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ee)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ee)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
