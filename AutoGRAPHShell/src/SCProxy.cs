/*
 * Checks credentials against a server over TCP. ConnectAndVerify sends the login request, then
 * reads two 4-byte integers (ciphertext length, then plaintext length) and the ciphertext. It
 * decrypts that with RijndaelHelper.Decrypt and parses the result in GetServerCheckResult into an
 * AccessInfo. A grant maps to AuthenticationSuccessful and a refusal to WrongCredentials; any
 * short send or read, or any exception, gives CommunicationError, and the socket is closed in
 * every case.
 */
using System;
using System.Net.Sockets;

internal sealed partial class ServerAuthenticator
{
    internal AccessResult ConnectAndVerify(string ipAddressStr, int port, string login, string password)
    {
        byte[] data;

        AccessResult result;
        Socket sendSock = null;

        try
        {
            // Ten-second timeouts make a stalled Send or Receive throw SocketException, which is
            // caught as CommunicationError.
            sendSock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP)
            {
                ReceiveTimeout = 10000,
                SendTimeout = 10000
            };


            data = GetConnectionData(login, password);

            sendSock.Connect(ipAddressStr, port);

            if (sendSock.Send(data) != data.Length)
            {
                result = AccessResult.CommunicationError;
            }
            else
            {
                int len;
                int bufLength;

                data = new byte[4];

                // A read shorter than requested counts as failure; no loop gathers the remaining
                // bytes.
                if (sendSock.Receive(data, 0, data.Length, SocketFlags.None) != data.Length)
                {
                    result = AccessResult.CommunicationError;
                }
                else
                {
                    // BitConverter uses host byte order; on a little-endian machine the bytes 20
                    // 00 00 00 give 32.
                    bufLength = BitConverter.ToInt32(data, 0);

                    if (sendSock.Receive(data, 0, data.Length, SocketFlags.None) != data.Length)
                    {
                        result = AccessResult.CommunicationError;
                    }
                    else
                    {
                        len = BitConverter.ToInt32(data, 0);

                        // A negative length from the server makes this allocation throw, and the
                        // general catch turns that into CommunicationError.
                        data = new byte[bufLength];

                        if (sendSock.Receive(data, 0, data.Length, SocketFlags.None) != data.Length)
                        {
                            result = AccessResult.CommunicationError;
                        }
                        else
                        {
                            var serverResult = GetServerCheckResult(data.Decrypt(len));
                            result = serverResult != null && serverResult.IsGranted == true ? AccessResult.AuthenticationSuccessful : AccessResult.WrongCredentials;
                        }
                    }
                }
            }

        }
        catch (SocketException)
        {
            result = AccessResult.CommunicationError;
        }
        catch (Exception)
        {
            result = AccessResult.CommunicationError;
        }
        finally
        {
            if (sendSock != null)
            {
                try
                {
                    sendSock.Close();
                }
                catch
                {

                }
            }
        }

        return result;
    }

    /// <summary>
    /// Expects at least 9 bytes: a non-zero byte 0 means granted, and bytes 1 to 8 hold an Int64
    /// tick count. Shorter data throws, and the caller reports CommunicationError.
    /// </summary>
    private AccessInfo GetServerCheckResult(byte[] data)
    {
        AccessInfo result = new AccessInfo()
        {
            IsGranted = data[0] > 0
        };

        long ticks = BitConverter.ToInt64(data, 1);
        // Zero ticks leave ExpiresAt null; any other value is read as a UTC time.
        result.ExpiresAt = ticks == 0 ? null : (DateTime?)new DateTime(ticks, DateTimeKind.Utc);
        return result;
    }
}

internal sealed class AccessInfo
{
    internal bool IsGranted;
    internal DateTime? ExpiresAt;
}
