/*
 * Holds proxy login details, either as an explicit login and password or as a flag requesting the
 * current Windows credentials. ToNetworkCredential turns it into the form the .NET networking
 * classes accept. ToString gives a description that includes the login but never the password.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace Socks
{
	public class ProxyCredential
	{
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool winAuth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string login;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string password;

        public bool WinAuth
        {
            get
            {
                return this.winAuth;
            }

            set
            {
                this.winAuth = value;
            }
        }

        public string Login
        {
            get
            {
                return this.login;
            }

            set
            {
                this.login = value;
            }
        }

        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                this.password = value;
            }
        }

        public ProxyCredential()
		{
		}

        /// <summary>
        /// When winAuth is true, the login and password arguments are ignored, and Login and
        /// Password stay null.
        /// </summary>
        public ProxyCredential(bool winAuth, string login, string password)
		{
			if (winAuth)
			{
				this.WinAuth = true;
			}
			else
			{
				this.Login = login;
				this.Password = password;
			}
		}

        public NetworkCredential ToNetworkCredential()
		{
			// With WinAuth set, this returns the process's default credentials from
			// CredentialCache; otherwise it builds a new NetworkCredential from Login and
			// Password, even if they are null.
			return this.WinAuth ? CredentialCache.DefaultNetworkCredentials : new NetworkCredential(this.Login, this.Password);
		}

        public override string ToString()
		{
			// Both branches begin with text from the resource strings, and only the explicit-login
			// branch appends the Login value.
			return this.WinAuth ? ResourceStrings.DecodeResourceString("", 62380) : (ResourceStrings.DecodeResourceString("", 61616) + this.Login);
		}
	}
}
