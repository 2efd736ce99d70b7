/*
 * COM import contract based on IUnknown. PreserveSig makes both methods return raw HRESULT
 * integers instead of throwing, and their order must match the native vtable.
 */
using System;
using System.Runtime.InteropServices;

[ComImport]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("00000001-0000-0000-C000-000000000046")]
internal interface IComUnknown
{
    [PreserveSig]
    int QueryInterface(IntPtr outer, ref Guid iid, out IntPtr instance);

    [PreserveSig]
    int LockServer(bool lockServer);
}
