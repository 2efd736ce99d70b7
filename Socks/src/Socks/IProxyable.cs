namespace Socks
{
	/// <summary>
	///     An helper interface for making a connection through a network proxy server.
	/// </summary>
	public interface IProxyable
	{
		#region properties
		/// <summary>
		///     Gets or sets an IProxyClient to handle automatically the connection through a proxy server.
		/// </summary>
		IProxyClient ProxyClient { get; set; }
		#endregion
	}
}
