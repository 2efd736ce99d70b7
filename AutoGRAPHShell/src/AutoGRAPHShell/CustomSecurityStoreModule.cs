using System;

namespace AutoGRAPHShell
{
    /// <summary>The stored security levels of one module of the scheme, by settings sheet.</summary>
    public class CustomSecurityStoreModule : CustomSecurityStoreModuleClass
    {
        public string ModuleName { get; set; }

        public Guid ModuleGuid { get; set; }
    }
}
