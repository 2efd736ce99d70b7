using System;
using System.IO;

namespace Socks
{
	/// <summary>
	///     An API for making a connection through a network proxy server regardless of the type of the proxy.
	/// </summary>
	public interface IProxyClient {
		#region events
		/// <summary>
		///     Raised when CreateConnectionAsync operation completes.
		/// </summary>
		event EventHandler<CreateConnectionAsyncCompletedEventArgs> CreateConnectionAsyncCompleted;
		#endregion

		#region properties

		/// <summary>
		///     Gets or sets a proxy host.
		/// </summary>
		string ProxyHost { get; set; }

		/// <summary>
		///     Gets or sets a proxy port.
		/// </summary>
		int ProxyPort { get; set; }

		/// <summary>
		///     Gets a proxy name (e.g., SOCKS4).
		/// </summary>
		string ProxyName { get; }

		/// <summary>
		///     Gets a proxy credential.
		/// </summary>
		ProxyCredential Credential { get; }

		/// <summary>
		///     Gets or sets the connection timeout value in milliseconds.
		/// </summary>
		int ConnectTimeout { get; set; }

		/// <summary>
		///     Gets a TcpClient which is connected (with one of the CreateConnection methods) to a destination host through a
		///     proxy server.
		/// </summary>
        System.Net.Sockets.TcpClient Client { get; }

		/// <summary>
		///     Gets a NetworkStream for this connection.
		/// </summary>
		Stream Stream { get; }
		#endregion

		#region methods
		/// <summary>
		///     Create a connection to the specified remote host via the proxy server.
		/// </summary>
		/// <param name="destinationHost">The remote host.</param>
		/// <param name="destinationPort">The TCP port to connect to.</param>
		/// <returns>A TcpClient connected to the specified destination.</returns>
		/// <exception cref="System.Net.Sockets.SocketException">
		///     The proxy server failed to process the request or if there is
		///     a problem with the connection.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		///     Either ProxyHost property is null or destinationHost is null or
		///     destinationPort is illegal.
		/// </exception>
		/// <exception cref="System.Net.NetworkInformation.PingException">
		///     The proxy host is unreachable.
		/// </exception>
        System.Net.Sockets.TcpClient CreateConnection(string destinationHost, int destinationPort);

		/// <summary>
		///     Create a connection asynchronously to the specified remote host via the proxy server.
		/// </summary>
		/// <param name="destinationHost">The remote host.</param>
		/// <param name="destinationPort">The TCP port to connect to.</param>
		/// <exception cref="System.Net.Sockets.SocketException">
		///     The proxy server failed to process the request or if there is
		///     a problem with the connection.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		///     Either ProxyHost property is null or destinationHost is null or
		///     destinationPort is illegal.
		/// </exception>
		/// <exception cref="System.Net.NetworkInformation.PingException">
		///     The proxy host is unreachable.
		/// </exception>
		void CreateConnectionAsync(string destinationHost, int destinationPort);

		/// <summary>
		///     Create a connection to the specified remote host via the proxy server.
		/// </summary>
		/// <param name="destinationHost">The remote host.</param>
		/// <param name="destinationPort">The TCP port to connect to.</param>
		/// <returns>An IProxyConnection connected to the specified destination.</returns>
		/// <exception cref="System.Net.Sockets.SocketException">
		///     The proxy server failed to process the request or if there is
		///     a problem with the connection.
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		///     Either ProxyHost property is null or destinationHost is null or
		///     destinationPort is illegal.
		/// </exception>
		/// <exception cref="System.Net.NetworkInformation.PingException">
		///     The proxy host is unreachable.
		/// </exception>
		IProxyConnection Connect(string destinationHost, int destinationPort);
        /// <summary>
        /// Builds an HttpWebRequest for the given URL that goes through this client's proxy server.
        /// Implementations supply how the proxy is attached and what URL forms they accept.
        /// </summary>
        System.Net.HttpWebRequest CreateWebRequest(string url);
        #endregion
    }

    /// <summary>
    /// A connection opened through a proxy by IProxyClient.Connect. It exposes the same link as a
    /// TcpClient, as a Stream and as a Socket, and disposing it is the single point for releasing
    /// the connection.
    /// </summary>
    public interface IProxyConnection : IDisposable
    {
        /// <summary>
        /// The TcpClient whose remote end is the proxy server, already past the proxy handshake, so
        /// data written to it reaches the destination host.
        /// </summary>
        System.Net.Sockets.TcpClient TcpClient { get; }
        /// <summary>
        /// The stream to read and write application data with the destination. Writing to it
        /// directly, rather than repeating any proxy negotiation, keeps the protocol in step.
        /// </summary>
        Stream Stream { get; }
        /// <summary>
        /// The underlying socket of the same connection, for options or operations the TcpClient
        /// and Stream do not expose.
        /// </summary>
        System.Net.Sockets.Socket Socket { get; }
    }
}
