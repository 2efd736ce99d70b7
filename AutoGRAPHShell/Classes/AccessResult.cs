/// <summary>
/// Answer of the security center to a login (ServerAuthenticator.ConnectAndVerify, 030's
/// LoginClient.RequestAccess, ISCAccessInfo.Authenticate as a number). Success is zero: the online
/// device provider reads a zero code as "authenticated". ProxySettings (4) is what the built-in
/// NullAccessInfo answers, as in 030's copy.
/// </summary>
internal enum AccessResult
{
    AuthenticationSuccessful = 0,
    WrongCredentials = 1,
    CommunicationError = 2,
    ProxySettings = 4,
    Granted = AuthenticationSuccessful,
    Denied = WrongCredentials,
    Error = CommunicationError
}
