using System;
using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>
    /// A module of the scheme: one instance of a module class with its name, Guid, settings and
    /// the shell provider it talks to the shell through. AutoGRAPHShell.UI.Classes.InstalledModule
    /// adds its windows and bar. Its caption is the module's name unless the user gave it another.
    /// </summary>
    public partial class InstalledModule : MultiCaption, IComparable<InstalledModule>
    {
        public InstalledModule(string name,
                               Guid guid,
                               IAutoGRAPHModule module,
                               UI.Classes.ModuleClassInfo moduleInfo,
                               InstalledModule parentModule,
                               CustomSecurityStoreModule securityStore,
                               Classes.GlobalSettings settings)
        {
            Name = name;
            GUID = guid;
            Module = module ?? throw new ArgumentNullException(nameof(module));
            ModuleInfo = moduleInfo ?? throw new ArgumentNullException(nameof(moduleInfo));
            this.parentModule = parentModule;
            SecurityStore = securityStore;
            Settings = settings;
        }

        /// <summary>Name of the module in the scheme (unique there).</summary>
        public string Name { get; set; }

        public Guid GUID { get; }

        /// <summary>The module object itself.</summary>
        public IAutoGRAPHModule Module { get; }

        /// <summary>The class the module was made from.</summary>
        public UI.Classes.ModuleClassInfo ModuleInfo { get; }

        /// <summary>The module this one was added for (a selector of a viewer, ...), or null.</summary>
        public InstalledModule parentModule;

        public CustomSecurityStoreModule SecurityStore { get; }

        /// <summary>The settings the module belongs to.</summary>
        public Classes.GlobalSettings Settings { get; }

        /// <summary>The settings the module belongs to, under the name the windows' part reads them by.</summary>
        protected Classes.GlobalSettings globalSettings => Settings;

        /// <summary>The shell as this module sees it; made when the module is initialised.</summary>
        public ShellProvider ShellProvider { get; set; }

        public IAutoGRAPHSettings[] CommonSettings { get; set; }

        public IAutoGRAPHSettings[] IndividualSettings { get; set; }

        public IAutoGRAPHSettings[] ViewSettings { get; set; }

        /// <summary>
        /// Gives a module new to the scheme the settings it makes itself: its class's (common) and its own (individual)
        /// settings, as the options window asks for their sheets, and the view settings given or, when none, the ones
        /// it makes for its panels (as a scheme's module without stored view settings gets them).
        /// </summary>
        public void TakeNewSettings(IAutoGRAPHShell shell, IAutoGRAPHSettings[] viewSettings)
        {
            CommonSettings = Module.GetSettingsObject(shell, SettingsType.Common, ElementType.Options);
            IndividualSettings = Module.GetSettingsObject(shell, SettingsType.Individual, ElementType.Options);
            ViewSettings = viewSettings ?? Module.GetSettingsObject(shell, SettingsType.Common, ElementType.CommonSetts);
        }

        public virtual ShellProvider CreateShellProvider()
        {
            return new ShellProvider(this);
        }

        public virtual ShellProvider CreateShellProvider(ElementType setupMode)
        {
            return new ShellProvider(this, setupMode);
        }

        public virtual ShellProvider CreateShellProvider(ShellProvider parent)
        {
            return new ShellProvider(this, parent);
        }

        public override string DefaultCaption => Name;

        /// <summary>Modules are ordered by their Guid: the main window keeps each module's docked panel ids by the module while the classic desktop is on.</summary>
        public int CompareTo(InstalledModule other) => other == null ? 1 : GUID.CompareTo(other.GUID);

        public override string ToString()
        {
            return Name;
        }
    }
}
