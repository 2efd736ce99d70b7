namespace Socks
{
	/// <summary>
	///     Represents the type of the proxy.
	/// </summary>
	public enum ProxyType
	{
		/// <summary>
		///     A SOCKS version 4 proxy.
		/// </summary>
		Socks4,

		/// <summary>
		///     A SOCKS version 4A proxy.
		/// </summary>
		Socks4A,

		/// <summary>
		///     A SOCKS version 5 proxy.
		/// </summary>
		Socks5,

		/// <summary>
		///     An HTTP proxy.
		/// </summary>
		Http
	}
}
