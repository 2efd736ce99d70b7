using System;

namespace Socks
{
	/// <summary>
	///     Makes the proxy client that speaks the given type of proxy.
	/// </summary>
	public static class ProxyClientFactory
	{
		public static IProxyClient Create(ProxyType type, string proxyHost, int proxyPort, ProxyCredential credential)
		{
			switch (type)
			{
				case ProxyType.Socks4:
					return new Socks4ProxyClient(proxyHost, proxyPort, credential);
				case ProxyType.Socks4A:
					return new Socks4aProxyClient(proxyHost, proxyPort, credential);
				case ProxyType.Http:
					return new HttpProxyClient(proxyHost, proxyPort, credential);
				default:
					throw new NotSupportedException("No client for proxy type " + type + ".");
			}
		}
	}
}
