/*
 * Proxy connection that exposes an already connected TcpClient, giving access to its stream and
 * socket and closing it on disposal.
 */
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

internal class TcpProxyConnection : ProxyConnectionBase
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly TcpClient _tcpClient;

    public override TcpClient TcpClient { get { return _tcpClient; } }

    /// <summary>
    /// Each read calls GetStream on the wrapped client, so it depends on that client still being
    /// connected.
    /// </summary>
    public override Stream Stream { get { return TcpClient.GetStream(); } }

    public override Socket Socket { get { return TcpClient.Client; } }

    public TcpProxyConnection(TcpClient tcpClient)
	{
		_tcpClient = tcpClient;
	}

    /// <summary>
    /// The client is closed only on explicit disposal; a call with disposing false does nothing.
    /// </summary>
    protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			TcpClient.Close();
		}
	}
}
