using System;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Login and password given for one server; the password is kept only when SavedPass is set.
    /// </summary>
    [Serializable]
    public class ModIndSettingUserPass
    {
        public string User;
        public string Pass;
        public bool SavedPass;
    }
}
