/*
 * Supplies the UI side of an installed module. It creates the UI `ShellProvider` for this module
 * and keeps the toolbar `Bar` and one `ModuleCaption` per hosted control. It also passes
 * minimum-security-level queries to the security levels chosen by settings type. When a viewer
 * changes its general settings, it sends those changes on to the linked viewers player.
 * `ModuleCaption` pairs a hosted `ModuleControl` with its anchor and title controls and turns its
 * caption state into a `StorePanel`. `ClearReferences` drops the bar and captions, after which
 * `GetModuleControls` returns null.
 */
namespace AutoGRAPHShell.UI.Classes
{
    using AGInterfaces;
    using AGInterfaces.Classes;
    using AGInterfaces.UI;
    using AutoGRAPHShell.Classes;
    using AutoGRAPHShell.UI.Controls;
    using AutoGRAPHShell.UI.Extenders;
    using DevExpress.XtraBars;
    using System;
    using System.Linq;
    using System.Reflection;
    using Links = AGInterfaces.Links;

    public sealed class InstalledModule : AutoGRAPHShell.InstalledModule
    {
        /// <summary>
        /// Slots in this array may be null, and `GetModuleControls` keeps its result aligned to
        /// these positions.
        /// </summary>
        internal ModuleCaption[] ModuleCaptions;
        internal Bar ShellBar;

        public InstalledModule(string name, Guid guid, IAutoGRAPHModule module, ModuleClassInfo moduleInfo, AutoGRAPHShell.InstalledModule parentModule, CustomSecurityStoreModule securityStore, GlobalSettings settings) : base(name, guid, module, moduleInfo, parentModule, securityStore, settings)
        {
        }

        /// <summary>
        /// Each overload builds the `ShellProvider` type from this namespace and passes this module
        /// as its owner, optionally with a setup mode or a parent provider.
        /// </summary>
        public override AutoGRAPHShell.ShellProvider CreateShellProvider()
        {
            return new ShellProvider(this);
        }

        public override AutoGRAPHShell.ShellProvider CreateShellProvider(ElementType setupMode)
        {
            return new ShellProvider(this, setupMode);
        }

        public override AutoGRAPHShell.ShellProvider CreateShellProvider(AutoGRAPHShell.ShellProvider parent)
        {
            return new ShellProvider(this, parent);
        }

        /// <summary>
        /// The base cleanup runs first, then the two UI-only fields are cleared, so
        /// `GetModuleControls` returns null from here on.
        /// </summary>
        public override void ClearReferences()
        {
            base.ClearReferences();
            ShellBar = null;
            ModuleCaptions = null;
        }

        /// <summary>
        /// Returns null, not an empty array, when there are no captions. Otherwise the result is
        /// index-aligned with `ModuleCaptions`: captions [A, null, B] give [A.HostedControl, null,
        /// B.HostedControl].
        /// </summary>
        internal ModuleControl[] GetModuleControls()
        {
            ModuleControl[] controls;
            int index;

            if (this.ModuleCaptions == null)
            {
                return null;
            }

            controls = new ModuleControl[this.ModuleCaptions.Length];

            for (
                index = 0;
                index < this.ModuleCaptions.Length;
                index++)
            {
                if (this.ModuleCaptions[index] == null)
                {
                    continue;
                }

                controls[index] = this.ModuleCaptions[index].HostedControl;
            }

            return controls;
        }

        /// <summary>
        /// Takes every role key in the module registry's `getRoles` dictionary and uses the roles
        /// overload, so the minimum is computed over all known roles.
        /// </summary>
        public SecurityLevel GetMinimumSecurityLevel(
           ElementType elementType,
           SettingsType settingsType,
           string sheetName)
        {
            return GetMinimumSecurityLevel(AppStartup.ModuleRegistry.getRoles().Keys.ToArray(), elementType, settingsType, sheetName);
        }

        public SecurityLevel GetMinimumSecurityLevel(
            string[] roles,
            ElementType elementType,
            SettingsType settingsType,
            string sheetName)
        {
            // The security-level table is picked by `settingsType`, and the same arguments,
            // `settingsType` included, are passed on to its lookup.
            return GetSecurityLevels(settingsType).GetMinimumSecurityLevel(roles, elementType, settingsType, sheetName);
        }

