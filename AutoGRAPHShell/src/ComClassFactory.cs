/*
 * Hands out a COM interface pointer for a new AutoGRAPHAutomation object. A nonzero outer pointer
 * is rejected with a thrown HRESULT, and only three accepted interface IDs yield a pointer, always
 * typed as IAutoGRAPHAutomation.
 */
using System;

internal class ComClassFactory : IComUnknown
{
	public int QueryInterface(nint pUnkOuter, ref Guid riid, out nint ppvObject)
	{
		ppvObject = IntPtr.Zero;
		if (pUnkOuter != IntPtr.Zero)
		{
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(-2147221232);
		}
		// Each accepted request builds a fresh automation object, so callers never share an
		// instance.
		if (riid == new Guid(StringDecoder.ResolveString("", 59371)) || riid == new Guid(StringDecoder.ResolveString("", 59770)) || riid == new Guid(StringDecoder.ResolveString("", 59269)))
		{
			ppvObject = global::System.Runtime.InteropServices.Marshal.GetComInterfaceForObject(new global::AutoGRAPHShell.UI.OleServer.AutoGRAPHAutomation(), typeof(global::AutoGRAPHShell.UI.OleServer.IAutoGRAPHAutomation));
		}
		else
		{
			global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(-2147467262);
		}
		// Reached only on success; each failure leaves through the thrown exception with ppvObject
		// already zero.
		return 0;
	}

	public int LockServer(bool fLock)
	{
		return 0;
	}
}
