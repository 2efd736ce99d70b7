using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Classes
{
    // The modules of the windowed shell are all of this class: the links and shell providers of one are
    // given back as this class and the UI shell provider.
    public sealed partial class InstalledModule
    {
        public new InstalledModule GetModuleWhichLinkTo(Type linkType)
        {
            return (InstalledModule)base.GetModuleWhichLinkTo(linkType);
        }

        public new IEnumerable<InstalledModule> GetLinkedModules(Type linkType)
        {
            return base.GetLinkedModules(linkType).Cast<InstalledModule>();
        }

        public ShellProvider CreateShellProvider(ShellProvider parent)
        {
            return (ShellProvider)CreateShellProvider((AutoGRAPHShell.ShellProvider)parent);
        }
    }
}
