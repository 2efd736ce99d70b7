/*
 * Event data for a finished asynchronous connection attempt, carrying the resulting TcpClient
 * along with any error and the cancellation flag.
 */
using System;
using System.ComponentModel;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace Socks
{
	public sealed class CreateConnectionAsyncCompletedEventArgs : AsyncCompletedEventArgs
	{
		/// <summary>
		/// The base class receives null as its user state, so only the error, the cancelled flag
		/// and the client are carried.
		/// </summary>
		public CreateConnectionAsyncCompletedEventArgs(Exception error, bool cancelled, TcpClient proxyConnection) : base(error, cancelled, null)
		{
			_tcpClient = proxyConnection;
		}

        public TcpClient ProxyConnection { get { return _tcpClient; } }

        private readonly TcpClient _tcpClient;
	}
}
