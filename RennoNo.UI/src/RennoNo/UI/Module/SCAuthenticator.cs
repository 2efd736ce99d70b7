/*
 * Implements ISCAccessInfo so that each Authenticate call ignores its arguments, leaves
 * IsAuthenticated false and returns SecurityCenter's demo access mode.
 */
using AGInterfaces;

namespace RennoNo.UI.Module
{
    public sealed class SCAuthenticator : ISCAccessInfo
    {
        public bool IsAuthenticated { get; private set; }

        int ISCAccessInfo.Authenticate(string p1, int p2, string p3, string p4)
        {
            IsAuthenticated = false;
            return (int) SecurityCenter.AccessMode.Demo;
        }
    }
}
