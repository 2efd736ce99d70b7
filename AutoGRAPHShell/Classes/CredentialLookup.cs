// Stand-in for the lookup in the system's credential store (the Windows credential manager) of the login a
// proxy server asks for: this machine keeps no such store for the program, so no entry is found and the
// proxy is reached with the user's own sign-in.
internal static class CredentialLookup
{
    /// <summary>The stored entry (login in UserName, password in Password) for the host; null when there is none.</summary>
    public static Credential FindCredential(string host)
    {
        return null;
    }
}
