using System;

namespace AGInterfaces
{
    /// <summary>
    /// Login to a proxy: name and password, or the Windows account when WinAuth is set.
    /// </summary>
    [Serializable]
    public class NetworkLoginPasswordCredential
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public bool WinAuth { get; set; }
    }
}
