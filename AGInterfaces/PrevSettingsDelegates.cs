using System;

namespace AGInterfaces
{
    /// <summary>
    /// Reads the settings as they were before the change being reported.
    /// </summary>
    public delegate IAutoGRAPHSettings[] GetMyPrevSettingsDelegate(SettingsType type, ElementType element, Guid guid = default(Guid), InheritType inheritType = InheritType.Default);

    /// <summary>
    /// Handed to IAutoGRAPHModule.FireChanges: lets the module read the settings it had before the
    /// change. The shell fills the delegate.
    /// </summary>
    public class PrevSettingsDelegates
    {
        /// <summary>
        /// Previous settings of the given kind; null when there were none.
        /// </summary>
        public GetMyPrevSettingsDelegate getMyPrevSettings;

        /// <summary>
        /// The element tree nodes as they were before the change; the shell fills it where it knows them.
        /// </summary>
        public GetElementNodes getPrevElementNodes;

        public PrevSettingsDelegates()
        {
        }

        public PrevSettingsDelegates(GetMyPrevSettingsDelegate getMyPrevSettings)
        {
            this.getMyPrevSettings = getMyPrevSettings;
        }
    }
}
