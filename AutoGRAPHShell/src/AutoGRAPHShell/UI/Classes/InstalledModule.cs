/*
 * Represents a loaded module inside the UI shell, extending the shell's base module with link
 * slots, UI captions, security lookups and change notification. The constructor sizes
 * LinkedModules from LinkSlots, which filters the static PropertiesList by the module class's
 * interfaces, so slot positions follow that list's order. Security queries all funnel through one
 * overload into GetSecurityLevels for the requested settings kind, using the application's current
 * roles when none are given. FireChanges hands the module a settings wrapper and, for viewer
 * modules, forwards option changes to the module found for IViewersPlayer.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.Links;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.XtraBars;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;
using IDeviceSelector = AGInterfaces.UI.IDeviceSelector;
using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;
using IDeviceProvider = AGInterfaces.UI.IDeviceProvider;
using ITripsSelector = AGInterfaces.UI.ITripsSelector;
using IGeoFenceSelector = AGInterfaces.UI.IGeoFenceSelector;

namespace AutoGRAPHShell.UI.Classes
{
    public sealed partial class InstalledModule : AutoGRAPHShell.InstalledModule
    {
        /// <summary>
        /// Arguments go unchanged to the base class; the only UI-specific work is allocating one
        /// LinkedModules entry per link slot of moduleInfo.Type.
        /// </summary>
        public InstalledModule(string name,
                               Guid guid,
                               IAutoGRAPHModule module,
                               ModuleClassInfo moduleInfo,
                               AutoGRAPHShell.InstalledModule parentModule,
                               CustomSecurityStoreModule securityStore,
                               AutoGRAPHShell.Classes.GlobalSettings settings) : 
               base(name,
                    guid,
                    module,
                    moduleInfo,
                    parentModule,
                    securityStore,
                    settings)
        {
            // Every entry starts null, and the length is fixed here, so a later change to
            // PropertiesList does not resize this array. Worked example: a class implementing only
            // IViewer matches the entries for IDeviceSelector, IGeoFenceSelector, ITripsSelector
            // and IViewersPlayer, giving four slots.
            LinkedModules = new AutoGRAPHShell.InstalledModule[LinkSlots(moduleInfo.Type).Length];
        }

        /// <summary>
        /// Creates this module's shell provider with no setup mode or parent; the overloads below
        /// differ only in the extra argument they pass along with this module.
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
        /// DevExpress bar for this module; null until assigned.
        /// </summary>
        internal Bar ShellBar = null;
        /// <summary>
        /// One caption per module control; entries may be null, and GetModuleControls keeps such
        /// gaps at the same index.
        /// </summary>
        internal ModuleCaption[] ModuleCaptions = null;
        /// <summary>
        /// Returns the content controls of ModuleCaptions in the same positions, so index i of the
        /// result matches caption i.
        /// </summary>
        internal ModuleControl[] GetModuleControls()
        {
            // With no captions the result is null rather than an empty array, so callers must test
            // for null.
            if (ModuleCaptions == null) return null;

            ModuleControl[] result = new ModuleControl[ModuleCaptions.Length];

            // Null captions leave a null at their index instead of being skipped; e.g. captions
            // [a, null, c] give [a.ContentControl, null, c.ContentControl].
            for (int i = 0; i < ModuleCaptions.Length; ++i)
                if (ModuleCaptions[i] != null)
                    result[i] = ModuleCaptions[i].ContentControl;

            return result;
        }

        /// <summary>
        /// Checks against every role the application currently has, taken as the keys of
        /// AppState.AppSettings.getRoles().
        /// </summary>
        public AGInterfaces.Classes.SecurityLevel GetMinimumSecurityLevel(
                                              ElementType elementType,
                                              SettingsType settingsType,
                                              string sheetName)
        {
            // The role list is rebuilt on each call, so role changes are seen at the next query.
            return GetMinimumSecurityLevel(
                      AppState.AppSettings.getRoles().Keys.ToArray(),
                      elementType,
                      settingsType,
                      sheetName);
        }

        /// <summary>
        /// Every other overload ends here; the settings type picks which security-level table is
        /// consulted and is also passed on to it.
        /// </summary>
        public AGInterfaces.Classes.SecurityLevel GetMinimumSecurityLevel(
                                              string[] roles,
                                              ElementType elementType,
                                              SettingsType settingsType,
                                              string sheetName)
        {
            return GetSecurityLevels(settingsType)
                       .GetMinimumSecurityLevel(
                            roles,
                            elementType,
                            settingsType,
                            sheetName);
        }

        /// <summary>
        /// Identifies the sheet by Type.Name, the short name without namespace, so two sheet
        /// classes with the same name in different namespaces resolve to the same sheet name; a
        /// null sheetType throws NullReferenceException.
        /// </summary>
        public AGInterfaces.Classes.SecurityLevel GetMinimumSecurityLevel(
                                              string[] roles,
                                              ElementType elementType,
                                              SettingsType settingsType,
                                              Type sheetType)
        {
            return GetMinimumSecurityLevel(
                       roles,
                       elementType,
                       settingsType,
                       sheetType.Name);
        }

        /// <summary>
        /// Same short-name lookup as the overload above, but with the application's current roles.
        /// </summary>
        public AGInterfaces.Classes.SecurityLevel GetMinimumSecurityLevel(
                                              ElementType elementType,
                                              SettingsType settingsType,
                                              Type sheetType)
        {
            return GetMinimumSecurityLevel(
                       elementType,
                       settingsType,
                       sheetType.Name);
        }
        
        /// <summary>
        /// Notifies the module that settings of the given kind changed for the given element type,
        /// then lets the module found for IViewersPlayer refresh its own options.
        /// </summary>
        public void FireChanges(SettingsType settingsType, ElementType elementType)
        {
            // Wraps this module with its common, individual and global settings into the
            // PrevSettingsDelegates object that the module's FireChanges takes.
            PrevSettingsDelegates prev = 
                new PrevSettingsDelegatesShell(
                    this, 
                    CommonSettings, 
                    IndividualSettings,
                    globalSettings);

            Module.FireChanges(
                ShellProvider, 
                settingsType, 
                elementType, 
                prev,
                Guid.Empty);

            // A flag test, so it also holds when Options is combined with other settings kinds;
            // non-viewer modules never forward anything.
            if ((settingsType & SettingsType.Options) == SettingsType.Options &&
                Module is IViewer)
            {
                // The cast yields null when no module is found, but would throw
                // InvalidCastException if the found module were not this UI InstalledModule type.
                InstalledModule vp = (InstalledModule)GetModuleWhichLinkTo(typeof(IViewersPlayer));
                
                if (vp != null)
                {
                    // The player is told only about module-level option changes, whatever element
                    // type triggered this call; this recurses into FireChanges, which forwards
                    // further only if the player's own module is also an IViewer.
                    vp.FireChanges(SettingsType.Options, ElementType.Module);
                }
            }
        }
        /// <summary>
        /// Maps an element type to the matching setup-time shell provider.
        /// </summary>
        public IAutoGRAPHShell GetShellProvider(ElementType elementType)
        {
            switch(elementType)
            {
                case ElementType.Device:
                    return DevicesSetupTimeProvider;

                case ElementType.Geofence:
                    return GeoFencesSetupTimeProvider;

                case ElementType.Driver:
                    return DriversSetupTimeProvider;

                case ElementType.Implement:
                    return ImplementsSetupTimeProvider;

                case ElementType.Task:
                    return TasksSetupTimeProvider;

                // Any other element type, including Module, falls back to the options provider.
                default:
                    return OptionsSetupTimeProvider;
            }
        }

        /// <summary>The links a module of the class takes, in the order of its link slots (PropertiesList's order).</summary>
        public static PropertyLinkInfo[] LinkSlots(Type moduleType) => PropertiesList.Where(property => property.LinkedBy.Any(type => type.IsAssignableFrom(moduleType))).ToArray();

        /// <summary>
        /// Each entry pairs the interface a link supplies with the module interfaces that take it;
        /// the list order defines slot indices, and LinkSlots keeps that order. Entries with an
        /// empty list, such as the first IDeviceProvider and IViewer entries, never match any
        /// module and so never produce a slot. A link type may appear twice, for instance
        /// IDeviceDataBase for IDeviceProvider modules and again for INeedDeviceDataBase modules,
        /// so a class implementing both gets two slots for it. The field is public and not
        /// readonly, and each module's LinkedModules length is taken from it once, at construction.
        /// </summary>
        public static PropertyLinkInfo[] PropertiesList = 
                    new PropertyLinkInfo[]
                    {

                        new PropertyLinkInfo(typeof(IDeviceDataBase
                                            ),
                                             new Type[]
                                             {
                                                 typeof(IDeviceProvider)
                                             })
                        ,
                        new PropertyLinkInfo(typeof(IDeviceDataHandler
                                            ),
                                             new Type[]
                                             {
                                                 typeof(IDeviceDataBase
                                                       ),
                                                 typeof(IDeviceSelector
                                                       )
                                             })
                        ,
                        new PropertyLinkInfo(typeof(IDeviceProvider
                                            ),
                                             new Type[0])
                        ,
                        new PropertyLinkInfo(typeof(IDeviceSelector
                                            ),
                                             new Type[]
                                             {
                                                 typeof(IViewer)
                                             })
                        ,
                        new PropertyLinkInfo(typeof(IGeoFenceSelector
                                            ),
                                             new Type[]
                                             {
                                                 typeof(IViewer)
                                             })
                        ,
                        new PropertyLinkInfo(typeof(ITimeSpanSelector
                                            ),
                                             new Type[]
                                             {
                                                 typeof(ITripsSelector
                                                       )
                                             })
                        ,
                        new PropertyLinkInfo(typeof(ITripsSelector
                                            ),
                                             new Type[]
                                             {
                                                 typeof(IDeviceSelector
                                                       ),
                                                 typeof(IGeoFenceSelector
                                                       ),
                                                 typeof(IViewer)
                                             }),
                        new PropertyLinkInfo(typeof(IViewer
                                            ),
                                             new Type[0])
                        ,
                        new PropertyLinkInfo(typeof(IViewersPlayer
                                            ),
                                             new Type[]
                                             {
                                                 typeof(IViewer)
                                             })
                        ,
                        new PropertyLinkInfo(typeof(IDeviceDataBase
                                            ),
                                             new Type[]
                                             {
                                                 typeof(INeedDeviceDataBase
                                                       )
                                             })
                        ,
                        new PropertyLinkInfo(typeof(IDeviceDataHandler
                                            ),
                                             new Type[]
                                             {
                                                 typeof(INeedDeviceDataHandler
                                                       )
                                             })
                        ,
                        new PropertyLinkInfo(typeof(IDeviceProvider
                                            ),
                                             new Type[]
                                             {
                                                 typeof(INeedDeviceProvider
                                                       )
                                             })
                        ,
                        new PropertyLinkInfo(typeof(IDeviceSelector
                                            ),
                                             new Type[]
                                             {
                                                 typeof(INeedDeviceSelector
                                                       )
                                             })
                        ,
                        new PropertyLinkInfo(typeof(IGeoFenceSelector
                                            ),
                                             new Type[]
                                             {
                                                 typeof(INeedGeoFenceSelector
                                                       )
                                             })
                        ,
                        new PropertyLinkInfo(typeof(ITimeSpanSelector
                                            ),
                                             new Type[]
                                             {
                                                 typeof(INeedTimeSpanSelector
                                                       )
                                             })
                        ,
                        new PropertyLinkInfo(typeof(ITripsSelector
                                            ),
                                             new Type[]
                                             {
                                                 typeof(INeedTripsSelector
                                                       )
                                             })
                        ,
                        new PropertyLinkInfo(typeof(IViewer
                                            ),
                                             new Type[]
                                             {
                                                 typeof(INeedViewer
                                                       )
                                             })
                        ,
                        new PropertyLinkInfo(typeof(IViewersPlayer
                                            ),
                                             new Type[]
                                             {
                                                 typeof(INeedViewersPlayer
                                                       )
                                             }),
                        new PropertyLinkInfo(typeof(IDeviceContextMenuItemProvider
                                            ),
                                             new Type[]
                                             {
                                                 typeof(INeedDeviceContextMenuItemProvider
                                                       )
                                             })
                    };
    }
}
