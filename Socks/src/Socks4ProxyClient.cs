using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Socks;

/// <summary>
/// SOCKS4 proxy client: CONNECT requests carry the destination's IPv4 address, which the client
/// resolves itself. Socks4aProxyClient builds on it and lets the proxy resolve the host name.
/// </summary>
internal class Socks4ProxyClient : ProxyClientBase
{
	private const int DefaultProxyPort = 1080;

	private const byte CommandConnect = 1;

	private const byte ReplyGranted = 90;

	public Socks4ProxyClient()
	{
	}

	public Socks4ProxyClient(TcpClient tcpClient)
	{
		Client = tcpClient;
	}

	public Socks4ProxyClient(string proxyHost)
		: this(proxyHost, DefaultProxyPort)
	{
	}

	public Socks4ProxyClient(string proxyHost, int proxyPort)
	{
		ProxyHost = proxyHost;
		ProxyPort = proxyPort;
	}

	public Socks4ProxyClient(string proxyHost, ProxyCredential credential)
		: this(proxyHost, DefaultProxyPort, credential)
	{
	}

	public Socks4ProxyClient(string proxyHost, int proxyPort, ProxyCredential credential)
		: this(proxyHost, proxyPort)
	{
		Credential = credential;
	}

	public override string ProxyName
	{
		get
		{
			return "SOCKS4";
		}
	}

	public override TcpClient CreateConnection(string destinationHost, int destinationPort)
	{
		if (Client == null)
		{
			TcpClient tcpClient = new TcpClient();
			IAsyncResult ar = tcpClient.BeginConnect(ProxyHost, ProxyPort, null, null);
			if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeout))
			{
				tcpClient.Close();
				throw new SocketException((int)SocketError.TimedOut);
			}

			tcpClient.EndConnect(ar);
			Client = tcpClient;
		}

		SendConnectRequest(Client.GetStream(), CommandConnect, destinationHost, destinationPort, Credential?.Login);

		return Client;
	}

	public override void CreateConnectionAsync(string destinationHost, int destinationPort)
	{
		ThreadPool.QueueUserWorkItem(state =>
		{
			TcpClient tcpClient = null;
			Exception error = null;
			try
			{
				tcpClient = CreateConnection(destinationHost, destinationPort);
			}
			catch (Exception ex)
			{
				error = ex;
			}

			OnCreateConnectionAsyncCompleted(new CreateConnectionAsyncCompletedEventArgs(error, false, tcpClient));
		});
	}

	public override IProxyConnection Connect(string destinationHost, int destinationPort)
	{
		return new TcpProxyConnection(CreateConnection(destinationHost, destinationPort));
	}

	/// <summary>
	/// HttpWebRequest has no way to go through a SOCKS proxy.
	/// </summary>
	public override HttpWebRequest CreateWebRequest(string url)
	{
		throw new NotSupportedException();
	}

	internal virtual void SendConnectRequest(NetworkStream stream, byte command, string destinationHost, int destinationPort, string username)
	{
		if (username == null)
		{
			username = "";
		}

		IPAddress address;
		if (!IPAddress.TryParse(destinationHost, out address))
		{
			address = Dns.GetHostAddresses(destinationHost).First(a => a.AddressFamily == AddressFamily.InterNetwork);
		}

		byte[] ip = address.GetAddressBytes();
		byte[] userId = System.Text.Encoding.ASCII.GetBytes(username);

		byte[] requestData = new byte[9 + userId.Length];
		requestData[0] = 4;
		requestData[1] = command;
		GetPortBytes(destinationPort).CopyTo(requestData, 2);
		ip.CopyTo(requestData, 4);
		userId.CopyTo(requestData, 8);
		requestData[8 + userId.Length] = 0;

		stream.Write(requestData, 0, requestData.Length);
		WaitForReply(stream);

		byte[] responseData = new byte[8];
		stream.Read(responseData, 0, 8);

		if (responseData[1] != ReplyGranted)
		{
			RaiseReplyError(responseData, destinationHost, destinationPort);
		}
	}

	/// <summary>
	/// The port in network byte order, as the request carries it.
	/// </summary>
	internal byte[] GetPortBytes(int port)
	{
		return new byte[] { (byte)(port >> 8), (byte)port };
	}

	/// <summary>
	/// Waits until the proxy server has answered, at most ConnectTimeout.
	/// </summary>
	internal void WaitForReply(NetworkStream stream)
	{
		int waited = 0;
		while (!stream.DataAvailable)
		{
			if (waited >= ConnectTimeout)
			{
				throw new ProxyException("The proxy server did not answer within " + ConnectTimeout + " ms.");
			}

			Thread.Sleep(10);
			waited += 10;
		}
	}

	/// <summary>
	/// Raises the error the proxy server's reply code stands for.
	/// </summary>
	internal void RaiseReplyError(byte[] response, string destinationHost, int destinationPort)
	{
		string reason;
		switch (response[1])
		{
			case 91:
				reason = "request rejected or failed";
				break;
			case 92:
				reason = "the proxy server cannot reach identd on the client";
				break;
			case 93:
				reason = "identd reported a different user id";
				break;
			default:
				reason = "unknown reply code " + response[1];
				break;
		}

		throw new ProxyException("Proxy error for " + destinationHost + ":" + destinationPort + ": " + reason + ".");
	}
}
