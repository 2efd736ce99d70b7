/*
 * Keeps a device data handler module in step with the shell: it prepares a shared configuration
 * folder at start-up, supplies the settings sheets the shell shows, serves per-device online
 * information and resolves status image names into images. Initialize cleans the configuration
 * folder in four passes and merges the locations it collects into the module's address settings.
 * After each base computation pass (tabular, trip, final), the status image names found in the
 * result arrays are looked up in the module's own and the shell's image collections, and the
 * matching images are attached to each status. Settings changes are added to per-element flag
 * fields, and a background worker then refreshes online info for every device listed in
 * handlerOnlineInfoDict. While the worker is busy, new requests cancel it and set restartPending,
 * so the completion handler starts a fresh run instead of reporting done.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.ModuleProviders;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.Tasks;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice;
using Ionic.Zip;
using ReportDynamicData = AGInterfaces.ReportDynamicData;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    // The statuses this module reads from the arrays are the core ones (the shell's global alias names the UI kind).
    using DevSwitchPrmStatusInfo = AGInterfaces.DevSwitchPrmStatusInfo;

    public sealed partial class DeviceDataHandler : AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler, AGInterfaces.UI.IDeviceDataHandler, AGInterfaces.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Strip images composed by GetImageForStages, keyed by status object. GetImageForStages
        /// reads this dictionary without a null check, so InitNewCacheImages must have run before
        /// the first strip is requested.
        /// </summary>
        private Dictionary<DevSwitchPrmStatusInfo, System.Drawing.Image> stageImagesCache;
        /// <summary>
        /// The module's own status images in three sizes. ApplyStatusImages rebuilds all three
        /// through the shell by ref. The Images of the small and medium collections are the
        /// fallback lookup sets whenever an element-specific set lacks a name.
        /// </summary>
        public ImageCollection smallStatusImages;
        public ImageCollection mediumStatusImages;
        public ImageCollection largeStatusImages;
        /// <summary>
        /// Image source folder passed to updateImageCollections as the new folder, and also as the
        /// old folder when previous settings exist.
        /// </summary>
        public string statusesFolder;
        /// <summary>
        /// Set once by Close. After that no new refresh run starts, and a run cancelled by Close
        /// ends with e.Cancel set, so the completion handler returns at once.
        /// </summary>
        private bool closing;
        /// <summary>
        /// Runs the online refresh. Its DoWork, ProgressChanged and RunWorkerCompleted handlers are
        /// the OnGetSourcesInfo overloads taking event arguments. Close detaches the progress and
        /// completion handlers and requests cancellation.
        /// </summary>
        private readonly AGInterfaces.UI.BackgroundWorkerWithToken onlineWorker;
        /// <summary>
        /// Change flags collected per element kind by the accumulating OnGetSourcesInfo overload.
        /// They decide whether the next run is started with toFire set. The Device field also
        /// triggers a rebuild of the handler dictionary when it carries ElementNodes or
        /// GroupOrElementProperties.
        /// </summary>
        private SettingsType moduleChanges;
        private SettingsType deviceChanges;
        private SettingsType groupChanges;
        private SettingsType tripChanges;
        private SettingsType switchChanges;
        /// <summary>
        /// Set when a change arrives while the worker is busy. The completion handler then starts a
        /// new run instead of showing the done text. It is cleared whenever a run is started.
        /// </summary>
        private bool restartPending;

        /// <summary>
        /// The folder passes run in a fixed order: orphan cleanup, removal requests, archive
        /// extraction, then addition requests. Because additions are checked last, a configuration
        /// delivered inside an archive in the same start-up is already on disk when its addition
        /// request is checked. Removed and added locations are collected here and only then merged
        /// into ModComSettings.addrSettings.
        /// </summary>
        public override void Initialize(IAutoGRAPHShell shellProvider)
        {
            base.Initialize(shellProvider);
            // When this folder does not exist, both lists stay empty and the settings are neither
            // read nor written.
            string configPath = Path.Combine(GlobalSettings.commonDataFolder, StringDecoder.DecodeString("", 58434));
            List<string> removedLocations = new List<string>();
            List<string> addedLocations = new List<string>();
            if (Directory.Exists(configPath))
            {
                // File names that begin with this scheme GUID text plus the decoded separator are
                // requests meant for the current scheme.
                string schemeFilePrefix = shellProvider.SchemeGuid.ToString() + StringDecoder.DecodeString("", 59709);
                // First pass: every file matching the decoded pattern whose name does not start
                // with a GUID is treated as an orphan and deleted, together with its companion
                // file.
                string[] files = Directory.GetFiles(configPath, StringDecoder.DecodeString("", 59754));
                for (int i = 0; i < files.Length; i++)
                {
                    string unprefixedFilePath = files[i];
                    string fileName = Path.GetFileName(unprefixedFilePath);
                    // The length test runs first, so Remove only runs on names longer than the
                    // prefix and cannot throw. Guid.ToString() gives 36 characters, so Remove
                    // keeps the first 36 characters and tests them as a GUID. Any GUID passes, not
                    // only this scheme's, so another scheme's request files survive this pass.
                    if (fileName.Length <= schemeFilePrefix.Length || !Guid.TryParse(fileName.Remove(shellProvider.SchemeGuid.ToString().Length), out _))
                    {
                        // The companion is the same path with the decoded extension. It is deleted
                        // before the orphan itself, and a failure here does not stop the orphan
                        // from being deleted.
                        string unprefixedCompanionPath = Path.ChangeExtension(unprefixedFilePath, StringDecoder.DecodeString("", 60691));
                        bool companionExists = File.Exists(unprefixedCompanionPath);
                        if (companionExists)
                        {
                            // Each deletion in this method follows the same pattern. File.Delete
                            // is tried first. On UnauthorizedAccessException the deletion is
                            // retried through UACOperations.Delete. Any other error is logged, and
                            // the loop goes on with the next file.
                            try
                            {
                                File.Delete(unprefixedCompanionPath);
                                shellProvider.Logger.LogInfo(StringDecoder.DecodeString("", 61950) + unprefixedCompanionPath);
                            }
                            catch (UnauthorizedAccessException)
                            {
                                try
                                {
                                    AutoGRAPHShell.Classes.UACOperations.Delete(unprefixedCompanionPath);
                                    shellProvider.Logger.LogInfo(StringDecoder.DecodeString("", 62591) + unprefixedCompanionPath);
                                }
                                catch (Exception error)
                                {
                                    shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57830) + unprefixedCompanionPath + StringDecoder.DecodeString("", 61342) + error.Message);
                                }
                            }
                            catch (Exception error)
                            {
                                shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57595) + unprefixedCompanionPath + StringDecoder.DecodeString("", 61342) + error.Message);
                            }
                        }
                        try
                        {
                            File.Delete(unprefixedFilePath);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            try
                            {
                                AutoGRAPHShell.Classes.UACOperations.Delete(unprefixedFilePath);
                            }
                            catch (Exception error)
                            {
                                shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57830) + unprefixedFilePath + StringDecoder.DecodeString("", 61342) + error.Message);
                            }
                        }
                        catch (Exception error)
                        {
                            shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57595) + unprefixedFilePath + StringDecoder.DecodeString("", 61342) + error.Message);
                        }
                    }
                }
                // Second pass: removal requests for this scheme. Only the request files are
                // deleted; the configuration they name stays on disk.
                files = Directory.GetFiles(configPath, schemeFilePrefix + StringDecoder.DecodeString("", 59754));
                for (int i = 0; i < files.Length; i++)
                {
                    string removalRequestPath = files[i];
                    // The configuration name comes from removing the scheme prefix and switching
                    // to the decoded extension. For example, "<prefix>name.req" in this folder
                    // becomes "name" plus the decoded extension in the same folder.
                    string removedConfigPath = Path.Combine(Path.GetDirectoryName(removalRequestPath), Path.ChangeExtension(Path.GetFileName(removalRequestPath).Substring(schemeFilePrefix.Length), StringDecoder.DecodeString("", 60691)));
                    // A removal is recorded whether or not that configuration file exists. The
                    // string is built as the decoded location prefix plus the file name, the same
                    // form later compared with Aga2Location.
                    removedLocations.Add(StringDecoder.DecodeString("", 58036) + Path.GetFileName(removedConfigPath));
                    try
                    {
                        File.Delete(removalRequestPath);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        try
                        {
                            AutoGRAPHShell.Classes.UACOperations.Delete(removalRequestPath);
                        }
                        catch (Exception error)
                        {
                            shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57830) + removalRequestPath + StringDecoder.DecodeString("", 61342) + error.Message);
                        }
                    }
                    catch (Exception error)
                    {
                        shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57595) + removalRequestPath + StringDecoder.DecodeString("", 61342) + error.Message);
                    }
                }
                // Third pass: archives. Matching entries are extracted into the configuration
                // folder itself.
                files = Directory.GetFiles(configPath, StringDecoder.DecodeString("", 61262));
                for (int i = 0; i < files.Length; i++)
                {
                    string archivePath = files[i];
                    try
                    {
                        int failedCount = 0;
                        // The archive's creation time is read before extraction and stamped on
                        // every extracted file.
                        DateTime creationTime = File.GetCreationTime(archivePath);
                        // Entry names are read with code page 866 rather than the library's
                        // default encoding.
                        ZipFile zipFile = ZipFile.Read(archivePath, new ReadOptions
                        {
                            Encoding = Encoding.GetEncoding(866)
                        });
                        try
                        {
                            // Only entries whose extension equals the decoded one, ignoring case,
                            // are extracted. Other entries are left inside the archive.
                            foreach (ZipEntry zipEntry in from e in zipFile
                                                      where string.Compare(Path.GetExtension(e.FileName), StringDecoder.DecodeString("", 59938), true) == 0
                                                      select e)
                            {
                                string extractedPath = Path.Combine(configPath, zipEntry.FileName);
                                try
                                {
                                    // An extracted file silently replaces any existing file with
                                    // the same name.
                                    zipEntry.Extract(configPath, ExtractExistingFileAction.OverwriteSilently);
                                    System.IO.File.SetCreationTime(extractedPath, creationTime);
                                    shellProvider.Logger.LogInfo(StringDecoder.DecodeString("", 59013) + extractedPath);
                                }
                                catch (UnauthorizedAccessException ex)
                                {
                                    // An access failure ends this archive's entry loop and reaches
                                    // the outer handler below, which hands the whole archive to
                                    // UACOperations.Extract. Any other failure is logged and
                                    // counted, and the remaining entries are still tried.
                                    throw ex;
                                }
                                catch (Exception error)
                                {
                                    shellProvider.Logger.LogError(StringDecoder.DecodeString("", 62736) + extractedPath + StringDecoder.DecodeString("", 61342) + error.Message);
                                    failedCount++;
                                }
                            }
                        }
                        finally
                        {
                            // The archive is disposed even when extraction stops early, so its
                            // file handle is released before the deletion below.
                            bool zipFileOpened = zipFile != null;
                            if (zipFileOpened)
                            {
                                ((IDisposable)zipFile).Dispose();
                            }
                        }
                        // The archive is deleted only when no entry failed. An archive with no
                        // matching entries also counts as fully extracted. After any failure the
                        // archive stays in place and is tried again on the next start.
                        bool allExtracted = failedCount == 0;
                        if (allExtracted)
                        {
                            try
                            {
                                File.Delete(archivePath);
                            }
                            catch (UnauthorizedAccessException)
                            {
                                try
                                {
                                    AutoGRAPHShell.Classes.UACOperations.Delete(archivePath);
                                }
                                catch (Exception error)
                                {
                                    shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57830) + archivePath + StringDecoder.DecodeString("", 61342) + error.Message);
                                }
                            }
                            catch (Exception error)
                            {
                                shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57595) + archivePath + StringDecoder.DecodeString("", 61342) + error.Message);
                            }
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Here the whole archive is extracted to the folder through UACOperations.
                        // This path does not delete the archive.
                        UACOperations.Extract(UACOperationType.UnzipToFolder, archivePath, configPath);
                        shellProvider.Logger.LogInfo(StringDecoder.DecodeString("", 59622) + archivePath);
                    }
                    catch (Exception error)
                    {
                        shellProvider.Logger.LogError(StringDecoder.DecodeString("", 63637) + archivePath + StringDecoder.DecodeString("", 61342) + error.Message);
                    }
                }
                // Fourth pass: addition requests for this scheme, mapped to configuration names
                // the same way as removals.
                files = Directory.GetFiles(configPath, schemeFilePrefix + StringDecoder.DecodeString("", 61318));
                for (int i = 0; i < files.Length; i++)
                {
                    string additionRequestPath = files[i];
                    string addedConfigPath = Path.Combine(Path.GetDirectoryName(additionRequestPath), Path.ChangeExtension(Path.GetFileName(additionRequestPath).Substring(schemeFilePrefix.Length), StringDecoder.DecodeString("", 60691)));
                    // Unlike a removal, an addition is recorded only when the derived
                    // configuration file exists at this point. The request file is deleted either
                    // way.
                    bool addedConfigExists = File.Exists(addedConfigPath);
                    if (addedConfigExists)
                    {
                        addedLocations.Add(StringDecoder.DecodeString("", 58036) + Path.GetFileName(addedConfigPath));
                    }
                    try
                    {
                        File.Delete(additionRequestPath);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        try
                        {
                            AutoGRAPHShell.Classes.UACOperations.Delete(additionRequestPath);
                        }
                        catch (Exception error)
                        {
                            shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57830) + additionRequestPath + StringDecoder.DecodeString("", 61342) + error.Message);
                        }
                    }
                    catch (Exception error)
                    {
                        shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57595) + additionRequestPath + StringDecoder.DecodeString("", 61342) + error.Message);
                    }
                }
            }
            // Module settings are read only when at least one location was collected.
            bool hasLocationChanges = removedLocations.Any() || addedLocations.Any();
            bool noLocationChanges = !hasLocationChanges;
            if (!noLocationChanges)
            {
                // Only the first returned settings object is used. It must be ModComSettings;
                // otherwise nothing is changed.
                IAutoGRAPHSettings[] mySettings = shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default);
                bool noSettings = mySettings == null || mySettings.Length < 1;
                if (!noSettings)
                {
                    ModComSettings modComSettings = mySettings[0] as ModComSettings;
                    bool noModComSettings = modComSettings == null;
                    if (!noModComSettings)
                    {
                        bool addrSettingsChanged = false;
                        // The loop runs backwards so that RemoveAt never shifts an index not yet
                        // visited. With three entries where 2 and 0 match, index 2 is removed
                        // first and index 0 stays valid.
                        for (int i = modComSettings.addrSettings.Count - 1; i >= 0; i--)
                        {
                            // Locations compare case-insensitively, so "A.cfg" in a request
                            // removes "a.cfg" from the settings.
                            bool isRemovedLocation = removedLocations.Any(location => string.Compare(location, modComSettings.addrSettings[i].Aga2Location, true) == 0);
                            if (isRemovedLocation)
                            {
                                modComSettings.addrSettings.RemoveAt(i);
                                addrSettingsChanged = true;
                            }
                        }
                        // The filter is lazy and reads addrSettings again for each key. As a
                        // result, a location collected twice is added once, and a location both
                        // removed and added ends up present.
                        foreach (string addedLocation in from key in addedLocations
                                                 where modComSettings.addrSettings.Select(a => a.Aga2Location).All(delegate (string e)
                                                 {
                                                     return string.Compare(key, e, true) != 0;
                                                 })
                                                 select key)
                        {
                            modComSettings.addrSettings.Add(new AddrSettings(addedLocation));
                            addrSettingsChanged = true;
                        }
                        bool saveSettings = addrSettingsChanged;
                        if (saveSettings)
                        {
                            // Settings are written back only when the address list actually
                            // changed.
                            shellProvider.SetMySettings(mySettings, SettingsType.ModComSettings, ElementType.Module, Guid.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Server log notifications are accepted and ignored.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell prefs, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        /// <summary>
        /// Replaces the strip cache with an empty dictionary, so each strip is composed again on
        /// its next request.
        /// </summary>
        public void InitNewCacheImages()
        {
            stageImagesCache = new Dictionary<DevSwitchPrmStatusInfo, System.Drawing.Image>();
        }

        /// <summary>
        /// Returns the sheets for one settings type and element kind, or null when this module
        /// offers none. The sheet classes and their configured properties are fixed here.
        /// </summary>
        public AGInterfaces.UI.ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, AGInterfaces.UI.ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            // When the module has no shell yet, it adopts the shell passed by the caller, so later
            // calls that use the field find it set.
            IAutoGRAPHShell autoGRAPHShell = shellProvider;
            bool noShell = autoGRAPHShell == null;
            if (noShell)
            {
                shellProvider = baseShellProvider;
            }
            // For example, Common with a Group element becomes GroupOrElementSettings and yields
            // the four geofence sheets below.
            if (type == SettingsType.Common) // the windows ask for the class's sheets by the kind its settings are made by (GetSettingsObject)
                type = element == ElementType.Module ? SettingsType.ModComSettings : SettingsType.GroupOrElementSettings;
            switch (type)
            {
                case SettingsType.ModComSettings:
                    {
                        switch (element)
                        {
                            case ElementType.Module:
                                // OptTypesSheet is listed three times, once per element kind. The
                                // device and switch copies get SettingsGroupIndex 3 and 6, and the
                                // group copy keeps its default index.
                                return new AGInterfaces.UI.ModuleControl[]
                {
                    new DeviceDataHandlerModComOptComputingSheet(),
                    new DeviceDataHandlerModComOptTypesSheet
                    {
                        elementType = ElementType.Group
                    },
                    new DeviceDataHandlerModComABaseSheet(),
                    new DeviceDataHandlerModComOptTypesSheet
                    {
                        elementType = ElementType.Device,
                        SettingsGroupIndex = 3
                    },
                    new DeviceDataHandlerModComOptAreaPrmsSheet(),
                    new DeviceDataHandlerModComOptAreaFormatPrmsSheet(),
                    new DeviceDataHandlerModComOptTypesSheet
                    {
                        elementType = ElementType.DeviceSwitch,
                        SettingsGroupIndex = 6
                    }
                                };
                            case ElementType.Device:
                                {
                                    // The array's runtime type is
                                    // DeviceDataHandlerElmDevComSheet[], held through array
                                    // covariance. Reading from it is fine, but storing a different
                                    // ModuleControl into it would throw
                                    // ArrayTypeMismatchException.
                                    AGInterfaces.UI.ModuleControl[] array = new DeviceDataHandlerElmDevComSheet[]
                                    {
                                        new DeviceDataHandlerElmDevComSheet()
                                    };
                                    return array;
                                }
                            case ElementType.Group:
                                {
                                    AGInterfaces.UI.ModuleControl[] array = new DeviceDataHandlerElmGFComSheet[]
                                    {
                                        new DeviceDataHandlerElmGFComSheet()
                                    };
                                    return array;
                                }
                            case ElementType.DeviceSwitch_OnChangeState:
                                {
                                    AGInterfaces.UI.ModuleControl[] array = new ElmTaskComSheet[]
                                    {
                                        new ElmTaskComSheet
                                        {
                                            Shell = baseShellProvider
                                        }
                                    };
                                    return array;
                                }
                            // Any other element kind has no class-level sheet.
                            default:
                                return null;
                        }
                    }
                case SettingsType.GroupOrElementSettings:
                    {
                        switch (element)
                        {
                            case ElementType.Device:
                                {
                                    // One synchronizer is shared by the designer panel and the
                                    // parameters sheet, so both edit through the same instance.
                                    DeviceDataHandlerSynchronizer synchronizer = new DeviceDataHandlerSynchronizer(this);
                                    DesignerPanel designerPanel = new DesignerPanel
                                    {
                                        Synchronizer = synchronizer,
                                        Shell = baseShellProvider
                                    };
                                    // The designer gets only the small status images, while the
                                    // parameters sheet gets the small and medium sets.
                                    designerPanel.SetSmallImages(smallStatusImages);
                                    DeviceDataHandlerGrpComOptPrmsPropsSheet deviceDataHandlerGrpComOptPrmsPropsSheet = new DeviceDataHandlerGrpComOptPrmsPropsSheet
                                    {
                                        Synchronizer = synchronizer,
                                        Shell = baseShellProvider,
                                        LookupTable = exprDesc
                                    };
                                    deviceDataHandlerGrpComOptPrmsPropsSheet.ApplyImageCollections(smallStatusImages, mediumStatusImages);
                                    return new AGInterfaces.UI.ModuleControl[]
                                    {
                                        designerPanel,
                                        deviceDataHandlerGrpComOptPrmsPropsSheet,
                                        new DeviceDataHandlerGrpComOptOnlineSheet(),
                                        new RoutesListControl
                                        {
                                            autoGRAPHShell = baseShellProvider
                                        },
                                        // the correction sheet (DeviceDataHandlerGrpComOptCorrByPrmsSheet) binds two editors' property named by a hidden string, which WinForms refuses: it can't be made here and is not offered
                                        new TaskEditor
                                        {
                                            shell = baseShellProvider
                                        },
                                        new DeviceDataHandlerGrpComOptStagesCaptionSheet()
                                    };
                                }
                            case ElementType.Group:
                                // Precondition: modComSettingsObject must be an
                                // IAutoGRAPHSettings[] whose first element is ModComSettings.
                                // Otherwise the cast here, and the one in the DeviceSwitch case,
                                // throws.
                                return new AGInterfaces.UI.ModuleControl[]
                                {
                                    new DeviceDataHandlerGrpComOptGFFixingSheet(),
                                    new DeviceDataHandlerGrpComOptGFPropsSheet
                                    {
                                        GFTypeDescriptions = ((ModComSettings)((IAutoGRAPHSettings[])modComSettingsObject)[0]).types
                                    },
                                    new DeviceDataHandlerGrpComOptGFControlSheet(),
                                    new DeviceDataHandlerGrpComOptGFStyleSheet()
                                };
                            case ElementType.DeviceSwitch:
                                return new AGInterfaces.UI.ModuleControl[]
                                {
                                    new DeviceDataHandlerGrpComOptImplTypesSheet
                                    {
                                        typeDescriptions = ((ModComSettings)((IAutoGRAPHSettings[])modComSettingsObject)[0]).implementTypes
                                    },
                                    new DeviceDataHandlerGrpComOptImplControlSheet()
                                };
                            case ElementType.DeviceSwitch_OnChangeState:
                                return new AGInterfaces.UI.ModuleControl[]
                                {
                                    new GrpComOptTaskBeginning
                                    {
                                        ShellHost = baseShellProvider
                                    },
                                    new GrpComOptTaskEnding
                                    {
                                        Shell = baseShellProvider
                                    },
                                    new GrpComOptTaskViolations
                                    {
                                        Shell = baseShellProvider
                                    }
                                };
                        }
                        // Group-level settings for any other element kind have no sheets.
                        return null;
                    }
                case SettingsType.IndividualSettings:
                    {
                        bool isDevice = element == ElementType.Device;
                        if (isDevice)
                        {
                            return new AGInterfaces.UI.ModuleControl[]
                            {
                                new DeviceDataHandlerGrpIndOptFiltrationSheet(),
                                new DeviceDataHandlerGrpIndOptGeoFencesSheet(),
                                new DeviceDataHandlerGrpIndOptCorrectionSheet(),
                                new DeviceDataHandlerGrpIndOptMainTrackSheet(),
                                new DeviceDataHandlerGrpIndOptOnlineTrackSheet()
                            };
                        }
                        // Individual settings exist only for devices; any other element ends at
                        // the final null.
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Null is returned in two cases: the GUID is unknown, or the device has no computed online
        /// info yet.
        /// </summary>
        public OnlineInfo[] GetOnlineInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            HandlerOnlineInfo handlerOnlineInfo = TryGetHandlerOnlineInfoByGuid(handlerOnlineInfoDict, guid);
            bool flag = handlerOnlineInfo == null;
            OnlineInfo[] result;
            if (flag)
            {
                result = null;
            }
            else
            {
                result = handlerOnlineInfo.onlineInfoArray;
            }
            return result;
        }

        public Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, IEnumerable<Guid> guids)
        {
            // Null or empty input gives null, not an empty dictionary. A GUID listed twice makes
            // Dictionary.Add throw ArgumentException.
            bool noGuids = guids == null || (guids != null && !guids.Any<Guid>());
            Dictionary<Guid, OnlineInfo[]> result;
            if (noGuids)
            {
                result = null;
            }
            else
            {
                Dictionary<Guid, OnlineInfo[]> onlineInfoByGuid = new Dictionary<Guid, OnlineInfo[]>();
                foreach (Guid guid in guids)
                {
                    HandlerOnlineInfo handlerOnlineInfo = TryGetHandlerOnlineInfoByGuid(handlerOnlineInfoDict, guid);
                    // Every requested GUID becomes a key. Unknown devices, and devices without
                    // info, map to null.
                    onlineInfoByGuid.Add(guid, (handlerOnlineInfo != null) ? handlerOnlineInfo.onlineInfoArray : null);
                }
                result = onlineInfoByGuid;
            }
            return result;
        }

        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            // The device node is looked up in the shell, and only children whose node type is
            // Device are reported.
            GroupOrElementInfo elementNodeInfo = ((IAutoGRAPHShell)shellProvider).GetElementNodeInfo(ElementType.Device, guid);
            bool noElement = elementNodeInfo == null;
            bool elementMissing = noElement;
            // A missing node, a null children array or an empty one gives null.
            bool noChildren = elementMissing || elementNodeInfo.Children == null || (elementNodeInfo.Children != null && elementNodeInfo.Children.Length == 0);
            bool childrenMissing = noChildren;
            Dictionary<Guid, OnlineInfo[]> result;
            if (childrenMissing)
            {
                result = null;
            }
            else
            {
                Dictionary<Guid, OnlineInfo[]> onlineInfoByGuid = new Dictionary<Guid, OnlineInfo[]>();
                // The enumerator is disposed in finally, the same as a foreach loop would do.
                IEnumerator<GroupOrElementInfo> deviceChildEnumerator = (from e in elementNodeInfo.Children
                                                              where e.Type == GroupNodeType.Device
                                                              select e).GetEnumerator();
                try
                {
                    while (deviceChildEnumerator.MoveNext())
                    {
                        GroupOrElementInfo child = deviceChildEnumerator.Current;
                        HandlerOnlineInfo handlerOnlineInfo = TryGetHandlerOnlineInfoByGuid(handlerOnlineInfoDict, child.GUID);
                        onlineInfoByGuid.Add(child.GUID, (handlerOnlineInfo != null) ? handlerOnlineInfo.onlineInfoArray : null);
                    }
                }
                finally
                {
                    if (deviceChildEnumerator != null)
                    {
                        deviceChildEnumerator.Dispose();
                    }
                }
                bool anyChildInfo = onlineInfoByGuid.Count > 0;
                // When children exist but none is a device, the result is null rather than an
                // empty dictionary.
                result = (anyChildInfo ? onlineInfoByGuid : null);
            }
            return result;
        }

        /// <summary>
        /// Returns one of the three module collections as an untyped object. A size outside Small,
        /// Medium and Large gives null.
        /// </summary>
        public object GetStatusImages(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ImagesSize imagesSize)
        {
            switch (imagesSize)
            {
                case ImagesSize.Small:
                    return smallStatusImages;
                case ImagesSize.Medium:
                    return mediumStatusImages;
                case ImagesSize.Large:
                    return largeStatusImages;
            }
            return null;
        }

        /// <summary>
        /// Lookup that accepts a null dictionary. Both a null dictionary and a missing key give
        /// null.
        /// </summary>
        private static HandlerOnlineInfo TryGetHandlerOnlineInfoByGuid(Dictionary<Guid, HandlerOnlineInfo> handlerOnlineInfoDict, Guid guid)
        {
            bool noDictionary = handlerOnlineInfoDict == null;
            HandlerOnlineInfo result;
            if (noDictionary)
            {
                result = null;
            }
            else
            {
                HandlerOnlineInfo foundInfo;
                bool found = handlerOnlineInfoDict.TryGetValue(guid, out foundInfo);
                bool isFound = found;
                if (isFound)
                {
                    result = foundInfo;
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a new dictionary with one entry per device node. An old entry is copied only when
        /// the device's serial number is unchanged; otherwise a fresh entry is created. A device
        /// with no serial counts as 0. With an old serial of 1234, a current serial of 1234 copies
        /// the entry and 5678 starts a fresh one. Devices no longer in the tree drop out, and a
        /// null old dictionary simply means every entry is fresh.
        /// </summary>
        public static Dictionary<Guid, HandlerOnlineInfo> createHandlerOnlineInfoDict(IAutoGRAPHShell shellProvider, Dictionary<Guid, HandlerOnlineInfo> oldHandlerOnlineInfoDict)
        {
            GroupOrElementInfo[] elementNodes = shellProvider.GetElementNodes(ElementType.Device, Guid.Empty, true);
            Dictionary<Guid, HandlerOnlineInfo> newHandlerOnlineInfoDict = new Dictionary<Guid, HandlerOnlineInfo>();
            IEnumerator<GroupOrElementInfo> deviceEnumerator = (from e in elementNodes
                                                          where e.Type == GroupNodeType.Device
                                                          select e).GetEnumerator();
            try
            {
                while (deviceEnumerator.MoveNext())
                {
                    GroupOrElementInfo child = deviceEnumerator.Current;
                    int? serialNumber = shellProvider.GetSerialNumber(child.GUID);
                    int deviceSerialNo = serialNumber.GetValueOrDefault();
                    HandlerOnlineInfo handlerOnlineInfo = TryGetHandlerOnlineInfoByGuid(oldHandlerOnlineInfoDict, child.GUID);
                    newHandlerOnlineInfoDict.Add(child.GUID, (handlerOnlineInfo != null && deviceSerialNo == handlerOnlineInfo.serialNo) ? new HandlerOnlineInfo(handlerOnlineInfo) : new HandlerOnlineInfo(child.GUID, deviceSerialNo));
                }
            }
            finally
            {
                if (deviceEnumerator != null)
                {
                    deviceEnumerator.Dispose();
                }
            }
            return newHandlerOnlineInfoDict;
        }

        /// <summary>
        /// After the base handling, a refresh is queued with no change flags. It starts at once
        /// only when the worker is idle, and then it fires only if earlier flags are still pending.
        /// </summary>
        public override void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);
            this.OnGetSourcesInfo(shellProvider, SettingsType.None, ElementType.Module);
        }

        /// <summary>
        /// Rebuilds the three module collections when the shell has device images. The previous
        /// folder, sizes and collections are passed only when old settings exist. Without them the
        /// old folder is null, the old sizes are Size.Empty and the old collections are null, so
        /// the shell builds from scratch.
        /// </summary>
        internal void ApplyStatusImages(IAutoGRAPHShell shellProvider, ModComSettings oldSettings)
        {
            ImageCollection[] moduleImages = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Device);
            bool noModuleImages = moduleImages == null;
            if (!noModuleImages)
            {
                string imageFolder = null;
                Size oldSmallSize = Size.Empty;
                ImageCollection oldSmallImages = null;
                Size oldMediumSize = Size.Empty;
                ImageCollection oldMediumImages = null;
                Size oldLargeSize = Size.Empty;
                ImageCollection oldLargeImages = null;
                bool hasOldSettings = oldSettings != null;
                if (hasOldSettings)
                {
                    imageFolder = statusesFolder;
                    oldSmallImages = smallStatusImages;
                    oldMediumImages = mediumStatusImages;
                    oldLargeImages = largeStatusImages;
                    bool hasOldSmallImages = oldSmallImages != null;
                    if (hasOldSmallImages)
                    {
                        oldSmallSize = oldSmallImages.ImageSize;
                    }
                    bool hasOldMediumImages = oldMediumImages != null;
                    if (hasOldMediumImages)
                    {
                        oldMediumSize = oldMediumImages.ImageSize;
                    }
                    bool hasOldLargeImages = oldLargeImages != null;
                    if (hasOldLargeImages)
                    {
                        oldLargeSize = oldLargeImages.ImageSize;
                    }
                }
                // The shell's device image array must hold at least three collections, in the
                // order small, medium, large. StatusImageSet relies on the same order.
                Size newSmallSize = moduleImages[0].ImageSize;
                Size newMediumSize = moduleImages[1].ImageSize;
                Size newLargeSize = moduleImages[2].ImageSize;
                ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).updateImageCollections(statusesFolder, imageFolder, newSmallSize, oldSmallSize, ref smallStatusImages, oldSmallImages, newMediumSize, oldMediumSize, ref mediumStatusImages, oldMediumImages, newLargeSize, oldLargeSize, ref largeStatusImages, oldLargeImages, (Dictionary<string, System.Drawing.Image>)null, false);
            }
        }

        /// <summary>
        /// Handles a settings change. Class-level changes first rebuild the status images from the
        /// previous settings. The base handler then reports whether sources are affected, and only
        /// then is an online refresh queued with the changed types and element.
        /// </summary>
        public override void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            bool classSettingsChanged = (element == ElementType.Module && (types.HasFlag(SettingsType.ModComSettings) || types.HasFlag(SettingsType.Common))) || types.HasFlag(SettingsType.ModComProperties); // the shell names a change of the class settings Common (as GetSettingsObject maps it)
            if (classSettingsChanged)
            {
                IAutoGRAPHSettings[] previousModuleSettings = previousSettings.getMyPrevSettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default);
                // When there are no previous settings, oldSettings stays null and
                // ApplyStatusImages builds the collections from scratch.
                ModComSettings oldSettings = (previousModuleSettings != null && previousModuleSettings.Length >= 1) ? (previousModuleSettings[0] as ModComSettings) : null;
                this.ApplyStatusImages(shellProvider, oldSettings);
            }
            bool sourcesAffected = base.fireChanges(shellProvider, types, element, previousSettings, senderGuid);
            if (sourcesAffected)
            {
                this.OnGetSourcesInfo(shellProvider, types, element);
            }
        }

        /// <summary>
        /// The flag is set before cancellation. The DoWork handler therefore marks the run as
        /// cancelled, and with the completion handler already detached, no done text or restart
        /// follows.
        /// </summary>
        public override void Close(IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);
            closing = true;
            onlineWorker.ProgressChanged -= this.OnGetSourcesInfo;
            onlineWorker.RunWorkerCompleted -= this.OnGetSourcesInfo;
            onlineWorker.CancelAsync();
        }

        /// <summary>
        /// These factories return the UI subclasses. That matters because the image code and
        /// GetImageForStages cast statuses to AGInterfaces.UI.DevSwitchPrmStatusInfo, and that cast
        /// throws InvalidCastException for a plain core instance.
        /// </summary>
        public override DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, Operator oper, double value, string imageName, int imageHue)
        {
            return new AGInterfaces.UI.DevSwitchPrmStatusInfo(description, color, statusType, oper, value, imageName, imageHue);
        }

        public override DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType, List<string> imageNames, List<int> imageHues)
        {
            return new AGInterfaces.UI.DevSwitchPrmStatusInfo(description, color, statusType, imageNames, imageHues);
        }

        public override DevSwitchPrmStatusInfo CreateDevSwitchPrmStatusInfo(string description, int color, StatusesDefinedType statusType)
        {
            return new AGInterfaces.UI.DevSwitchPrmStatusInfo(description, color, statusType);
        }

        /// <summary>
        /// Returns the UI subclass, because the track image resolver casts to
        /// AGInterfaces.UI.TrackStatuses to store the resolved images.
        /// </summary>
        public override TrackStatuses CreateTrackStatuses(bool onState, string description, System.Drawing.Color color, string[] imageNames, Alignment2D imageAlignment, StatusPoint[] statuses, TimeSpan totalDuration, double totalDistance)
        {
            return new AGInterfaces.UI.TrackStatuses(onState, description, color, imageNames, imageAlignment, statuses, totalDuration, totalDistance);
        }

        /// <summary>
        /// Coordinate values are left entirely to the base implementation.
        /// </summary>
        public override void SetCrdsValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, ref CrdIndependentFields instance, CancellationToken cancel, bool disableMultithread)
        {
            base.SetCrdsValues(shellProvider, arrays, harrays, ref instance, cancel, disableMultithread);
        }

        /// <summary>
        /// After the base fills the tabular arrays, the status image names in every parameter array
        /// are resolved into images.
        /// </summary>
        public override void SetTabularValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, ReportTimeSpan reportTimeSpan, IDisposable aga2GlobalObj, Dictionary<Guid, System.Tuple<string, DateTime[], Coordinates[]>> mobileChPCrds, ref CrdIndependentFields instance, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread)
        {
            base.SetTabularValues(shellProvider, arrays, harrays, onlineInfo, reportTimeSpan, aga2GlobalObj, mobileChPCrds, ref instance, cancel, reportProgress, disableMultithread);
            ImageCollection[] moduleImages = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Group);
            bool hasSmallGroupImages = moduleImages != null;
            if (hasSmallGroupImages)
            {
                _ = moduleImages[0].Images;
            }
            bool hasMediumGroupImages = moduleImages != null;
            if (hasMediumGroupImages)
            {
                _ = moduleImages[1].Images;
            }
            // One snapshot of the shell's image sets is taken per call and shared by every array
            // below.
            DeviceDataHandler.StatusImageSet parent = new DeviceDataHandler.StatusImageSet(shellProvider);
            bool hasArrays = arrays != null;
            if (hasArrays)
            {
                bool hasFinalPrmsGroups = arrays.finalPrmsGroupInfoArray != null;
                if (hasFinalPrmsGroups)
                {
                    // The final, tabular and trip arrays hold DevPrmsGroupInfo items. Each
                    // valArrays entry is already a status array, and the chart array goes through
                    // the chart overload.
                    this.OnGetPrmsGroupStatusImages(arrays.finalPrmsGroupInfoArray, parent);
                }
                bool hasValArrays = arrays.valArrays != null;
                if (hasValArrays)
                {
                    foreach (KeyValuePair<string, DevSwitchPrmStatusInfo[]> valArray in arrays.valArrays)
                    {
                        this.OnGetPrmsGroupStatusImages(valArray.Value, parent);
                    }
                }
                bool hasTabularPrmsGroups = arrays.tabularPrmsGroupInfoArray != null;
                if (hasTabularPrmsGroups)
                {
                    this.OnGetPrmsGroupStatusImages(arrays.tabularPrmsGroupInfoArray, parent);
                }
                bool hasTripPrmsGroups = arrays.tripPrmsGroupInfoArray != null;
                if (hasTripPrmsGroups)
                {
                    this.OnGetPrmsGroupStatusImages(arrays.tripPrmsGroupInfoArray, parent);
                }
                bool hasTabularPrmsGroupCharts = arrays.tabularPrmsGroupChartInfoArray != null;
                if (hasTabularPrmsGroupCharts)
                {
                    this.OnGetPrmsGroupStatusImages(arrays.tabularPrmsGroupChartInfoArray, parent);
                }
            }
        }

        /// <summary>
        /// Each item is either a single DevPrmInfo, which is itself a group subtype, or a group
        /// whose members are visited. On-statuses are routed by status type through the element
        /// sets. The off-status is resolved only against the module's own small and medium
        /// collections.
        /// </summary>
        private void OnGetPrmsGroupStatusImages(DevPrmsGroupInfo[] prmsGroupInfoArray, DeviceDataHandler.StatusImageSet parent)
        {
            bool hasGroups = prmsGroupInfoArray != null;
            if (hasGroups)
            {
                int i = 0;
                while (i < prmsGroupInfoArray.Length)
                {
                    DevPrmsGroupInfo devPrmsGroupInfo = prmsGroupInfoArray[i];
                    DevPrmInfo devPrmInfo = devPrmsGroupInfo as DevPrmInfo;
                    bool isPrmInfo = devPrmInfo != null;
                    if (isPrmInfo)
                    {
                        bool hasOnStatuses = devPrmInfo.onStatusesInfo != null;
                        if (hasOnStatuses)
                        {
                            this.OnGetPrmsGroupStatusImages(devPrmInfo.onStatusesInfo, parent);
                        }
                        bool hasOffStatus = devPrmInfo.offStatusInfo != null;
                        if (hasOffStatus)
                        {
                            this.OnGetPrmsGroupStatusImages(devPrmInfo.offStatusInfo);
                        }
                    }
                    else
                    {
                        // A group item must carry a non-null devPrmInfoArray, because its Length
                        // is read without a check.
                        DevPrmInfo[] devPrmInfoArray = devPrmsGroupInfo.devPrmInfoArray;
                        int prmIndex = 0;
                        while (prmIndex < devPrmInfoArray.Length)
                        {
                            devPrmInfo = devPrmInfoArray[prmIndex];
                            bool memberHasOnStatuses = devPrmInfo.onStatusesInfo != null;
                            if (memberHasOnStatuses)
                            {
                                this.OnGetPrmsGroupStatusImages(devPrmInfo.onStatusesInfo, parent);
                            }
                            bool memberHasOffStatus = devPrmInfo.offStatusInfo != null;
                            if (memberHasOffStatus)
                            {
                                this.OnGetPrmsGroupStatusImages(devPrmInfo.offStatusInfo);
                            }
                            prmIndex++;
                        }
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Same walk as the DevPrmsGroupInfo overload, over chart items and their DevPrmChartInfo
        /// members.
        /// </summary>
        private void OnGetPrmsGroupStatusImages(DevPrmsGroupChartInfo[] prmsGroupInfoArray, DeviceDataHandler.StatusImageSet parent)
        {
            bool hasGroups = prmsGroupInfoArray != null;
            if (hasGroups)
            {
                int i = 0;
                while (i < prmsGroupInfoArray.Length)
                {
                    DevPrmsGroupChartInfo devPrmsGroupChartInfo = prmsGroupInfoArray[i];
                    DevPrmChartInfo devPrmChartInfo = devPrmsGroupChartInfo as DevPrmChartInfo;
                    bool isPrmChartInfo = devPrmChartInfo != null;
                    if (isPrmChartInfo)
                    {
                        bool hasOnStatuses = devPrmChartInfo.onStatusesInfo != null;
                        if (hasOnStatuses)
                        {
                            this.OnGetPrmsGroupStatusImages(devPrmChartInfo.onStatusesInfo, parent);
                        }
                        bool hasOffStatus = devPrmChartInfo.offStatusInfo != null;
                        if (hasOffStatus)
                        {
                            this.OnGetPrmsGroupStatusImages(devPrmChartInfo.offStatusInfo);
                        }
                    }
                    else
                    {
                        DevPrmChartInfo[] devPrmInfoArray = devPrmsGroupChartInfo.devPrmInfoArray;
                        int prmIndex = 0;
                        while (prmIndex < devPrmInfoArray.Length)
                        {
                            devPrmChartInfo = devPrmInfoArray[prmIndex];
                            bool memberHasOnStatuses = devPrmChartInfo.onStatusesInfo != null;
                            if (memberHasOnStatuses)
                            {
                                this.OnGetPrmsGroupStatusImages(devPrmChartInfo.onStatusesInfo, parent);
                            }
                            bool memberHasOffStatus = devPrmChartInfo.offStatusInfo != null;
                            if (memberHasOffStatus)
                            {
                                this.OnGetPrmsGroupStatusImages(devPrmChartInfo.offStatusInfo);
                            }
                            prmIndex++;
                        }
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Off-status path: each status with image names is resolved against the module's small and
        /// medium sets. The collection fields must be set, because their Images are read without a
        /// check.
        /// </summary>
        private void OnGetPrmsGroupStatusImages(DevSwitchPrmStatusInfo[] dssInfoArray)
        {
            bool noStatuses = dssInfoArray == null;
            if (!noStatuses)
            {
                for (int i = 0; i < dssInfoArray.Length; i++)
                {
                    DevSwitchPrmStatusInfo statusInfoCore = dssInfoArray[i];
                    bool hasImageNames = statusInfoCore.imageNames != null;
                    if (hasImageNames)
                    {
                        DeviceDataHandler.OnGetPrmsGroupStatusImages(statusInfoCore, smallStatusImages.Images, mediumStatusImages.Images);
                    }
                }
            }
        }

        /// <summary>
        /// On-status path: the status type chooses which shell element set is tried first. SpeedAvg
        /// uses Device images, SpeedMin Group, KonsLts DeviceSwitch, KonsLmin Trip and TempEngine
        /// DeviceSwitch_OnChangeState. Any other type goes straight to the module's own sets.
        /// </summary>
        private void OnGetPrmsGroupStatusImages(DevSwitchPrmStatusInfo[] dssInfoArray, DeviceDataHandler.StatusImageSet parent)
        {
            bool noStatuses = dssInfoArray == null;
            if (!noStatuses)
            {
                for (int i = 0; i < dssInfoArray.Length; i++)
                {
                    DevSwitchPrmStatusInfo statusInfoCore = dssInfoArray[i];
                    bool hasImageNames = statusInfoCore.imageNames != null;
                    if (hasImageNames)
                    {
                        switch (statusInfoCore.statusType)
                        {
                            case StatusesDefinedType.SpeedAvg:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(statusInfoCore, parent.DeviceSmallImages, parent.DeviceMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                                break;
                            case StatusesDefinedType.SpeedMin:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(statusInfoCore, parent.GroupSmallImages, parent.GroupMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                                break;
                            case StatusesDefinedType.KonsLts:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(statusInfoCore, parent.TrackSmallImages, parent.TrackMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                                break;
                            case StatusesDefinedType.KonsLmin:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(statusInfoCore, parent.TripSmallImages, parent.TripMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                                break;
                            case StatusesDefinedType.TempEngine:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(statusInfoCore, parent.StageSmallImages, parent.StageMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                                break;
                            default:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(statusInfoCore, smallStatusImages.Images, mediumStatusImages.Images);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves names against an element set in two sizes and falls back to the module
        /// defaults. A name found in both sizes is added, and the status's arrays are replaced with
        /// all matches so far. A name missing from either size passes the whole status to the
        /// three-argument overload. When the element set itself is null, the status is left
        /// unchanged.
        /// </summary>
        private static void OnGetPrmsGroupStatusImages(DevSwitchPrmStatusInfo dssInfo, Images smallImages, Images largeImages, Images defaultSmallImages, Images defaultLargeImages)
        {
            bool missingInput = dssInfo == null || smallImages == null || largeImages == null;
            if (!missingInput)
            {
                // The caller has already checked that imageNames is not null, and the list
                // capacity is the number of names.
                List<System.Drawing.Image> foundSmallImages = new List<System.Drawing.Image>(dssInfo.imageNames.Length);
                List<System.Drawing.Image> foundLargeImages = new List<System.Drawing.Image>(dssInfo.imageNames.Length);
                string[] imageNames = dssInfo.imageNames;
                int i = 0;
                while (i < imageNames.Length)
                {
                    string key = imageNames[i];
                    System.Drawing.Image smallImage;
                    smallImages.TryGetValue(key, out smallImage);
                    System.Drawing.Image largeImage;
                    largeImages.TryGetValue(key, out largeImage);
                    bool bothFound = smallImage != null && largeImage != null;
                    if (bothFound)
                    {
                        foundSmallImages.Add(smallImage);
                        foundLargeImages.Add(largeImage);
                        ((AGInterfaces.UI.DevSwitchPrmStatusInfo)dssInfo).smallImages = foundSmallImages.ToArray();
                        ((AGInterfaces.UI.DevSwitchPrmStatusInfo)dssInfo).largeImages = foundLargeImages.ToArray();
                    }
                    else
                    {
                        DeviceDataHandler.OnGetPrmsGroupStatusImages(dssInfo, defaultSmallImages, defaultLargeImages);
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Keeps only the names found in both sizes, in their original order, so the small and
        /// large arrays stay index-aligned. With names [a, b, c] where b is missing from the large
        /// set, both arrays become [a, c]. An empty name list never enters the loop and leaves
        /// existing arrays as they are.
        /// </summary>
        private static void OnGetPrmsGroupStatusImages(DevSwitchPrmStatusInfo dssInfo, Images smallImages, Images largeImages)
        {
            bool missingInput = dssInfo == null || smallImages == null || largeImages == null;
            if (!missingInput)
            {
                List<System.Drawing.Image> foundSmallImages = new List<System.Drawing.Image>(dssInfo.imageNames.Length);
                List<System.Drawing.Image> foundLargeImages = new List<System.Drawing.Image>(dssInfo.imageNames.Length);
                string[] imageNames = dssInfo.imageNames;
                int i = 0;
                while (i < imageNames.Length)
                {
                    string key = imageNames[i];
                    System.Drawing.Image smallImage;
                    smallImages.TryGetValue(key, out smallImage);
                    System.Drawing.Image largeImage;
                    largeImages.TryGetValue(key, out largeImage);
                    bool bothFound = smallImage != null && largeImage != null;
                    if (bothFound)
                    {
                        foundSmallImages.Add(smallImage);
                        foundLargeImages.Add(largeImage);
                    }
                    ((AGInterfaces.UI.DevSwitchPrmStatusInfo)dssInfo).smallImages = foundSmallImages.ToArray();
                    ((AGInterfaces.UI.DevSwitchPrmStatusInfo)dssInfo).largeImages = foundLargeImages.ToArray();
                    i++;
                }
            }
        }

        /// <summary>
        /// After the base result is built, the device's main image is tinted with its configured
        /// hue and stored in arrays.image. The collection is chosen by mainImageSize. When the
        /// device has no image properties, the collection's default image is stored untinted.
        /// </summary>
        public override InitComputeInfo GetInitComputeInfo(IAutoGRAPHShell shellProvider, Guid guid, DataArrays arrays, ColoringSettings cursorColoring, ImagingSettings cursorImaging, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> gfGuidsAsAreas, CancellationToken cancel, string areaSubFolder, bool areaMode, IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress, AreaProgressInfo areaProgressInfo, bool fullPhoto, ReportDynamicData.NeedParamsForReport needParamsReport)
        {
            InitComputeInfo initComputeInfo = base.GetInitComputeInfo(shellProvider, guid, arrays, cursorColoring, cursorImaging, mainImageSize, statusImagesSize, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, gfGuidsAsAreas, cancel, areaSubFolder, areaMode, areaCalculation, areaProgress, areaProgressInfo, fullPhoto, needParamsReport);
            bool hasArrays = arrays != null;
            if (hasArrays)
            {
                ImageCollection[] moduleImages = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Device);
                bool hasModuleImages = moduleImages != null;
                if (hasModuleImages)
                {
                    // The index is the size's offset from Small, so Small selects collection 0,
                    // matching the order used in ApplyStatusImages.
                    ImageCollection imageCollection = moduleImages[(int)(mainImageSize - ImagesSize.Small)];
                    MainImageProps imageProps = shellProvider.GetImageProps(ElementType.Device, guid);
                    bool hasImageCollection = imageCollection != null;
                    if (hasImageCollection)
                    {
                        bool hasImageProps = imageProps != null;
                        if (hasImageProps)
                        {
                            // When the named image yields null, the entry stored under
                            // string.Empty is used instead.
                            System.Drawing.Image image = imageCollection.Images[((ElementImageProps)imageProps).image];
                            bool noImage = image == null;
                            if (noImage)
                            {
                                image = imageCollection.Images[string.Empty];
                            }
                            System.Drawing.Image lockedImage = image;
                            // The shared collection image is locked while it is drawn. A GDI+
                            // image cannot be used from two threads at once, and GetImageForStages
                            // locks the same images the same way.
                            lock (lockedImage)
                            {
                                Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format64bppArgb);
                                Graphics graphics = Graphics.FromImage(bitmap);
                                ImageAttributes imageAttr = new ImageAttributes();
                                // The color matrix built from the hue's ARGB value recolors the
                                // image as it is drawn. The result is a new 64-bit ARGB bitmap of
                                // the same size, so the shared image itself is never altered.
                                imageAttr.SetColorMatrix(ColorExtenders.getColorMatrix(Color.FromArgb(imageProps.hue)));
                                graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttr);
                                arrays.image = bitmap;
                            }
                        }
                        else
                        {
                            // Without image properties, the shared collection image itself is
                            // stored, not a copy.
                            arrays.image = imageCollection.Images[string.Empty];
                        }
                    }
                }
            }
            return initComputeInfo;
        }

        /// <summary>
        /// Draws a status's small images side by side into one bitmap and caches it per status.
        /// Later calls with the same status return the cached bitmap. A status with no small images
        /// gives null.
        /// </summary>
        public override object GetImageForStages(DevSwitchPrmStatusInfo statusInfoCore)
        {
            AGInterfaces.UI.DevSwitchPrmStatusInfo devSwitchPrmStatusInfo = (AGInterfaces.UI.DevSwitchPrmStatusInfo)statusInfoCore;
            System.Drawing.Image[] stageImages = devSwitchPrmStatusInfo.smallImages;
            bool hasStageImages = stageImages != null;
            if (hasStageImages)
            {
                bool notEmpty = stageImages.Length != 0;
                if (notEmpty)
                {
                    System.Drawing.Image stageImage;
                    // The cache must already exist (see InitNewCacheImages); a hit returns the
                    // same Bitmap instance every time.
                    bool cached = this.stageImagesCache.TryGetValue(devSwitchPrmStatusInfo, out stageImage);
                    bool isCached = cached;
                    if (isCached)
                    {
                        return stageImage;
                    }
                    int maxHeight = 0;
                    int totalWidth = 0;
                    for (int j = 0; j < stageImages.Length; j++)
                    {
                        System.Drawing.Image measuredImage = stageImages[j];
                        lock (measuredImage)
                        {
                            bool addGap = totalWidth < measuredImage.Width;
                            if (addGap)
                            {
                                totalWidth += 2;
                            }
                            totalWidth += measuredImage.Width;
                            bool isTaller = maxHeight < measuredImage.Height;
                            if (isTaller)
                            {
                                maxHeight = measuredImage.Height;
                            }
                        }
                    }
                    // The bitmap is as wide as the measured total and as tall as the tallest
                    // image, so shorter images leave blank space below them.
                    stageImage = new Bitmap(totalWidth, maxHeight, PixelFormat.Format64bppArgb);
                    bool hasImagesToDraw = stageImages.Length != 0;
                    if (hasImagesToDraw)
                    {
                        Graphics graphics = Graphics.FromImage(stageImage);
                        Rectangle rectangle = new Rectangle(0, 0, totalWidth, maxHeight);
                        for (int j = 0; j < stageImages.Length; j++)
                        {
                            System.Drawing.Image drawnImage = stageImages[j];
                            lock (drawnImage)
                            {
                                // Each image is drawn unscaled at the current x, then x moves on
                                // by its width plus a 2-pixel gap. DrawImageUnscaledAndClipped
                                // cuts off anything beyond the rectangle.
                                rectangle.Width = drawnImage.Width;
                                graphics.DrawImageUnscaledAndClipped(drawnImage, rectangle);
                                rectangle.X += drawnImage.Width + 2;
                            }
                        }
                    }
                    this.stageImagesCache.Add(devSwitchPrmStatusInfo, stageImage);
                    return stageImage;
                }
            }
            return null;
        }

        /// <summary>
        /// After the base computes trips, the images of their track statuses are resolved. When
        /// arrays is null, a null trip list is passed and nothing happens.
        /// </summary>
        public override void SetTripValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable aga2GlobalObj, CrdIndependentFields instance, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread, Dictionary<Guid, ImplementTrack[]> slavesImplementTracks)
        {
            base.SetTripValues(shellProvider, arrays, harrays, onlineInfo, aga2GlobalObj, instance, cancel, reportProgress, disableMultithread, slavesImplementTracks);
            DeviceDataHandler.StatusImageSet parent = new DeviceDataHandler.StatusImageSet(shellProvider);
            this.OnGetPrmsGroupStatusImages(arrays == null ? null : arrays.tripsInfo, parent);
        }

        /// <summary>
        /// For each trip, the track statuses of every entry in multiTripInfo are resolved first,
        /// then those of rangeInfo. Null trips and null TripInfo values are passed as null tables
        /// and skipped.
        /// </summary>
        private void OnGetPrmsGroupStatusImages(SharedTripInfo[] tripsInfo, DeviceDataHandler.StatusImageSet parent)
        {
            bool hasTrips = tripsInfo != null;
            if (hasTrips)
            {
                int i = 0;
                while (i < tripsInfo.Length)
                {
                    SharedTripInfo sharedTripInfo = tripsInfo[i];
                    bool hasMultiTripInfo = sharedTripInfo != null && sharedTripInfo.multiTripInfo != null;
                    if (hasMultiTripInfo)
                    {
                        IEnumerator<KeyValuePair<Guid, TripInfo>> multiTripEnumerator = sharedTripInfo.multiTripInfo.GetEnumerator();
                        try
                        {
                            while (multiTripEnumerator.MoveNext())
                            {
                                KeyValuePair<Guid, TripInfo> tripEntry = multiTripEnumerator.Current;
                                this.OnGetPrmsGroupStatusImages(((tripEntry.Value == null) ? null : tripEntry.Value.trackStatuses), parent);
                            }
                        }
                        finally
                        {
                            if (multiTripEnumerator != null)
                            {
                                multiTripEnumerator.Dispose();
                            }
                        }
                    }
                    SortedDictionary<string, TrackStatusesInfo> trackStatuses;
                    if (sharedTripInfo == null)
                    {
                        trackStatuses = null;
                    }
                    else
                    {
                        TripInfo rangeInfo = sharedTripInfo.rangeInfo;
                        if (rangeInfo == null)
                        {
                            trackStatuses = null;
                        }
                        else
                        {
                            trackStatuses = rangeInfo.trackStatuses;
                        }
                    }
                    this.OnGetPrmsGroupStatusImages(trackStatuses, parent);
                    i++;
                }
            }
        }

        /// <summary>
        /// Only the medium sizes are used here. The table's statusListType chooses the element
        /// medium set for on-state statuses. The module's medium set serves off-state statuses and
        /// every case with no specific set.
        /// </summary>
        private void OnGetPrmsGroupStatusImages(SortedDictionary<string, TrackStatusesInfo> trackStatusesTable, DeviceDataHandler.StatusImageSet parent)
        {
            bool hasTable = trackStatusesTable != null;
            if (hasTable)
            {
                foreach (KeyValuePair<string, TrackStatusesInfo> statusesEntry in trackStatusesTable)
                {
                    TrackStatusesInfo statusesInfo = statusesEntry.Value;
                    // A null table entry gives no type. It reaches the final call with a null
                    // array, which returns at once.
                    StatusesDefinedType? statusesDefinedType = (statusesInfo != null) ? new StatusesDefinedType?(statusesInfo.statusListType) : null;
                    TrackStatuses[] trackStatuses = (statusesInfo != null) ? statusesInfo.trackStatuses : null;
                    bool hasStatusType = statusesDefinedType.HasValue;
                    if (hasStatusType)
                    {
                        switch (statusesDefinedType.GetValueOrDefault())
                        {
                            case StatusesDefinedType.SpeedAvg:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(trackStatuses, parent.DeviceMediumImages, mediumStatusImages.Images);
                                // continue skips the module-only call below, so each entry is
                                // resolved exactly once.
                                continue;
                            case StatusesDefinedType.SpeedMin:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(trackStatuses, parent.GroupMediumImages, mediumStatusImages.Images);
                                continue;
                            case StatusesDefinedType.KonsLts:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(trackStatuses, parent.TrackMediumImages, mediumStatusImages.Images);
                                continue;
                            case StatusesDefinedType.KonsLmin:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(trackStatuses, parent.TripMediumImages, mediumStatusImages.Images);
                                continue;
                            case StatusesDefinedType.TempEngine:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(trackStatuses, parent.StageMediumImages, mediumStatusImages.Images);
                                continue;
                        }
                    }
                    DeviceDataHandler.OnGetPrmsGroupStatusImages(trackStatuses, mediumStatusImages.Images, mediumStatusImages.Images);
                }
            }
        }

        /// <summary>
        /// Statuses that already have images are skipped, so repeated passes never re-resolve them.
        /// For each name, the on-state collection is used when onState is set and the off-state
        /// collection otherwise. Names not found are dropped. With onState true, names [x, y] and
        /// only x in the selected set, the images become [x].
        /// </summary>
        private static void OnGetPrmsGroupStatusImages(TrackStatuses[] trackStatusesArray, Images statusCollectionWhenSelected, Images statusCollectionWhenUnselected)
        {
            bool missingInput = trackStatusesArray == null || statusCollectionWhenSelected == null || statusCollectionWhenUnselected == null;
            if (!missingInput)
            {
                foreach (TrackStatuses trackStatuses in trackStatusesArray)
                {
                    bool imagesNotSet = trackStatuses.imageNames != null && ((AGInterfaces.UI.TrackStatuses)trackStatuses).images == null;
                    if (imagesNotSet)
                    {
                        string[] imageNames = trackStatuses.imageNames;
                        List<System.Drawing.Image> foundImages = new List<System.Drawing.Image>(trackStatuses.imageNames.Length);
                        int j = 0;
                        while (j < imageNames.Length)
                        {
                            string statusImageName = imageNames[j];
                            bool onState = trackStatuses.onState;
                            Images statusCollection;
                            if (onState)
                            {
                                statusCollection = statusCollectionWhenSelected;
                            }
                            else
                            {
                                statusCollection = statusCollectionWhenUnselected;
                            }
                            System.Drawing.Image image;
                            statusCollection.TryGetValue(statusImageName, out image);
                            bool found = image != null;
                            if (found)
                            {
                                foundImages.Add(image);
                            }
                            j++;
                        }
                        ((AGInterfaces.UI.TrackStatuses)trackStatuses).images = foundImages.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// After the base computes final values, the device's final statuses are resolved with the
        /// same type-based routing as tabular on-statuses.
        /// </summary>
        public override void SetFinalValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable aga2GlobalObj, CrdIndependentFields instance, bool setTrackColorByOnlineTrack, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread)
        {
            base.SetFinalValues(shellProvider, arrays, harrays, onlineInfo, aga2GlobalObj, instance, setTrackColorByOnlineTrack, cancel, reportProgress, disableMultithread);
            SortedDictionary<string, DevSwitchPrmStatusInfo>.ValueCollection finalStatusValues;
            bool hasFinalStatuses = ((onlineInfo == null) ? null : onlineInfo.finalStatuses) != null;
            if (hasFinalStatuses)
            {
                finalStatusValues = onlineInfo.finalStatuses.Values;
            }
            else
            {
                finalStatusValues = null;
            }
            bool hasStatusValues = finalStatusValues != null;
            if (hasStatusValues)
            {
                DeviceDataHandler.StatusImageSet parent = new DeviceDataHandler.StatusImageSet(shellProvider);
                // ToArray takes a snapshot of the values in the sorted key order.
                this.OnGetPrmsGroupStatusImages(onlineInfo.finalStatuses.Values.ToArray(), parent);
            }
        }

        /// <summary>
        /// Publishes a finished or partly finished registry. Its handler dictionary becomes the
        /// current one, and the shell's device data handler is told that global sources changed.
        /// The progress handler calls this when an entry is active; the completion handler calls it
        /// when the registry is ready.
        /// </summary>
        private void OnGetSourcesInfo(OnlineDeviceRegistry e)
        {
            handlerOnlineInfoDict = e.OnlineHandlers;
            e.Shell.DeviceDataHandler.InvalidSources(SourceChangeType.GlobalSources, e.Shell.Guid);
        }

        /// <summary>
        /// Collects change flags and starts a run when the worker is idle. When the worker is busy,
        /// it records a pending restart and cancels the current run, and the completion handler
        /// then starts the next run. Element kinds not listed only add no flags, but can still
        /// start a run.
        /// </summary>
        private void OnGetSourcesInfo(IAutoGRAPHShell shellProvider, SettingsType types = SettingsType.None, ElementType element = ElementType.Module)
        {
            switch (element)
            {
                case ElementType.Module:
                    moduleChanges |= types;
                    break;
                case ElementType.Device:
                    deviceChanges |= types;
                    break;
                case ElementType.Group:
                    groupChanges |= types;
                    break;
                case ElementType.Trip:
                    tripChanges |= types;
                    break;
                case ElementType.DeviceSwitch:
                    switchChanges |= types;
                    break;
            }
            bool workerIdle = !onlineWorker.IsBusy;
            if (workerIdle)
            {
                // toFire is set by any of the listed flag and element pairs. For example, a device
                // GroupOrElementSettings change fires. A device ElementNodes change alone does not
                // fire, but it still rebuilds the handler dictionary in the next method.
                bool toFire = moduleChanges.HasFlag(SettingsType.ModComSettings) || moduleChanges.HasFlag(SettingsType.ModComProperties)
                    || deviceChanges.HasFlag(SettingsType.ModComSettings) || deviceChanges.HasFlag(SettingsType.GroupOrElementSettings) || deviceChanges.HasFlag(SettingsType.IndividualSettings) || deviceChanges.HasFlag(SettingsType.GroupProperties) || deviceChanges.HasFlag(SettingsType.IndividualProperties)
                    || groupChanges.HasFlag(SettingsType.GroupOrElementSettings) || groupChanges.HasFlag(SettingsType.IndividualProperties) || groupChanges.HasFlag(SettingsType.GroupOrElementProperties) || groupChanges.HasFlag(SettingsType.DeviceSwitchSettings) || groupChanges.HasFlag(SettingsType.DeviceSwitchProperties)
                    || tripChanges.HasFlag(SettingsType.GroupOrElementSettings) || tripChanges.HasFlag(SettingsType.IndividualProperties) || tripChanges.HasFlag(SettingsType.GroupOrElementProperties) || tripChanges.HasFlag(SettingsType.DeviceSwitchSettings) || tripChanges.HasFlag(SettingsType.DeviceSwitchProperties)
                    || switchChanges.HasFlag(SettingsType.GroupOrElementSettings) || switchChanges.HasFlag(SettingsType.IndividualProperties) || switchChanges.HasFlag(SettingsType.GroupOrElementProperties) || switchChanges.HasFlag(SettingsType.DeviceSwitchSettings) || switchChanges.HasFlag(SettingsType.DeviceSwitchProperties);
                this.OnGetSourcesInfo(shellProvider, toFire);
                moduleChanges = deviceChanges = groupChanges = SettingsType.None;
            }
            else
            {
                restartPending = true;
                onlineWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Starts one refresh run. It clears restartPending, does nothing once closing, rebuilds
        /// the handler dictionary when device nodes or element properties changed, and starts the
        /// worker only when at least one device is known. It then updates the shell's online
        /// indicator.
        /// </summary>
        private void OnGetSourcesInfo(IAutoGRAPHShell shellProvider, bool toFire)
        {
            restartPending = false;
            bool isClosing = closing;
            if (isClosing)
            {
                return;
            }
            bool elementsChanged = deviceChanges.HasFlag(SettingsType.ElementNodes) || deviceChanges.HasFlag(SettingsType.GroupOrElementProperties);
            if (elementsChanged)
            {
                // The rebuild keeps the computed info of devices whose serial number is unchanged.
                // The shell is then told that global sources changed.
                handlerOnlineInfoDict = DeviceDataHandler.createHandlerOnlineInfoDict(shellProvider, handlerOnlineInfoDict);
                shellProvider.DeviceDataHandler.InvalidSources(SourceChangeType.GlobalSources, shellProvider.Guid);
            }
            // handlerOnlineInfoDict must already hold a dictionary, because its Count is read
            // without a null check.
            bool hasDevices = handlerOnlineInfoDict.Count > 0;
            if (hasDevices)
            {
                ModComSettings modComSettings = (ModComSettings)shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default)[0];
                // Both callers get here with the worker idle, so RunWorkerAsync does not throw
                // InvalidOperationException. The accumulator checks IsBusy, and the completion
                // handler runs after the work has finished.
                onlineWorker.RunWorkerAsync(new OnlineDeviceRegistry(shellProvider, handlerOnlineInfoDict, toFire, modComSettings.checkForMutualMotion));
            }
            AGInterfaces.UI.IAutoGRAPHShell uiShell = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;
            // When a run was started, the processing text is shown. Otherwise the indicator shows
            // the no-devices text, is hidden, and its position is reset to 0.
            bool isBusy = onlineWorker.IsBusy;
            if (isBusy)
            {
                uiShell.SetOnlineText(str_Processing, null);
                uiShell.SetOnlineVisible(true);
                return;
            }
            uiShell.SetOnlineText(str_NoDevices, null);
            uiShell.SetOnlineVisible(false);
            uiShell.SetOnlinePosition(0);
        }

        /// <summary>
        /// At least two settings objects are required, although only the first is used, as
        /// CalcPrmsSettings. With fewer than two, an empty array is returned rather than null.
        /// </summary>
        public override DevPrmInfo[] GetTechControlPrms(IAutoGRAPHShell shellProvider, Guid guid)
        {
            IAutoGRAPHSettings[] mySettings = shellProvider.GetMySettings(SettingsType.GroupOrElementSettings, ElementType.Device, guid, InheritType.Default);
            bool noSettings = mySettings == null || mySettings.Length < 2;
            bool settingsMissing = noSettings;
            if (settingsMissing)
            {
                return new DevPrmInfo[0];
            }
            return DeviceDataHandler.getTechControlPrms((CalcPrmsSettings)mySettings[0], GlobalSettings.CommonFields.str_Months, GlobalSettings.CommonFields.str_Hours);
        }

        /// <summary>
        /// Runs on the worker thread. It splits the device list into index ranges and builds a
        /// GetOnlineInfoRequest for each device in a range. It writes each result back into that
        /// device's HandlerOnlineInfo, reports progress, and at the end computes timing summaries
        /// for the completion handler.
        /// </summary>
        private void OnGetSourcesInfo(object sender, DoWorkEventArgs e)
        {
            AGInterfaces.UI.BackgroundWorkerWithToken worker = (AGInterfaces.UI.BackgroundWorkerWithToken)sender;
            OnlineDeviceRegistry onlineContext = (OnlineDeviceRegistry)e.Argument;
            int lastReportedPercent = 0;
            int processedCount = 0;
            int totalCount = onlineContext.OnlineHandlers.Count;
            int lastReportTick = Environment.TickCount;
            // The shared data arrays are fetched once per run, and only when the registry's
            // IsEnabled is set. Otherwise both dictionaries below are null and the requests carry
            // none.
            Tuple<Dictionary<Guid, DataArrays>, Dictionary<Guid, SlaveSourcesInfo>> mchpDataArrays = onlineContext.IsEnabled ? onlineContext.Shell.DeviceDataHandler.GetMCHPDataArrays(ImagesSize.Small, ImagesSize.Small, worker.CancellationToken) : null;
            Dictionary<Guid, DataArrays> dataArraysByGuid = (mchpDataArrays != null) ? mchpDataArrays.Item1 : null;
            Dictionary<Guid, SlaveSourcesInfo> slaveSourcesByGuid = (mchpDataArrays != null) ? mchpDataArrays.Item2 : null;
            ModComSettings modComSettings = (ModComSettings)shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default)[0];
            int elapsed = Environment.TickCount;
            // The range size is the device count divided by the processor count, rounded up, and
            // capped at 25. With 100 devices and 8 processors it is 13; with 400 devices it is 25.
            // The caller starts a run only with at least one device, so the size is never 0, which
            // Partitioner.Create would reject.
            int chunkSize = (int)Math.Min(Math.Ceiling((double)onlineContext.OnlineHandlers.Count / (double)Environment.ProcessorCount), 25.0);
            OrderablePartitioner<Tuple<int, int>> rangePartitioner = Partitioner.Create(0, onlineContext.OnlineHandlers.Count, chunkSize);
            bool multithreadedOnlineInfo = modComSettings.multithreadedOnlineInfo;
            if (multithreadedOnlineInfo)
            {
                // One processor is left free, but at least one thread is always used.
                ParallelOptions options = new ParallelOptions
                {
                    MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 1)
                };
                Parallel.ForEach(rangePartitioner, options, delegate (Tuple<int, int> range, ParallelLoopState loopState)
                {
                    // Each range gets its own object from CreateAga2Obj, disposed when that range
                    // finishes.
                    using (IDisposable aga2Obj = onlineContext.Shell.CreateAga2Obj(true))
                    {
                        int count = range.Item2 - range.Item1;
                        GetOnlineInfoRequest[] requests = new GetOnlineInfoRequest[count];
                        int index = 0;
                        // In the parallel path, each range receives its own DataArrays copies made
                        // by DataArrays.copy, so no two ranges share them. The sequential path
                        // passes the shared dictionary directly. The slave sources are shared in
                        // both paths.
                        Dictionary<Guid, DataArrays> dataArraysCopy = null;
                        if (dataArraysByGuid != null)
                        {
                            dataArraysCopy = new Dictionary<Guid, DataArrays>(dataArraysByGuid.Count);
                            foreach (KeyValuePair<Guid, DataArrays> pair in dataArraysByGuid)
                            {
                                DataArrays copy = new DataArrays();
                                DataArrays.copy(pair.Value, copy);
                                dataArraysCopy.Add(pair.Key, copy);
                            }
                        }
                        // Both loops take the same Skip and Take window of the dictionary. Only
                        // the values' fields are assigned and no keys change, so the enumeration
                        // order stays stable and each result lands on the device it was requested
                        // for.
                        foreach (KeyValuePair<Guid, HandlerOnlineInfo> pair in onlineContext.OnlineHandlers.Skip(range.Item1).Take(count))
                        {
                            requests[index++] = new GetOnlineInfoRequest(pair.Key, aga2Obj, pair.Value.onlineInfoArray, dataArraysCopy, slaveSourcesByGuid);
                        }
                        // IsReady is passed by ref so GetOnlineInfo can set it. The progress code
                        // below reads and clears it.
                        Dictionary<Guid, List<OnlineInfo>> results = onlineContext.Shell.DeviceDataHandler.GetOnlineInfo(requests, onlineContext.IsRunning, ref onlineContext.IsReady, null, default(CancellationToken), false);
                        foreach (KeyValuePair<Guid, HandlerOnlineInfo> pair in onlineContext.OnlineHandlers.Skip(range.Item1).Take(count))
                        {
                            List<OnlineInfo> infos;
                            results.TryGetValue(pair.Key, out infos);
                            // A missing or empty result is stored as null, so consumers see null
                            // rather than an empty array.
                            pair.Value.onlineInfoArray = (infos != null && infos.Any()) ? infos.ToArray() : null;
                        }
                        // The counters, the timestamp and ReportProgress are shared by all ranges,
                        // so their updates run under one lock.
                        lock (worker)
                        {
                            processedCount += count;
                            int percent = 100 * ++processedCount / totalCount;
                            // An active report is sent only when IsReady is set and more than 3000
                            // ms have passed since the last one. IsReady is then cleared and the
                            // time reset. This limits how often the progress handler publishes the
                            // dictionary to the shell.
                            bool report = onlineContext.IsReady && Environment.TickCount - lastReportTick > 3000;
                            if (report)
                            {
                                onlineContext.IsReady = false;
                                lastReportTick = Environment.TickCount;
                            }
                            // Progress is reported when the percentage changes or when an active
                            // report is due.
                            if (lastReportedPercent != percent || report)
                            {
                                lastReportedPercent = percent;
                                worker.ReportProgress(percent, new RegistryEntry(onlineContext, report));
                            }
                        }
                        // Stop prevents new ranges from starting; ranges already running finish
                        // their batch.
                        if (worker.CancellationToken.IsCancellationRequested)
                        {
                            loopState.Stop();
                        }
                    }
                });
            }
            else
            {
                using (IDisposable aga2Obj = onlineContext.Shell.CreateAga2Obj(true))
                {
                    // Sequential path: the same ranges are enumerated in order on the worker
                    // thread, and one object from CreateAga2Obj serves all of them.
                    foreach (Tuple<int, int> range in rangePartitioner.GetDynamicPartitions())
                    {
                        int count = range.Item2 - range.Item1;
                        GetOnlineInfoRequest[] requests = new GetOnlineInfoRequest[count];
                        int index = 0;
                        foreach (KeyValuePair<Guid, HandlerOnlineInfo> pair in onlineContext.OnlineHandlers.Skip(range.Item1).Take(count))
                        {
                            requests[index++] = new GetOnlineInfoRequest(pair.Key, aga2Obj, pair.Value.onlineInfoArray, dataArraysByGuid, slaveSourcesByGuid);
                        }
                        Dictionary<Guid, List<OnlineInfo>> results = onlineContext.Shell.DeviceDataHandler.GetOnlineInfo(requests, onlineContext.IsRunning, ref onlineContext.IsReady, null, default(CancellationToken), false);
                        foreach (KeyValuePair<Guid, HandlerOnlineInfo> pair in onlineContext.OnlineHandlers.Skip(range.Item1).Take(count))
                        {
                            List<OnlineInfo> infos;
                            results.TryGetValue(pair.Key, out infos);
                            pair.Value.onlineInfoArray = (infos != null && infos.Any()) ? infos.ToArray() : null;
                        }
                        processedCount += count;
                        int percent = 100 * ++processedCount / totalCount;
                        bool report = onlineContext.IsReady && Environment.TickCount - lastReportTick > 3000;
                        if (report)
                        {
                            onlineContext.IsReady = false;
                            lastReportTick = Environment.TickCount;
                        }
                        if (lastReportedPercent != percent || report)
                        {
                            lastReportedPercent = percent;
                            worker.ReportProgress(percent, new RegistryEntry(onlineContext, report));
                        }
                        if (worker.CancellationToken.IsCancellationRequested)
                        {
                            break;
                        }
                    }
                }
            }
            elapsed = Environment.TickCount - elapsed;
            GlobalSettings.LogDebug(StringDecoder.DecodeString("", 58925) + modComSettings.multithreadedOnlineInfo.ToString() + StringDecoder.DecodeString("", 61078) + elapsed.ToString() + StringDecoder.DecodeString("", 61946));
            // After cancellation the timing summaries are skipped. e.Cancel is set only when
            // closing. A cancel requested for a restart therefore completes normally, and the
            // completion handler sees restartPending.
            bool isCancellationRequested = worker.CancellationToken.IsCancellationRequested;
            if (isCancellationRequested)
            {
                if (closing)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // Format12 results give the primary summary: their count, mean TrackingTime and
                // mean CrdTrackingTime. For example, two results with 10 s and 20 s have a mean of
                // 15 s. Format16 results give the secondary summary in the same way.
                IEnumerable<OnlineInfo> format12Infos = onlineContext.OnlineHandlers.Where(pair => pair.Value.onlineInfoArray != null).SelectMany(pair => pair.Value.onlineInfoArray.Where(info => info.binFormatType == BinFormatType.Format12));
                if (format12Infos.Count() > 0)
                {
                    onlineContext.PrimaryTimer = new TimerSettings(format12Infos.Count(), TimeSpan.FromSeconds(format12Infos.Average(info => info.finalFields.TrackingTime.TotalSeconds)), TimeSpan.FromSeconds(format12Infos.Average(info => info.finalFields.CrdTrackingTime.TotalSeconds)));
                }
                IEnumerable<OnlineInfo> format16Infos = onlineContext.OnlineHandlers.Where(pair => pair.Value.onlineInfoArray != null).SelectMany(pair => pair.Value.onlineInfoArray.Where(info => info.binFormatType == BinFormatType.Format16));
                if (format16Infos.Count() > 0)
                {
                    onlineContext.SecondaryTimer = new TimerSettings(format16Infos.Count(), TimeSpan.FromSeconds(format16Infos.Average(info => info.finalFields.TrackingTime.TotalSeconds)), TimeSpan.FromSeconds(format16Infos.Average(info => info.finalFields.CrdTrackingTime.TotalSeconds)));
                }
            }
            // The registry is returned as the result so the completion handler can read its shell,
            // readiness and timers.
            e.Result = onlineContext;
        }

        /// <summary>
        /// Moves the shell's progress indicator. When the entry was sent as an active report, it
        /// also publishes the registry's handler dictionary.
        /// </summary>
        private void OnGetSourcesInfo(object sender, ProgressChangedEventArgs e)
        {
            RegistryEntry entry = (RegistryEntry)e.UserState;
            ((AGInterfaces.UI.IAutoGRAPHShell)entry.Registry.Shell).SetOnlinePosition(e.ProgressPercentage);
            bool isActive = entry.IsActive;
            if (isActive)
            {
                this.OnGetSourcesInfo(entry.Registry);
            }
        }

        /// <summary>
        /// Finishes a run. A cancelled run, which only happens while closing, is ignored. A pending
        /// restart starts the next run at once. Otherwise the registry is published if ready, and
        /// the done text is shown with any timing summary.
        /// </summary>
        private void OnGetSourcesInfo(object sender, RunWorkerCompletedEventArgs e)
        {
            bool cancelled = e.Cancelled;
            if (cancelled)
            {
                return;
            }
            OnlineDeviceRegistry onlineContext = (OnlineDeviceRegistry)e.Result;
            IAutoGRAPHShell shell = onlineContext.Shell;
            bool mustRestart = restartPending;
            if (mustRestart)
            {
                // Unlike the accumulator, this also fires when the interrupted run's IsRunning is
                // set, so a restart keeps that run's request to fire.
                bool toFire = onlineContext.IsRunning
                    || moduleChanges.HasFlag(SettingsType.ModComSettings) || moduleChanges.HasFlag(SettingsType.ModComProperties)
                    || deviceChanges.HasFlag(SettingsType.GroupOrElementSettings) || deviceChanges.HasFlag(SettingsType.IndividualSettings) || deviceChanges.HasFlag(SettingsType.GroupProperties) || deviceChanges.HasFlag(SettingsType.IndividualProperties)
                    || groupChanges.HasFlag(SettingsType.GroupOrElementSettings) || groupChanges.HasFlag(SettingsType.IndividualProperties) || groupChanges.HasFlag(SettingsType.GroupOrElementProperties) || groupChanges.HasFlag(SettingsType.DeviceSwitchSettings) || groupChanges.HasFlag(SettingsType.DeviceSwitchProperties)
                    || tripChanges.HasFlag(SettingsType.GroupOrElementSettings) || tripChanges.HasFlag(SettingsType.IndividualProperties) || tripChanges.HasFlag(SettingsType.GroupOrElementProperties) || tripChanges.HasFlag(SettingsType.DeviceSwitchSettings) || tripChanges.HasFlag(SettingsType.DeviceSwitchProperties)
                    || switchChanges.HasFlag(SettingsType.GroupOrElementSettings) || switchChanges.HasFlag(SettingsType.IndividualProperties) || switchChanges.HasFlag(SettingsType.GroupOrElementProperties) || switchChanges.HasFlag(SettingsType.DeviceSwitchSettings) || switchChanges.HasFlag(SettingsType.DeviceSwitchProperties);
                this.OnGetSourcesInfo(shell, toFire);
                return;
            }
            bool isReady = onlineContext.IsReady;
            if (isReady)
            {
                this.OnGetSourcesInfo(onlineContext);
            }
            string timersText = null;
            bool hasPrimaryTimer = onlineContext.PrimaryTimer != null;
            if (hasPrimaryTimer)
            {
                // The decoded format takes six arguments: three labels, each followed by a value.
                // Timeout holds the mean tracking time and Delay the mean coordinate tracking
                // time, as set by the TimerSettings constructor in the DoWork handler.
                timersText += string.Format(StringDecoder.DecodeString("", 62879) + Environment.NewLine + StringDecoder.DecodeString("", 60136) + Environment.NewLine + StringDecoder.DecodeString("", 60438) + Environment.NewLine + StringDecoder.DecodeString("", 62485), new object[]
                {
                    str_TotalSourcesNumber,
                    onlineContext.PrimaryTimer.Retries,
                    str_MeanTrackingTime,
                    this.FormatTimeSpan(onlineContext.PrimaryTimer.Timeout),
                    str_MeanCrdTrackingTime,
                    this.FormatTimeSpan(onlineContext.PrimaryTimer.Delay)
                });
            }
            bool hasSecondaryTimer = onlineContext.SecondaryTimer != null;
            if (hasSecondaryTimer)
            {
                bool hasText = timersText != null;
                if (hasText)
                {
                    // A blank line separates the secondary block from the primary one.
                    timersText = timersText + Environment.NewLine + Environment.NewLine;
                }
                timersText += string.Format(StringDecoder.DecodeString("", 60295) + Environment.NewLine + StringDecoder.DecodeString("", 60136) + Environment.NewLine + StringDecoder.DecodeString("", 60438) + Environment.NewLine + StringDecoder.DecodeString("", 62485), new object[]
                {
                    str_TotalSourcesNumber,
                    onlineContext.SecondaryTimer.Retries,
                    str_MeanTrackingTime,
                    this.FormatTimeSpan(onlineContext.SecondaryTimer.Timeout),
                    str_MeanCrdTrackingTime,
                    this.FormatTimeSpan(onlineContext.SecondaryTimer.Delay)
                });
            }
            AGInterfaces.UI.IAutoGRAPHShell uiShell = (AGInterfaces.UI.IAutoGRAPHShell)shell;
            // The second argument is null when neither format produced results.
            uiShell.SetOnlineText(str_Done, timersText);
            uiShell.SetOnlineVisible(false);
            uiShell.SetOnlinePosition(0);
        }

        /// <summary>
        /// Renders a map frame for export. It uses the external map option whose file name matches
        /// the export settings, or the first option otherwise. The frame is either scaled to fit
        /// the trip, at the track picture size, or centred on a given point, at the status picture
        /// size.
        /// </summary>
        public override Bitmap GetMapFrame(TripInfo tripInfo, TrackStatusesInfo[] trackStatusesInfos, AGInterfaces.Classes.ExportTrackSettings exportTrackSettings, double? cLat = null, double? cLng = null)
        {
            ExternalMapOptions[] mapOptions = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetArrayExternalMapOptions();
            ExternalMapOptions mapOption = mapOptions.FirstOrDefault(options => options.FileName == exportTrackSettings.MapFileName);
            bool noMapOption = mapOption == null;
            if (noMapOption)
            {
                // When no option matches and none exist at all, mapOption stays null and is passed
                // to GetFrameMap as it is.
                bool hasMapOptions = mapOptions != null && mapOptions.Length != 0;
                if (hasMapOptions)
                {
                    mapOption = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetArrayExternalMapOptions()[0];
                }
            }
            SettingsFrameMap settingsFrameMap = new SettingsFrameMap();
            settingsFrameMap.IsShowDirectionTrack = exportTrackSettings.ShowDirectionTrack;
            // The vehicle marker is never drawn and the track always is. Direction arrows and
            // geofences follow the export settings.
            settingsFrameMap.IsDrawCar = false;
            settingsFrameMap.IsDrawTrack = true;
            settingsFrameMap.IsDrawGeoFences = exportTrackSettings.DrawGeoFences;
            settingsFrameMap.externalArrayTrack = (tripInfo != null) ? tripInfo.trackPoints : null;
            settingsFrameMap.externalArrayTrackStatuses = trackStatusesInfos;
            int width;
            int height;
            // Centre mode needs both coordinates; if either is missing, the frame is scaled to fit
            // instead.
            bool noCenter = !cLat.HasValue || !cLng.HasValue;
            if (noCenter)
            {
                BorderFrameMap border;
                if (tripInfo != null)
                {
                    border = new BorderFrameMap(tripInfo.minCoords.latitude, tripInfo.minCoords.longitude, tripInfo.maxCoords.latitude, tripInfo.maxCoords.longitude);
                }
                else
                {
                    // Without a trip, the frame covers latitudes from -80 to 80 and longitudes
                    // from -180 to 180.
                    border = new BorderFrameMap(-80.0, -180.0, 80.0, 180.0);
                }
                settingsFrameMap.autoScalingBorder = border;
                width = exportTrackSettings.TrackPictureWidth;
                height = exportTrackSettings.TrackPictureHeight;
            }
            else
            {
                settingsFrameMap.cLat = cLat.Value;
                settingsFrameMap.cLng = cLng.Value;
                // In centre mode the frame width is given in meters instead of by fitting bounds.
                settingsFrameMap.widthMeter = exportTrackSettings.StatusWidthMeter;
                width = exportTrackSettings.StatusPictureWidth;
                height = exportTrackSettings.StatusPictureHeight;
            }
            return ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetFrameMap(mapOption, width, height, settingsFrameMap);
        }

        /// <summary>
        /// A snapshot of the shell's image sets for five element kinds in three sizes, taken once
        /// per resolution pass. Any kind for which the shell returns no images has all three of its
        /// fields null, and resolution against that kind is then skipped.
        /// </summary>
        private class StatusImageSet
        {
            public Images DeviceSmallImages;
            public Images DeviceMediumImages;
            public Images DeviceLargeImages;
            public Images GroupSmallImages;
            public Images GroupMediumImages;
            public Images GroupLargeImages;
            public Images TripSmallImages;
            public Images TripMediumImages;
            public Images TripLargeImages;
            public Images TrackSmallImages;
            public Images TrackMediumImages;
            public Images TrackLargeImages;
            public Images StageSmallImages;
            public Images StageMediumImages;
            public Images StageLargeImages;

            /// <summary>
            /// Each shell array is read at indices 0, 1 and 2 as small, medium and large. The Track
            /// fields come from DeviceSwitch images and the Stage fields from
            /// DeviceSwitch_OnChangeState images.
            /// </summary>
            public StatusImageSet(IAutoGRAPHShell shellProvider)
            {
                AGInterfaces.UI.IAutoGRAPHShell uiShell = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;
                ImageCollection[] moduleImages = uiShell.GetModuleImages(ElementType.Device);
                DeviceSmallImages = (moduleImages != null) ? moduleImages[0].Images : null;
                DeviceMediumImages = (moduleImages != null) ? moduleImages[1].Images : null;
                DeviceLargeImages = (moduleImages != null) ? moduleImages[2].Images : null;
                moduleImages = uiShell.GetModuleImages(ElementType.Group);
                GroupSmallImages = (moduleImages != null) ? moduleImages[0].Images : null;
                GroupMediumImages = (moduleImages != null) ? moduleImages[1].Images : null;
                GroupLargeImages = (moduleImages != null) ? moduleImages[2].Images : null;
                moduleImages = uiShell.GetModuleImages(ElementType.Trip);
                TripSmallImages = (moduleImages != null) ? moduleImages[0].Images : null;
                TripMediumImages = (moduleImages != null) ? moduleImages[1].Images : null;
                TripLargeImages = (moduleImages != null) ? moduleImages[2].Images : null;
                moduleImages = uiShell.GetModuleImages(ElementType.DeviceSwitch);
                TrackSmallImages = (moduleImages != null) ? moduleImages[0].Images : null;
                TrackMediumImages = (moduleImages != null) ? moduleImages[1].Images : null;
                TrackLargeImages = (moduleImages != null) ? moduleImages[2].Images : null;
                moduleImages = uiShell.GetModuleImages(ElementType.DeviceSwitch_OnChangeState);
                StageSmallImages = (moduleImages != null) ? moduleImages[0].Images : null;
                StageMediumImages = (moduleImages != null) ? moduleImages[1].Images : null;
                StageLargeImages = (moduleImages != null) ? moduleImages[2].Images : null;
            }
        }
    }
}
