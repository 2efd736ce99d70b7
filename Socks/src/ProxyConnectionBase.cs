/*
 * Abstract base for proxy connections, in which subclasses supply the TcpClient, its stream, its
 * socket and the cleanup done on disposal.
 */
using System;
using System.IO;
using System.Net.Sockets;

internal abstract partial class ProxyConnectionBase : Socks.IProxyConnection, IDisposable
{
	public abstract TcpClient TcpClient { get; }

	public abstract Stream Stream { get; }

	public abstract Socket Socket { get; }

	protected abstract void Dispose(bool disposing);

	protected ProxyConnectionBase()
	{
	}
}
