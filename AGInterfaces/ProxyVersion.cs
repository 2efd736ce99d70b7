namespace AGInterfaces
{
    /// <summary>
    /// Protocol of a proxy server: SOCKS 4, SOCKS 4a, SOCKS 5 or an HTTP proxy reached with CONNECT.
    /// </summary>
    public enum ProxyVersion
    {
        Socks,
        Socks4a,
        CONNECT,
        /// <summary>SOCKS 5.</summary>
        Socks5,
        /// <summary>The network settings window's name for SOCKS 4 (Socks).</summary>
        Socks4 = Socks,
        /// <summary>The network settings window's name for the HTTP proxy reached with CONNECT.</summary>
        GWTProxy = CONNECT,
    }
}
