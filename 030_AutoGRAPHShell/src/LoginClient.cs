/*
 * Asks a server over TCP whether a user has access. It sends the built request, then reads a
 * 4-byte length, a 4-byte seed and a payload of that length. The payload is decrypted with the
 * seed and parsed into an active flag and an optional expiry. A short send or read, or any
 * exception, returns Error.
 */
using System;
using System.Net.Sockets;

internal sealed partial class LoginClient
{
    internal AccessResult RequestAccess(string host, Int32 port, string userName, String password)
    {
        Byte[] buffer;

        Socket socket = null;
        try
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);

            {
                Int32 timeout;
                // Both directions time out after 10000 ms; the resulting exception is caught below
                // and returns Error.
                socket.ReceiveTimeout = socket.SendTimeout = timeout = 10000;
            }

            socket.Connect(host, port);

            if (socket.Send(buffer = BuildRequest(userName, password)) != buffer.Length)
                return AccessResult.Error;

            if (socket.Receive(buffer = new byte[4], 0, buffer.Length, SocketFlags.None) != buffer.Length)
                return AccessResult.Error;
            // BitConverter reads the machine's byte order, and the same 4-byte buffer is then
            // reused for the seed.
            Int32 length = BitConverter.ToInt32(buffer, 0);
            if (socket.Receive(buffer, 0, buffer.Length, SocketFlags.None) != buffer.Length)
                return AccessResult.Error;
            Int32 seed = BitConverter.ToInt32(buffer, 0);
            if (socket.Receive(buffer = new Byte[length], 0, buffer.Length, SocketFlags.None) != buffer.Length)
                return AccessResult.Error;

            SessionInfo session = ParseSession(PacketKeys.Decrypt(buffer, seed));
            return session != null && session.IsActive ? AccessResult.Granted : AccessResult.Denied;
        }
        catch (SocketException)
        {
            return AccessResult.Error;
        }
        catch (Exception)
        {
            return AccessResult.Error;
        }
        finally
        {
            // Errors while closing are swallowed, so they cannot replace the result already
            // chosen.
            if (socket != null)
            {
                try { socket.Close(); }
                catch { }
            }
        }
    }

    private SessionInfo ParseSession(byte[] data)
    {
        // Any nonzero first byte means active; bytes 1 to 8 hold Int64 ticks, where zero means no
        // expiry and any other value becomes a UTC DateTime.
        SessionInfo session = new SessionInfo { IsActive = data[0] > 0 };
        Int64 ticks = BitConverter.ToInt64(data, 1);
        session.ExpiresAt = ticks != 0 ? new DateTime(ticks, DateTimeKind.Utc) : (DateTime?)null;
        return session;
    }
}
