// Plain stand-in for the maker's ServerProtocol: a login and password to sign in on the program's server with.
namespace ServerProtocol.Structure
{
    public class BasicUserCredentials : IUserCredentials
    {
        public BasicUserCredentials(string login, string password, bool windowsAuthentication)
        {
            Login = login;
            Password = password;
            WindowsAuthentication = windowsAuthentication;
        }

        public bool WindowsAuthentication { get; }

        public string Login { get; }

        public string Password { get; }

        /// <summary>The password kept with the user, offered again when the user is chosen.</summary>
        public string SavedPassword => Password;

        public string Username => Login;

        public AuthenticationType AuthenticationType => WindowsAuthentication ? AuthenticationType.WinAuthentication : AuthenticationType.Basic;
    }
}
