// Plain stand-in for the maker's ServerProtocol: the credentials UserCredentialsCreator makes.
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

        public bool WindowsAuthentication { get; }

        public string Login { get; }

        public string Password { get; }

        public string Username => Login;

        public AuthenticationType AuthenticationType => WindowsAuthentication ? AuthenticationType.WinAuthentication : AuthenticationType.Basic;
    }
}
