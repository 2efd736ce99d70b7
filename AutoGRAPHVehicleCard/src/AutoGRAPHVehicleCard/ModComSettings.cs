using System.Text;

namespace AutoGRAPHVehicleCard
{
    #region Settings

    /// <summary>
    /// Provides definition for a settings class capable of being exported or imported by AutoGRAPH
    /// </summary>
    public sealed class ModComSettings : AGInterfaces.IAutoGRAPHSettings
    {
        /// <summary>
        /// Each read builds a new one-element array, so a caller that changes it never alters later
        /// results.
        /// </summary>
        string[] AGInterfaces.IAutoGRAPHSettings.Descriptions 
        { 
            get 
            {
                string[] value = new string[1];
                value[0] = StringResources.GetString(39218);
                return value;
            }
        }

        private bool _apply;

        /// <summary>
        /// Auto set settings
        /// </summary>
        public bool autosetSettings
        { 
            get {  return _apply; } 
            set {  _apply = value; } 
        }

        /// <summary>
        /// Create new ModComSettings instance
        /// </summary>
        public ModComSettings()
        {
            // Auto-set is on by default, so a freshly created instance has it enabled.
            autosetSettings = true;
        }
    }
    #endregion
}
