using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using InstalledModule = AutoGRAPHShell.InstalledModule;

namespace AutoGRAPHShell
{
    /// <summary>
    /// A scheme as stored: its id, caption, times and version, its modules (the settings of each, of each
    /// class, and the part that is not a setting), its desktops and the desktop it was saved with.
    /// </summary>
    public class SchemeStore : DesktopStore
    {
        public SchemeStore()
        {
        }

        /// <summary>
        /// The scheme as it is now. Modules, ClassesSettings and ModulesSettings get one entry for each module
        /// (class, root module) in the order given, for the caller to fill.
        /// </summary>
        public SchemeStore(AGScheme scheme, SchemeSettingsStore settings, IEnumerable<InstalledModule> modules, IEnumerable<InstalledModule> classes,
            bool classicDesktopIsOn, List<Layout> layouts, string layoutString, string maximizeLayoutString, StoreMultiCaption layoutCaption, DesktopStore currentDesktop)
            : base(settings, classicDesktopIsOn, currentDesktop?.ClassicDesktop, layoutString, maximizeLayoutString, layoutCaption)
        {
            GUID = scheme.GUID;
            Caption = scheme.CreateStore();
            Created = scheme.Created == DateTime.MinValue ? DateTime.UtcNow : scheme.Created;
            Modified = DateTime.UtcNow;
            CreatedByVersion = scheme.CreatedByVersion;
            ForceUpdate = scheme.ForceUpdate;
            Modules = modules.Select(module => new CustomStoreModule(module)).ToArray();
            ClassesSettings = classes.Select(module => new CustomStoreModuleClass(module)).ToArray();
            LayoutList = layouts?.ToList();
        }

        public Guid GUID { get; set; }

        public StoreMultiCaption Caption { get; set; }

        public DateTime Created { get; set; }

        public DateTime Modified { get; set; }

        public string CreatedByVersion { get; set; }

        public bool ForceUpdate { get; set; }

        /// <summary>The part of each root module that is not a setting (captions, links).</summary>
        public SchemeStoreModule[] ModulesSettings { get; set; }

        /// <summary>The settings common to the modules of each class.</summary>
        public CustomStoreModuleClass[] ClassesSettings { get; set; }

        /// <summary>The scheme's desktops.</summary>
        public List<Layout> LayoutList { get; set; }
    }
}
