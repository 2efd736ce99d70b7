using System;
using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The network settings' files, the calculation threads and the guard of calls made into the modules.
    /// </summary>
    public partial class GlobalSettings
    {
        /// <summary>The proxy settings of the computer (encrypted), shared by its users.</summary>
        public static string settingsFilePerSystem => commonDataFolder + "NetworkSettings.dat";

        /// <summary>The proxy credentials of the user (encrypted).</summary>
        public static string settingsFilePerUser => userDataFolder + "NetworkCredentials.dat";

        /// <summary>Raised when the proxy settings or credentials were changed.</summary>
        public event NetworkSettingsChangedDelegate OnNetworkSettingsChanged;

        /// <summary>Tells the subscribers (the modules' proxy providers) that the network settings changed.</summary>
        protected void RaiseNetworkSettingsChanged()
        {
            OnNetworkSettingsChanged?.Invoke();
        }

        /// <summary>How many calculations run side by side (the config's threadsCount, 1 when not given).</summary>
        public int CalculationThreadsCount { get; set; } = 1;

        /// <summary>Runs work that calls into modules; a failure there is logged and gives the default value.</summary>
        public T InCrossWorking<T>(Func<T> work)
        {
            try
            {
                return work();
            }
            catch (Exception ex)
            {
                LogError("Cross-module call failed", ex);
                return default(T);
            }
        }

        public void InCrossWorking(Action work)
        {
            InCrossWorking(() =>
            {
                work();
                return true;
            });
        }
    }
}
