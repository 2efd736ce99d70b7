using System.Net.Sockets;
using System.Reflection;

internal partial class HttpResponseConnection
{
    /// <summary>
    /// The socket behind the tunnelled stream; NetworkStream keeps it in a non-public property.
    /// </summary>
    private Socket getSocket(NetworkStream networkStream)
    {
        PropertyInfo piSocket = typeof(NetworkStream).GetProperty("Socket", InternalNonPublicFlags);

        return (Socket)piSocket.GetValue(networkStream, null);
    }
}
