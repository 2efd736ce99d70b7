/*
 * SOCKS4a variant of the SOCKS4 client that sends the destination as a host name rather than an
 * IPv4 address, leaving name resolution to the proxy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using Socks;

internal sealed class Socks4aProxyClient : Socks4ProxyClient
{
	public Socks4aProxyClient()
	{
	}

    public Socks4aProxyClient(TcpClient tcpClient)
        : base(tcpClient)
    {
    }

    public Socks4aProxyClient(string proxyHost, ProxyCredential credential)
        : base(proxyHost, credential)
    {
    }

    public Socks4aProxyClient(string proxyHost, int proxyPort, ProxyCredential credential)
        : base(proxyHost, proxyPort, credential)
    {
    }

    public Socks4aProxyClient(string proxyHost)
        : base(proxyHost)
    {
    }

    public Socks4aProxyClient(string proxyHost, int proxyPort)
        : base(proxyHost, proxyPort)
    {
    }

    public override string ProxyName
	{
		get
		{
			return ResourceStrings.DecodeResourceString("", 63355);
		}
	}

	internal override void SendConnectRequest(NetworkStream stream, byte command, string destinationHost, int destinationPort, string username)
	{
		if (username == null)
		{
			username = "";
		}

        // Under SOCKS4a, an address of the form 0.0.0.x with nonzero x tells the proxy that a host
        // name follows the user id.
        var ip = new byte[] { 0, 0, 0, 1 };
        var port = GetPortBytes(destinationPort);
        var playload = Encoding.ASCII.GetBytes(username);
        var host = Encoding.ASCII.GetBytes(destinationHost);

        // The fixed part is 8 bytes (version, command, port and address) plus 2 null terminators.
        // For example, an empty user id and the 11-byte host "example.com" give a 21-byte request,
        // with the host starting at offset 9.
        var requestData = new byte[10 + playload.Length + host.Length];

        requestData[0] = 4;
        requestData[1] = command;
        port.CopyTo(requestData, 2);
        ip.CopyTo(requestData, 4);
        playload.CopyTo(requestData, 8);
        requestData[8 + playload.Length] = 0;
        host.CopyTo(requestData, 9 + playload.Length);
        requestData[9 + playload.Length + host.Length] = 0;

        stream.Write(requestData, 0, requestData.Length);
        WaitForReply(stream);

        // A SOCKS4 reply is 8 bytes, and byte 1 holds the status code.
        var responseData = new byte[8];
        stream.Read(responseData, 0, 8);

        // In SOCKS4, status 90 means the request was granted, and any other code is treated as a
        // failure.
        var complete = responseData[1] == 90;
        if (!complete)
        {
            RaiseReplyError(responseData, destinationHost, destinationPort);
        }
    }
}
