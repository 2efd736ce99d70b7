/*
 * Proxy client that makes a direct connection to the destination, with no proxy in between, and
 * wraps the resulting TcpClient in a TcpProxyConnection.
 */
using System;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace Socks
{
	public partial class NoProxyClient : ProxyClientBase
	{
        /// <summary>
        /// The display name is looked up from the resource strings rather than stored as a literal.
        /// </summary>
        public override string ProxyName { get { return ResourceStrings.DecodeResourceString("", 63652); } }

		public override IProxyConnection Connect(string destinationHost, int destinationPort)
		{
            IProxyConnection result = new TcpProxyConnection(ConnectDirect(destinationHost, destinationPort));

            return result;
		}

        public override void CreateConnectionAsync(string destinationHost, int destinationPort)
		{
			throw new NotImplementedException();
		}

		public NoProxyClient()
		{
		}
	}
}
