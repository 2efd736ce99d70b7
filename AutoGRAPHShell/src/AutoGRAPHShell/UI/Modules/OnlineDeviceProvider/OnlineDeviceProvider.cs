/*
 * Adapts the online device provider to the shell's module interfaces. It supplies default settings
 * objects, builds the settings sheets and panels for each settings type and element kind, and
 * passes user-entered module settings through range checks. It also forwards data requests to the
 * provider's own panel. File-write subscriptions are passed straight to the loaders that exist
 * when the subscription is made, while before- and after-change handlers are kept in fields
 * updated without locks. Authentication results are handed out as a copy taken under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : AutoGRAPHShell.Modules.OnlineDeviceProvider.OnlineDeviceProvider, AGInterfaces.IDeviceProvider, AGInterfaces.IAutoGRAPHModule,
        AGInterfaces.UI.IDeviceProvider, AGInterfaces.UI.IAutoGRAPHModule, IServerInfo
    {
        #region fields

        /// <summary>
        /// Given to the two MEOSU device sheets; GetModuleControls uses this field for them, not
        /// its baseShellProvider argument.
        /// </summary>
        internal AGInterfaces.UI.IAutoGRAPHShell Shell;
        /// <summary>
        /// Backing store for OnBeforeChanged, written only through the compare-exchange loops
        /// below.
        /// </summary>
        private LoadersChangedDelegate BeforeChangedHandlers;
        /// <summary>
        /// Backing store for OnAfterChanged, written the same way as BeforeChangedHandlers.
        /// </summary>
        private LoadersChangedDelegate afterChangedHandlers;
        /// <summary>
        /// Filled by GetModuleControls when it finds the field null; once it holds a shell, later
        /// calls leave it unchanged.
        /// </summary>
        private AGInterfaces.IAutoGRAPHShell autoGraphShell;
        private const string roleNameKey = "AGNETRoleName";

        #endregion

        #region IDeviceProvider

        /// <summary>
        /// Keeps no handler list of its own: each handler is attached to every loader in Loaders at
        /// the moment of subscribing. A loader added later does not get earlier handlers, and
        /// nothing is stored when Loaders is null. Removal reaches only the loaders present when it
        /// runs.
        /// </summary>
        public event FileWriteDelegate OnFileWrite
        {
            add
            {
                if (Loaders != null)
                {
                    foreach (IServerLoader loader in Loaders)
                    {
                        loader.OnFileWrite += value;
                    }
                }
            }
            remove
            {
                if (Loaders != null)
                {
                    foreach (IServerLoader loader in Loaders)
                    {
                        loader.OnFileWrite -= value;
                    }
                }
            }
        }

        public event LoadersChangedDelegate OnBeforeChanged
        {
            add
            {
                // comparand is the snapshot the new list is built from; original receives whatever
                // the field actually held at exchange time.
                LoadersChangedDelegate comparand;
                LoadersChangedDelegate original = this.BeforeChangedHandlers;
                do
                {
                    comparand = original;
                    LoadersChangedDelegate updatedHandlers = (LoadersChangedDelegate) Delegate.Combine(comparand, value);
                    // The exchange writes updatedHandlers only if the field still equals
                    // comparand. If another thread changed it meanwhile, original differs, the
                    // loop rebuilds from that newer list, and so neither concurrent subscription
                    // is lost.
                    original = Interlocked.CompareExchange<LoadersChangedDelegate>(ref this.BeforeChangedHandlers, updatedHandlers, comparand);
                }
                while (original != comparand);
            }
            remove
            {
                LoadersChangedDelegate comparand;
                LoadersChangedDelegate original = this.BeforeChangedHandlers;
                do
                {
                    comparand = original;
                    // Delegate.Remove returns null once the last handler is gone, so the field
                    // goes back to null, the same state as before any subscription.
                    LoadersChangedDelegate updatedHandlers = (LoadersChangedDelegate) Delegate.Remove(comparand, value);
                    original = Interlocked.CompareExchange<LoadersChangedDelegate>(ref this.BeforeChangedHandlers, updatedHandlers, comparand);
                }
                while (original != comparand);
            }
        }

        /// <summary>
        /// Same lock-free add and remove pattern as OnBeforeChanged, applied to
        /// afterChangedHandlers.
        /// </summary>
        public event LoadersChangedDelegate OnAfterChanged
        {
            add
            {
                LoadersChangedDelegate comparand;
                LoadersChangedDelegate original = this.afterChangedHandlers;
                do
                {
                    comparand = original;
                    LoadersChangedDelegate updatedHandlers = (LoadersChangedDelegate) Delegate.Combine(comparand, value);
                    original = Interlocked.CompareExchange<LoadersChangedDelegate>(ref this.afterChangedHandlers, updatedHandlers, comparand);
                }
                while (original != comparand);
            }
            remove
            {
                LoadersChangedDelegate comparand;
                LoadersChangedDelegate original = this.afterChangedHandlers;
                do
                {
                    comparand = original;
                    LoadersChangedDelegate updatedHandlers = (LoadersChangedDelegate) Delegate.Remove(comparand, value);
                    original = Interlocked.CompareExchange<LoadersChangedDelegate>(ref this.afterChangedHandlers, updatedHandlers, comparand);
                }
                while (original != comparand);
            }
        }

        #endregion

        #region IAutoGRAPHModule

        /// <summary>
        /// Intentionally does nothing; the shell reference is taken in GetModuleControls instead.
        /// </summary>
        void AGInterfaces.IAutoGRAPHModule.Initialize(AGInterfaces.IAutoGRAPHShell context)
        {
        }

        /// <summary>
        /// Only IDeviceDataBase gets a recommendation, an empty first item and the connector class
        /// name second; every other type gets null.
        /// </summary>
        Tuple<string, string> AGInterfaces.IAutoGRAPHModule.RecommendedClassName(Type type)
        {
            if (type == typeof(AGInterfaces.IDeviceDataBase))
            {
                return new Tuple<string, string>(String.Empty, "ServerDeviceProviderConnector");
            }

            return null;
        }

        /// <summary>
        /// Returns fresh default settings for a matched settings type and element pair; any other
        /// pair breaks out of the switch and yields null.
        /// </summary>
        IAutoGRAPHSettings[] AGInterfaces.IAutoGRAPHModule.GetSettingsObject(AGInterfaces.IAutoGRAPHShell context, SettingsType type, ElementType element)
        {
            switch (type)
            {
            case SettingsType.MCOST:
                if (element == ElementType.Group)
                {
                    return new IAutoGRAPHSettings[]
                    {
                        new ModComSettings {viewMode = 1}
                    };
                }

                break;

            // Unlike the other cases, MEOV does not look at element and always returns an empty
            // saved-credentials dictionary.
            case SettingsType.MEOV:
                return new IAutoGRAPHSettings[]
                {
                    new ModIndViewSettings {Saved = new SortedDictionary<string, ModIndSettingUserPass>()}
                };

            case SettingsType.MEOST:
                // The defaults batchSize 30 and parallelThreads 8 already fall inside the 20 to
                // 1000 and 2 to 16 bounds that SettingsObjectValidate passes for those fields.
                if (element == ElementType.Options)
                {
                    return new IAutoGRAPHSettings[]
                    {
                        new ModIndSettings
                        {
                            dontDownloadOldFiles = true,
                            dontDownloadOldFilesTime = 12,
                            batchSize = 30,
                            parallelThreads = 8
                        }
                    };
                }

                break;

            case SettingsType.IndependentElement: // a device's own settings, as the shell and the elements window ask them
                if (element == ElementType.Device)
                {
                    return new IAutoGRAPHSettings[]
                    {
                        new DevIndSettings()
                    };
                }

                break;

            // Returns two objects, sort settings first and source settings second.
            case SettingsType.MEOSU:
                if (element == ElementType.Device)
                {
                    return new IAutoGRAPHSettings[]
                    {
                        new DataSortSettings(),
                        new DataSourceSettings()
                    };
                }

                break;
            }

            return null;
        }

        /// <summary>
        /// Intentionally does nothing for any server log event.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell context, AGInterfaces.UI.ServerLog type, HostSetting optionalHostSetting, Guid optionalMessageBoxGuid)
        {
        }

        #endregion

        #region IUIModule

        /// <summary>
        /// Creates new control instances on every call; a type and element pair not handled below
        /// returns null.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject,
            object modIndSettingsObject, // type ModIndSettings
            object grpComSettingsObject, object devComSettingsObject)
        {
            if (this.autoGraphShell == null)
            {
                this.autoGraphShell = baseShellProvider;
            }

            switch (type)
            {
            case SettingsType.MCOST:
                if (element == ElementType.Group)
                {
                    return new ModuleControl[]
                    {
                        new OnlineDeviceProviderModComOptSheet(),
                        new OnlineDeviceProviderModComOptViewSheet()
                    };
                }

                break;

            case SettingsType.MEOST:
                // Under MEOST, Device gets the device parameter sheet and Options gets the module
                // sheet bound to the calling shell; other elements fall through to null.
                switch (element)
                {
                case ElementType.Device:
                    return new ModuleControl[]
                    {
                        new OnlineDeviceProviderDevInd
                        {
                            Text = "Параметры устройства"
                        }
                    };

                case ElementType.Options:
                    return new ModuleControl[]
                    {
                        new OnlineDeviceProviderModIndOptSheet
                        {
                            Shell = baseShellProvider
                        }
                    };
                }

                break;

            case SettingsType.MEOV when element == ElementType.CommonSetts: // the panels only where the shell asks panels
                // The provider panel is deliberately first, because RequestDataForElements checks
                // only the first panel the shell returns.
                return new ModuleControl[]
                {
                    new OnlineDeviceProviderPanel(),
                    new PhotoLoaderPanel
                    {
                        AutoGraphShell = baseShellProvider,
                        ServerInfo = this
                    }
                };

            case SettingsType.MEOSU:
                if (element == ElementType.Device)
                {
                    return new ModuleControl[]
                    {
                        new OnlineDeviceProviderGrpIndOptSortSheet
                        {
                            Shell = this.Shell
                        },
                        new OnlineDeviceProviderGrpIndOptSheet
                        {
                            DefaultPort = modIndSettingsObject.To<ModIndSettings>().initialPort,
                            ShellProvider = this.Shell
                        }
                    };
                }

                break;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Works in two steps. First, a single GrpDevIndSettings is swapped for the result of its
        /// createNewSettings, and the result is flagged as replaced. Then, if the possibly new
        /// array starts with ModIndSettings, its numeric fields are passed through ValidateValue;
        /// this step does not set the flag. Anything else is returned unchanged.
        /// </summary>
        SettingsValidateResult AGInterfaces.IAutoGRAPHModule.SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell context, object settings, List<string> messages, Guid requestGuid)
        {
            IAutoGRAPHSettings[] settingsArray = settings as IAutoGRAPHSettings[];
            bool settingsReplaced = false;
            if (settingsArray != null)
            {
                if (settingsArray.Length == 1)
                {
                    IAutoGRAPHSettings setting = settingsArray[0];
                    if (setting is GrpDevIndSettings)
                    {
                        settings = ((GrpDevIndSettings) setting).createNewSettings();
                        settingsReplaced = true;
                    }
                }

                // Tests settings rather than settingsArray, because settings may now be the object
                // returned by createNewSettings.
                if ((settings is IAutoGRAPHSettings[]) && (((IAutoGRAPHSettings[]) settings).Length >= 1) && (((IAutoGRAPHSettings[]) settings)[0] is ModIndSettings))
                {
                    ModIndSettings modInd = (ModIndSettings) ((IAutoGRAPHSettings[]) settings)[0];
                    // The bounds come from the smallest and largest entries of
                    // AllowedRequestPeriods; LINQ Min and Max throw on an empty sequence.
                    modInd.requestPeriod = modInd.requestPeriod.ValidateValue(AllowedRequestPeriods.Min(), AllowedRequestPeriods.Max());
                    // Only a lower bound of 1 is given here, unlike the other fields.
                    modInd.dontDownloadOldFilesTime = modInd.dontDownloadOldFilesTime.ValidateValue(1);
                    // Zero is allowed as a lower bound for attempts, while the port starts at 1
                    // and ends at the highest TCP port, 65535.
                    modInd.requestAttempts = modInd.requestAttempts.ValidateValue(0, 10);
                    modInd.initialPort = modInd.initialPort.ValidateValue(1, 65535);
                    modInd.batchSize = modInd.batchSize.ValidateValue(20, 1000);
                    modInd.parallelThreads = modInd.parallelThreads.ValidateValue(2, 16);
                }
            }

            return new SettingsValidateResult(settingsReplaced, settings);
        }

        #region IServerInfo

        Dictionary<HostEndPoint, ServerAuthenticateResult> IServerInfo.GetAuthenticateResults()
        {
            // The copy is built while holding the dictionary's lock, so the caller gets a separate
            // dictionary it can read without that lock.
            lock (this.AuthResults)
            {
                return new Dictionary<HostEndPoint, ServerAuthenticateResult>(this.AuthResults);
            }
        }

        #endregion

        #region methods

        public void RequestDataForElements(AGInterfaces.UI.IAutoGRAPHShell shellProvider, GroupOrElementInfo[] elements)
        {
            // Hosts are reloaded only when ClearCanceledHostsList reports true, and before any
            // data is requested.
            if (this.ClearCanceledHostsList())
            {
                this.ReloadServers();
            }

            ModuleControl[] myPanels = shellProvider.GetMyPanels();
            IDeviceProviderView view;
            // Only the first panel is checked. If it is not an OnlineDeviceProviderPanel, or the
            // shell returns null or none, a null view is used, so the request becomes whatever
            // that view does instead of an exception.
            if ((myPanels != null) && myPanels.Any() && (myPanels[0] is OnlineDeviceProviderPanel))
            {
                view = myPanels[0] as OnlineDeviceProviderPanel;
            }
            else
            {
                view = new NullDeviceProviderView();
            }

            view.RequestDataForElements(elements);
        }

        #endregion
    }
}
