using System;

internal abstract partial class ProxyConnectionBase
{
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
