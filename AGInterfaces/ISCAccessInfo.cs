using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Sign-in to the access server that says which devices a user may reach.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface ISCAccessInfo
    {
        bool IsAuthenticated { get; }

        /// <summary>
        /// Signs in at ipAddress:port; returns the outcome code (0 when signed in).
        /// </summary>
        int Authenticate(string ipAddress, int port, string login, string password);
    }
}
