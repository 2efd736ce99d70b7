/*
 * An ISCAccessInfo whose Authenticate never succeeds: it clears the flag and returns
 * AccessResult.ProxySettings, so IsAuthenticated reads false.
 */
using AGInterfaces;
using System.Net.Sockets;

internal sealed class NullAccessInfo : ISCAccessInfo
{
    private bool isAuthenticated;
    bool ISCAccessInfo.IsAuthenticated
    {
        get
        {
            return isAuthenticated;
        }
    }

    int ISCAccessInfo.Authenticate(string ipAddress, int port, string login, string password)
    {
        isAuthenticated = false;
        return (int)AccessResult.ProxySettings;
    }

}
