using System;
using System.Net;
using System.Net.Sockets;

namespace Socks
{
	public partial class NoProxyClient
	{
		public override TcpClient CreateConnection(string destinationHost, int destinationPort)
		{
			Client = ConnectDirect(destinationHost, destinationPort);

			return Client;
		}

		public override HttpWebRequest CreateWebRequest(string url)
		{
			HttpWebRequest webreq = WebRequest.Create(url) as HttpWebRequest;
			webreq.Proxy = null;
			webreq.Timeout = ConnectTimeout;

			return webreq;
		}

		/// <summary>
		/// Opens a TCP connection straight to the destination, waiting at most ConnectTimeout.
		/// </summary>
		private TcpClient ConnectDirect(string destinationHost, int destinationPort)
		{
			TcpClient tcpClient = new TcpClient();
			IAsyncResult ar = tcpClient.BeginConnect(destinationHost, destinationPort, null, null);
			if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeout))
			{
				tcpClient.Close();
				throw new SocketException((int)SocketError.TimedOut);
			}

			tcpClient.EndConnect(ar);

			return tcpClient;
		}
	}
}
