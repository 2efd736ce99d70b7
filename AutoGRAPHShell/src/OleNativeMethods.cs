/*
 * P/Invoke declarations for registering, resuming and revoking a COM class object in ole32, plus
 * interface IDs and HRESULT codes used by the COM server. The IDs are the standard ones for
 * IClassFactory, IUnknown and IDispatch.
 */
using System;
using System.Runtime.InteropServices;

#region class OleNativeMethods
/// <summary>
/// Ole32 functions and constants used by the COM server.
/// </summary>
internal class OleNativeMethods 
{
    #region Constants
    // String constants used in Ole Apis
    public const string ClassFactoryInterfaceId = "00000001-0000-0000-C000-000000000046";
    public const string UnknownInterfaceId = "00000000-0000-0000-C000-000000000046";
    public const string DispatchInterfaceId = "00020400-0000-0000-C000-000000000046";

    // Error constants
    public const int ClassNotRegisteredError = unchecked((int)0x80040110);
    /// <summary>
    /// E_NOINTERFACE, the HRESULT for a query of an interface the object does not support.
    /// </summary>
    public const int NoInterfaceError = unchecked((int)0x80004002);
    #endregion

    #region ole32.dll
    /// <summary>
    /// Returns an HRESULT, zero on success, and writes the cookie that CoRevokeClassObject later
    /// takes.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoRegisterClassObject")]
    public static extern int CoRegisterClassObject(
        ref Guid rclsid, 
        [MarshalAs(UnmanagedType.Interface)] IComUnknown pUnk, 
        uint dwClsContext, 
        uint dwFlags, 
        out uint lpdwRegister);

    /// <summary>
    /// The HRESULT is declared as uint here and callers ignore it.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoRevokeClassObject")]
    public static extern uint CoRevokeClassObject(uint dwRegister);

    [DllImport("ole32.dll", EntryPoint = "CoResumeClassObjects")]
    public static extern int CoResumeClassObjects();
    #endregion
}
#endregion
