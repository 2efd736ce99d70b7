/*
 * Shared state and plumbing for every proxy client: the proxy host, port, credential, connect
 * timeout and connected TcpClient, plus a thread-safe completion event for asynchronous connects.
 * Subclasses implement the protocol-specific members: the name, synchronous and asynchronous
 * connection creation, Connect, and web request creation. Each subclass raises completion through
 * OnCreateConnectionAsyncCompleted, which reads the event field once before invoking it. The
 * Stream property is derived from Client, so it reflects whatever client a subclass last stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Socks
{
	public abstract class ProxyClientBase : IProxyClient
	{
		public event EventHandler<CreateConnectionAsyncCompletedEventArgs> CreateConnectionAsyncCompleted
		{
			// The add accessor uses a lock-free retry loop. It combines the handler with the
			// snapshot it read, and CompareExchange stores the result only if the field still
			// equals that snapshot. If another thread changed the field in the meantime, the
			// returned value differs, so the loop retries with the fresh value and no concurrent
			// subscription is lost.
			add
			{
				EventHandler<CreateConnectionAsyncCompletedEventArgs> eventHandler;
				EventHandler<CreateConnectionAsyncCompletedEventArgs> eventHandler2 = _createConnectionAsyncCompleted;
				do
				{
					eventHandler = eventHandler2;
					eventHandler2 = Interlocked.CompareExchange(ref _createConnectionAsyncCompleted, (EventHandler<CreateConnectionAsyncCompletedEventArgs>)Delegate.Combine(eventHandler, value), eventHandler2);
				}

				while (eventHandler2 != eventHandler);
			}

			// The remove accessor uses the same compare-and-retry loop as add. Removing a handler
			// that was never added leaves the delegate unchanged, and the loop then exits after
			// one pass.
			remove
			{
				EventHandler<CreateConnectionAsyncCompletedEventArgs> eventHandler;
				EventHandler<CreateConnectionAsyncCompletedEventArgs> eventHandler2 = _createConnectionAsyncCompleted;
				do
				{
					eventHandler = eventHandler2;
					eventHandler2 = Interlocked.CompareExchange(ref _createConnectionAsyncCompleted, (EventHandler<CreateConnectionAsyncCompletedEventArgs>)Delegate.Remove(eventHandler, value), eventHandler2);
				}

				while (eventHandler2 != eventHandler);
			}
		}

		protected ProxyClientBase()
		{
			// Every client starts with a connect timeout of 30000 until a caller assigns another
			// value.
			ConnectTimeout = 30000;
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler<CreateConnectionAsyncCompletedEventArgs> _createConnectionAsyncCompleted;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ProxyCredential _credential;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _proxyHost;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _proxyPort;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _connectTimeout;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TcpClient _client;

		public abstract string ProxyName { get; }

		public abstract TcpClient CreateConnection(string destinationHost, int destinationPort);

		public abstract void CreateConnectionAsync(string destinationHost, int destinationPort);

		public abstract IProxyConnection Connect(string destinationHost, int destinationPort);

		public abstract HttpWebRequest CreateWebRequest(string url);

        public ProxyCredential Credential
        {
            get
            {
                return _credential;
            }

            // Only subclasses can assign the credential, so callers must choose it when
            // constructing a client.
            protected set
            {
                _credential = value;
            }
        }

        public string ProxyHost
        {
            get
            {
                return _proxyHost;
            }

            set
            {
                _proxyHost = value;
            }
        }

        public int ProxyPort
        {
            get
            {
                return _proxyPort;
            }

            set
            {
                _proxyPort = value;
            }
        }

        public int ConnectTimeout
        {
            get
            {
                return _connectTimeout;
            }

            set
            {
                _connectTimeout = value;
            }
        }

        public TcpClient Client
        {
            get
            {
                return _client;
            }

            // Subclasses store the connected client here, and the Stream property reads it.
            protected set
            {
                _client = value;
            }
        }

        /// <summary>
        /// Returns null while no client has been set; otherwise each read calls GetStream on the
        /// current client.
        /// </summary>
        public virtual Stream Stream
		{
			get
			{
                TcpClient tcpClient = Client;
				return tcpClient?.GetStream();
			}
		}

        protected virtual void OnCreateConnectionAsyncCompleted(CreateConnectionAsyncCompletedEventArgs e)
		{
			// Copying the field to a local first means a handler removed on another thread between
			// the null check and the call cannot make the invoke throw.
			EventHandler<CreateConnectionAsyncCompletedEventArgs> createConnectionAsyncCompleted = _createConnectionAsyncCompleted;
			createConnectionAsyncCompleted?.Invoke(this, e);
		}
	}
}
