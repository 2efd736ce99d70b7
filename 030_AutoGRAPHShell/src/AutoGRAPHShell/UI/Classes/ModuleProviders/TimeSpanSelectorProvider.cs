#region Using directives

using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.ModuleProviders;

#endregion

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    /// <summary>
    /// Provider für die Interfaces, die für den Zeit-Filter eines Moduls zuständig sind.
    /// </summary>
    public class TimeSpanSelectorProvider : ModuleProvider, ITimeSpanSelectorProvider
    {

        #region Constructors

        /// <summary>
        /// Only the shell creates this provider.
        /// </summary>
        internal TimeSpanSelectorProvider(ShellProvider shellProvider, InstalledModule installedModule) : base(shellProvider, installedModule) { }

        #endregion

        #region Interface methods

        /// <summary>
        /// wird von ITimeSpanSelectorProvider.ITimeSpanSelectorProvider aufgerufen, wenn sich die Daten geändert haben
        /// </summary>
        public void InvalidSources(SourceChangeType changeType)
        {
            // The loop runs inside the shell's cross-module context, tagged with
            // ITimeSpanSelector.
            Shell.InCrossWorking(() =>
            {
                // Each linked module gets its own shell provider and this module's GUID, so it can
                // tell where the change came from.
                foreach (InstalledModule linkedModule in InstalledModule.GetLinkedModules(typeof(ITimeSpanSelector)))
                {
                    {
                        // Linked modules are looked up by ITimeSpanSelector, but only those that
                        // also implement ITripsSelector are notified; other linked modules are
                        // skipped silently.
                        if (linkedModule.Module is ITripsSelector im)
                            im.InvalidSources(linkedModule.CreateShellProvider(Shell), changeType, InstalledModule.GUID);
                    }
                }
            }, typeof(ITimeSpanSelector));
        }

        #endregion
    }
}