        /// <summary>
        /// The `Type` overloads key on the sheet type's short `Name` only. Two sheet classes with
        /// the same name in different namespaces therefore resolve to the same entry.
        /// </summary>
        public SecurityLevel GetMinimumSecurityLevel(
            string[] roles,
            ElementType elementType,
            SettingsType settingsType,
            Type sheetType)
        {
            return this.GetMinimumSecurityLevel(roles, elementType, settingsType, sheetType.Name);
        }

        public SecurityLevel GetMinimumSecurityLevel(
            ElementType elementType,
            SettingsType settingsType,
            Type sheetType)
        {
            return this.GetMinimumSecurityLevel(elementType, settingsType, sheetType.Name);
        }

        public void FireChanges(SettingsType settingsType, ElementType elementType)
        {
            // Previous common, individual and global settings are wrapped in a delegates object so
            // that the module can compare them with the new values.
            var prevSettingsDelegates = new PrevSettingsDelegatesShell(this, CommonSettings, IndividualSettings, globalSettings);

            Module.FireChanges(ShellProvider, settingsType, elementType, prevSettingsDelegates, Guid.Empty);

            // This loop runs at most once; each `break` is an early exit. A viewers player is
            // notified only when the `General` flag is set, this module is an `IViewer`, and a
            // module linked through `IViewersPlayer` exists.
            while (settingsType.HasFlag(SettingsType.General))
            {
                InstalledModule viewerPlayer;

                if (!(Module is IViewer))
                {
                    break;
                }

                // The direct cast requires the linked module to be this UI `InstalledModule` type;
                // any other subtype throws `InvalidCastException`.
                viewerPlayer = (InstalledModule)GetModuleWhichLinkTo(typeof(IViewersPlayer));

                if (viewerPlayer == null)
                {
                    break;
                }

                // The player receives only the general part of the change, with no element type,
                // whatever element type triggered this call.
                viewerPlayer.FireChanges(
                    SettingsType.General,
                    ElementType.None);

                break;
            }
        }

        /// <summary>
        /// Picks the setup-time provider for an element type. `None` and every value not listed
        /// fall through to the options provider.
        /// </summary>
        public IAutoGRAPHShell GetShellProvider(ElementType elementType)
        {
            switch (elementType)
            {
                case ElementType.Device:
                    return DevicesSetupTimeProvider;

                case ElementType.GeoFence:
                    return GeoFencesSetupTimeProvider;

                case ElementType.Driver:
                    return DriversSetupTimeProvider;

                case ElementType.Implement:
                    return ImplementsSetupTimeProvider;

                case ElementType.Task:
                    return TasksSetupTimeProvider;

                default:
                    return OptionsSetupTimeProvider;
            }
        }

        /// <summary>
        /// Each entry pairs a module interface with a list of types. In the first block the list
        /// names other module interfaces, or none for `IDeviceProvider` and `IViewer`. In the
        /// second block it names the matching `Links.INeed...` interface. Every interface in the
        /// first block appears again in the second.
        /// </summary>
        public static PropertyLinkInfo[] PropertiesList =
        {
             new PropertyLinkInfo(typeof(IDeviceDataBase), new Type[] {typeof( IDeviceProvider ) } ),
             new PropertyLinkInfo(typeof(IDeviceDataHandler), new Type[] {typeof( IDeviceDataBase ) , typeof( IDeviceSelector )   } ),
             new PropertyLinkInfo(typeof(IDeviceProvider),new Type[] {} ),
             new PropertyLinkInfo(typeof(IDeviceSelector), new Type[] {typeof( IViewer )}),
             new PropertyLinkInfo(typeof(IGeoFenceSelector),new Type[] {typeof( IViewer )}),
             new PropertyLinkInfo(typeof(ITimeSpanSelector), new Type[] {typeof( ITripsSelector ) }  ), //This must be before the next one
             new PropertyLinkInfo(typeof(ITripsSelector), new Type[] {typeof( IDeviceSelector ) , typeof( IGeoFenceSelector ) , typeof( IViewer ) }  ),
             new PropertyLinkInfo(typeof(IViewer), new Type[] {} ),
             new PropertyLinkInfo(typeof(IViewersPlayer), new Type[] {typeof( IViewer )} ),

             new PropertyLinkInfo(typeof(IDeviceDataBase),                  new Type[] { typeof( Links.INeedDeviceDataBase                 )                                             }),
             new PropertyLinkInfo(typeof(IDeviceDataHandler),               new Type[] { typeof( Links.INeedDeviceDataHandler              )                                             }),
             new PropertyLinkInfo(typeof(IDeviceProvider),                  new Type[] { typeof( Links.INeedDeviceProvider                 )                                             }),
             new PropertyLinkInfo(typeof(IDeviceSelector),                  new Type[] { typeof( Links.INeedDeviceSelector                 )                                             }),
             new PropertyLinkInfo(typeof(IGeoFenceSelector),                new Type[] { typeof( Links.INeedGeoFenceSelector               )                                             }),
             new PropertyLinkInfo(typeof(ITimeSpanSelector),                new Type[] { typeof( Links.INeedTimeSpanSelector               )                                             }),
             new PropertyLinkInfo(typeof(ITripsSelector),                   new Type[] { typeof( Links.INeedTripsSelector                  )                                             }),
             new PropertyLinkInfo(typeof(IViewer),                          new Type[] { typeof( Links.INeedViewer                         )                                             }),
             new PropertyLinkInfo(typeof(IViewersPlayer),                   new Type[] { typeof( Links.INeedViewersPlayer                  )                                             }),
             new PropertyLinkInfo(typeof(IDeviceContextMenuItemProvider),   new Type[] { typeof( Links.INeedDeviceContextMenuItemProvider  )                                             }),
         };
    }
}

