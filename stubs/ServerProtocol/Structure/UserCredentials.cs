// Plain stand-in for the maker's ServerProtocol: the credentials UserCredentialsCreator makes (kept through the
// serializer, as the data loader's password store keeps them).
namespace ServerProtocol.Structure
{
    internal class UserCredentials : IUserCredentials
    {
        public UserCredentials(bool windowsAuthentication, string login, string password)
        {
            WindowsAuthentication = windowsAuthentication;
            Login = login;
            Password = password;
        }

        public bool WindowsAuthentication { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string Username => Login;

        public AuthenticationType AuthenticationType => WindowsAuthentication ? AuthenticationType.WinAuthentication : AuthenticationType.Basic;
    }
}
