using AGInterfaces;
using DryIoc;

namespace AutoGRAPHShell.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>The folder the schemes' backup copies are kept in, one subfolder per scheme.</summary>
        public static string backupsFolder => userDataFolder + "Backups" + DSC;

        /// <summary>The address databases the address base loader registered last (null while none is loaded).</summary>
        public static AddressBaseAga2.IAddressBaseCollection addressBaseAga2 =>
            Container != null && Container.IsRegistered<IAddressBaseCollectionAdapter>()
                ? Container.Resolve<IAddressBaseCollectionAdapter>().Collection
                : null;
    }
}