/// <summary>
/// Holds the caption state for one hosted control, together with the controls and the owning module
/// it is shown with.
/// </summary>
internal sealed class ModuleCaption : AutoGRAPHShell.MultiCaption
{
    public AutoGRAPHShell.UI.Classes.InstalledModule OwnerModule;
    public AGInterfaces.UI.ModuleControl HostedControl;
    public System.Windows.Forms.Control AnchorControl;
    public System.Windows.Forms.Control TitleControl;
    /// <summary>
    /// The constructor does not set this field, so it stays null until it is assigned.
    /// </summary>
    public System.ComponentModel.Component SiteComponent;
    /// <summary>
    /// Stored as given by the constructor; nothing in this class reads it.
    /// </summary>
    public int DisplayOrder;

    public ModuleCaption(AutoGRAPHShell.UI.Classes.InstalledModule module, AGInterfaces.UI.ModuleControl control, System.Windows.Forms.Control anchorControl, System.Windows.Forms.Control titleControl, int displayOrder)
    {
        this.OwnerModule = module;
        this.HostedControl = control;
        this.AnchorControl = anchorControl;
        this.TitleControl = titleControl;
        this.DisplayOrder = displayOrder;
    }

    /// <summary>
    /// The default caption is the hosted control's `Text`, so `HostedControl` must not be null.
    /// </summary>
    public override string DefaultCaption
    {
        get
        {
            return this.HostedControl.Text;
        }
    }

    /// <summary>
    /// The caption counts as empty only if the base state is empty and the control is not set to
    /// show in full screen. The full-screen flag alone is enough to keep it from being treated as
    /// empty.
    /// </summary>
    public override System.Boolean IsEmpty
    {
        get
        {
            return base.IsEmpty && this.HostedControl.ShowInFullScreen == false;
        }
    }

    /// <summary>
    /// Returns null for an empty caption, so only captions with something to store produce a panel.
    /// </summary>
    public AGInterfaces.StorePanel CreateStorePanel()
    {
        AGInterfaces.StorePanel panel;

        if (this.IsEmpty)
        {
            return null;
        }

        panel = new AGInterfaces.StorePanel() ;

        panel.UseDefaultSubCaption = this.UseDefaultSubCaption;

        panel.UseIndividualCaption = this.UseIndividualCaption;

        // The individual caption and the translate table are copied only when they have content;
        // otherwise the panel keeps its own defaults for them.
        if (!string.IsNullOrEmpty(this.IndividualCaption))
        {
            panel.IndividualCaption = this.IndividualCaption;
        }

        if ((this.TranslateTable != null) && this.TranslateTable.Count > 0)
        {
            panel.TranslateTable = this.TranslateTable;
        }

        panel.ShowInFullScreen = this.HostedControl.ShowInFullScreen;

        return panel;
    }
}
