using System;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.UI {
    sealed class ModuleLink {
        public InstalledModule iModule { get; set; }
        public Type interfaceType;
        string nullText;

        public string interfaceName => interfaceType?.Name;
        public string moduleName => iModule?.Name ?? nullText;
        public string _Module => iModule?.ModuleInfo?.ModuleName;

        public ModuleLink( Type interfaceType, InstalledModule iModule, string nullText = null ) {
            this.interfaceType = interfaceType;
            this.iModule = iModule;
            this.nullText = nullText;
        }
    }
}
