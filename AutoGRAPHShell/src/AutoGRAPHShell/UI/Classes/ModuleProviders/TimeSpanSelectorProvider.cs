/*
 * Gives modules the shell's time-span selector provider, plus a helper that tells linked trip
 * selectors their sources changed.
 */
namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public class TimeSpanSelectorProvider : AutoGRAPHShell.Classes.ModuleProviders.ModuleProvider,
                                            AGInterfaces.UI.ModuleProviders.ITimeSpanSelectorProvider
    {
        internal TimeSpanSelectorProvider(AutoGRAPHShell.ShellProvider shell, AutoGRAPHShell.InstalledModule parent) : base(shell, parent)
        {
        }

        /// <summary>
        /// Holds the provider and change type so the notice can be sent later; set both before
        /// calling InvalidateSources.
        /// </summary>
        private sealed class SourceInvalidator
        {
            public TimeSpanSelectorProvider Provider;
            public AGInterfaces.SourceChangeType ChangeType;

            internal void InvalidateSources()
            {
                foreach (AutoGRAPHShell.InstalledModule module in Provider.InstalledModule.GetLinkedModules(typeof(AGInterfaces.ITimeSpanSelector)))
                {
                    AGInterfaces.ITripsSelector selector = module.Module as AGInterfaces.ITripsSelector;
                    // Linked modules that are not trip selectors are skipped.
                    if (selector == null)
                        continue;
                    // Each selector gets a shell provider made for its own module, and this
                    // module's GUID as the source.
                    selector.InvalidSources(module.CreateShellProvider(Provider.Shell), ChangeType, Provider.InstalledModule.GUID);
                }
            }
        }
    }
}
