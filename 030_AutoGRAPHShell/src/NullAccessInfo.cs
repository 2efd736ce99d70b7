/*
 * An access-info implementation whose Authenticate always clears the flag and returns 4, so
 * IsAuthenticated reports false.
 */
using System;
using AGInterfaces;

internal sealed class NullAccessInfo : AGInterfaces.ISCAccessInfo
{
    private bool authenticated;

    bool AGInterfaces.ISCAccessInfo.IsAuthenticated
    {
        get { return authenticated; }
    }

    int AGInterfaces.ISCAccessInfo.Authenticate(String host, Int32 port, String userName, string password)
    {
        authenticated = false;
        return 4;
    }
}
