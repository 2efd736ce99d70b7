/*
 * Extends the shared device-data handler with user-interface behaviour. At startup it tidies
 * per-scheme files in the users-data folder and brings the module's address settings in line with
 * them. It also supplies the settings sheets for each settings and element type, and attaches
 * status bitmaps to computed parameter, trip and final arrays. Settings changes from FireChanges
 * and InvalidSources are gathered as per-element flags in setSettings, which starts the single
 * background worker or cancels it so that worker_RunWorkerCompleted starts a fresh run. The worker
 * refreshes the online info of every device in ranges and reports progress, and the handlers
 * publish the resulting dictionary into handlerOnlineInfoDict and update the shell's online text
 * and progress.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// The class is not partial, so members used here but not declared, such as
    /// handlerOnlineInfoDict, shellProvider, exprDesc and the str_ texts, come from the base
    /// handler.
    /// </summary>
    public sealed class DeviceDataHandler : AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler, AGInterfaces.UI.IDeviceDataHandler, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule
    {
        /// <summary>
        /// Holds the composed stage strips per status so each one is built once; it stays null
        /// until InitNewCacheImages runs, which GetImageForStages needs.
        /// </summary>
        private Dictionary<DevSwitchPrmStatusInfo, Image> devSwitchPrmStatusInfoDict;
        /// <summary>
        /// Status image collections by size; UpdateStatusImages replaces them by ref, and the
        /// setStatuses and setTrackStatuses helpers read their Images as the fallback set.
        /// </summary>
        public AGInterfaces.Extenders.ImageCollection smallStatusImages;
        public AGInterfaces.Extenders.ImageCollection mediumStatusImages;
        public AGInterfaces.Extenders.ImageCollection largeStatusImages;
        /// <summary>
        /// Passed to updateImageCollections as the folder to load from, and captured as the old
        /// folder when previous settings exist.
        /// </summary>
        public string statusesFolder;
        /// <summary>
        /// Set by Close. While set, setSettings(shell, force) does nothing, and a cancelled worker
        /// run ends as Cancelled so the completion handler returns at once.
        /// </summary>
        private bool backgroundWorkerIqnoreSetOptions;
        /// <summary>
        /// The only online-info worker; at most one run exists at a time, and setSettings either
        /// starts it or cancels it for a restart.
        /// </summary>
        private readonly AGInterfaces.UI.BackgroundWorkerWithToken worker = new AGInterfaces.UI.BackgroundWorkerWithToken();
        /// <summary>
        /// Pending change flags per element type. setSettings ORs new flags in, and clears them all
        /// once a run has been started from the idle branch.
        /// </summary>
        private SettingsType settingsTypeComFlags;
        private SettingsType settingsTypeDevFlags;
        private SettingsType settingsTypeGFFlags;
        private SettingsType settingsTypeGrpFlags;
        private SettingsType settingsImplTypes;
        /// <summary>
        /// Set when a change arrives while the worker is busy; worker_RunWorkerCompleted then
        /// starts a new run instead of reporting completion, and setSettings(shell, force) clears
        /// it.
        /// </summary>
        private bool backgroundWorkerRestart;

        /// <summary>
        /// Runs the base initialisation, then works through four file passes in the users-data
        /// folder in a fixed order: it drops stray exclusion files, records and deletes this
        /// scheme's exclusion files, extracts .axz archives, and records and deletes this scheme's
        /// area markers. Finally it edits the saved address settings to match what was recorded.
        /// </summary>
        public override void Initialize(IAutoGRAPHShell shellProvider)
        {
            base.Initialize(shellProvider);
            var folder = Path.Combine(GlobalSettings.commonDataFolder, "users-data");
            var deletedFile = new List<string>();
            var deletedAreas = new List<string>();
            if (Directory.Exists(folder))
            {
                // Prefix of this scheme's own files: the scheme GUID text followed by
                // "_ExcludeSerialNumbers.", which is 36 + 22 = 58 characters.
                var exDstrsPath = shellProvider.SchemeGuid.ToString() + "_ExcludeSerialNumbers.";
                var files = Directory.GetFiles(folder, "*_ExcludeSerialNumbers.bin");
                var j = 0;
                while (j < files.Length)
                {
                    var file = files[j];
                    var fileName = Path.GetFileName(file);
                    // Treats a file as stray when its name is not longer than the 58-character
                    // prefix, or when its first 36 characters are not a GUID. The length test runs
                    // first, so Remove never sees a name shorter than the GUID text. For example,
                    // "x_ExcludeSerialNumbers.bin" is 26 characters and is deleted.
                    if (fileName.Length <= exDstrsPath.Length || !Guid.TryParse(fileName.Remove(shellProvider.SchemeGuid.ToString().Length), out _))
                    {
                        var areaPath = Path.ChangeExtension(file, "bin");
                        if (File.Exists(areaPath))
                        {
                            // Every delete in this method follows the same pattern. File.Delete is
                            // tried first, UnauthorizedAccessException is retried through
                            // UACOperations.Delete, and any other failure is only logged, so
                            // startup carries on past files it cannot remove.
                            try
                            {
                                File.Delete(areaPath);
                                shellProvider.Logger.LogInfo("Delete area: " + areaPath);
                            }
                            catch (UnauthorizedAccessException)
                            {
                                try
                                {
                                    UACOperations.Delete(new[] { areaPath });
                                    shellProvider.Logger.LogInfo("Delete area: " + areaPath);
                                }
                                catch (Exception ex)
                                {
                                    shellProvider.Logger.LogError("Can't delete " + areaPath + " " + ex.Message);
                                }
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Can't delete " + areaPath + " " + ex.Message);
                            }
                        }

                        try
                        {
                            File.Delete(file);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            try
                            {
                                UACOperations.Delete(new[] { file });
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Can't delete " + file + " " + ex.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Can't delete " + file + " " + ex.Message);
                        }
                    }
                    j++;
                }

                // Matches names such as "<scheme
                // guid>_ExcludeSerialNumbers.A_ExcludeSerialNumbers.bin". These files were skipped
                // by the first pass because their first 36 characters parse as a GUID.
                files = Directory.GetFiles(folder, exDstrsPath + "*_ExcludeSerialNumbers.bin");
                for (var k = 0; k < files.Length; k++)
                {
                    var file = files[k];
                    // Strips the scheme prefix and forces a .bin extension. In the example above
                    // this gives "A_ExcludeSerialNumbers.bin", and the entry recorded in
                    // deletedFile is "index_main_0_A_ExcludeSerialNumbers.bin".
                    var newFile = Path.Combine(Path.GetDirectoryName(file), Path.ChangeExtension(Path.GetFileName(file).Substring(exDstrsPath.Length), "bin"));
                    deletedFile.Add("index_main_0_" + Path.GetFileName(newFile));
                    try
                    {
                        File.Delete(file);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        try
                        {
                            UACOperations.Delete(new[] { file });
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Can't delete " + file + " " + ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        shellProvider.Logger.LogError("Can't delete " + file + " " + ex.Message);
                    }
                }

                // Archives are processed before the last pass on purpose, so that the .bin files
                // they contain already exist when that pass checks for them.
                files = Directory.GetFiles(folder, "*.axz");
                for (var k = 0; k < files.Length; k++)
                {
                    var archive = files[k];
                    try
                    {
                        // Counts entries that failed to extract; the archive is deleted only when
                        // the count stays at zero, so a partly failed archive is kept for the next
                        // start.
                        var hasErrors = 0;
                        var fileCreationTime = File.GetCreationTime(archive);
                        // Entry names are read with code page 866, and only entries whose
                        // extension is .bin (compared case-insensitively) are extracted.
                        using (var zip = Ionic.Zip.ZipFile.Read(archive, new Ionic.Zip.ReadOptions { Encoding = System.Text.Encoding.GetEncoding(866) }))
                        {
                            foreach (var entry in zip.Where(e => string.Compare(Path.GetExtension(e.FileName), ".bin", true) == 0))
                            {
                                var extractFile = Path.Combine(folder, entry.FileName);
                                try
                                {
                                    entry.Extract(folder, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                                    // The extracted file takes the archive's creation time instead
                                    // of the time of extraction.
                                    File.SetCreationTime(extractFile, fileCreationTime);
                                    shellProvider.Logger.LogInfo("Extract file on startup: " + extractFile);
                                }
                                catch (UnauthorizedAccessException ex)
                                {
                                    // Leaves the entry loop and the using block so that the outer
                                    // handler passes the whole archive to UACOperations.Extract,
                                    // instead of counting the failure as one bad entry.
                                    throw ex;
                                }
                                catch (Exception ex)
                                {
                                    shellProvider.Logger.LogError("Can't extract file \"" + extractFile + " " + ex.Message);
                                    hasErrors++;
                                }
                            }
                        }
                        if (hasErrors == 0)
                        {
                            try
                            {
                                File.Delete(archive);
                            }
                            catch (UnauthorizedAccessException)
                            {
                                try
                                {
                                    UACOperations.Delete(new[] { archive });
                                }
                                catch (Exception ex)
                                {
                                    shellProvider.Logger.LogError("Can't delete " + archive + " " + ex.Message);
                                }
                            }
                            catch (Exception ex)
                            {
                                shellProvider.Logger.LogError("Can't delete " + archive + " " + ex.Message);
                            }
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // The elevated extract path does not delete the archive or copy creation
                        // times here.
                        UACOperations.Extract(UACOperationType.ExtractAxz, archive, folder);
                        shellProvider.Logger.LogInfo("Extract file on startup: " + archive);
                    }
                    catch (Exception ex)
                    {
                        shellProvider.Logger.LogError("Can't extract file \"" + archive + " " + ex.Message);
                    }
                }

                // Picks up any remaining file that starts with the scheme prefix, whatever its
                // extension. Files deleted by the second pass are no longer listed, because the
                // folder is read again.
                files = Directory.GetFiles(folder, exDstrsPath + "*");
                for (var k = 0; k < files.Length; k++)
                {
                    var area = files[k];
                    // Derives the area file name, for example "<scheme
                    // guid>_ExcludeSerialNumbers.B.tmp" gives "B.bin". The index name is recorded
                    // only when that .bin file exists in the folder, possibly because it was just
                    // extracted.
                    var dstrs = Path.Combine(Path.GetDirectoryName(area), Path.ChangeExtension(Path.GetFileName(area).Substring(exDstrsPath.Length), "bin"));
                    if (File.Exists(dstrs))
                    {
                        deletedAreas.Add("index_main_0_" + Path.GetFileName(dstrs));
                    }
                    try
                    {
                        File.Delete(area);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        try
                        {
                            UACOperations.Delete(new[] { area });
                        }
                        catch (Exception ex)
                        {
                            shellProvider.Logger.LogError("Can't delete " + area + " " + ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        shellProvider.Logger.LogError("Can't delete " + area + " " + ex.Message);
                    }
                }
            }
            // The saved settings are edited only when one of the passes recorded something;
            // otherwise they are not even loaded.
            if (deletedFile.Any() || deletedAreas.Any())
            {
                var allSettings = shellProvider.GetMySettings(SettingsType.modComSettings, ElementType.Com, Guid.Empty);
                // Nothing is saved when the shell has no modComSettings for the module.
                if (allSettings == null || allSettings.Length < 1)
                    return;
                var settings = allSettings[0] as AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings;
                if (settings != null)
                {
                    var hasChanges = false;
                    // Runs backwards so that RemoveAt does not shift entries that have not been
                    // checked yet. Locations are compared with deletedFile case-insensitively.
                    for (var j = settings.addrSettings.Count - 1; j >= 0; j--)
                        if (deletedFile.Any(f => string.Compare(f, settings.addrSettings[j].Aga2Location, true) == 0))
                        {
                            settings.addrSettings.RemoveAt(j);
                            hasChanges = true;
                        }
                    // Adds an AddrSettings for each deletedAreas name that no existing
                    // Aga2Location matches case-insensitively. The Where runs lazily, so each
                    // candidate is also checked against entries added earlier in this loop, and a
                    // repeated name is added once.
                    foreach (var add in deletedAreas.Where(f => settings.addrSettings.Select(s => s.Aga2Location).All(s => string.Compare(f, s, true) != 0)))
                    {
                        settings.addrSettings.Add(new AutoGRAPHShell.Modules.DeviceDataHandler.AddrSettings(add));
                        hasChanges = true;
                    }
                    // The settings are written back only when an entry was removed or added.
                    if (hasChanges)
                        shellProvider.SetMySettings(allSettings, SettingsType.modComSettings, ElementType.Com, Guid.Empty);
                }
            }
        }

        /// <summary>
        /// Explicit implementation that ignores server log entries.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid guid) { }

        /// <summary>
        /// Discards all cached stage strips; the next GetImageForStages call rebuilds them from the
        /// current small images.
        /// </summary>
        public void InitNewCacheImages() => devSwitchPrmStatusInfoDict = new Dictionary<DevSwitchPrmStatusInfo, Image>();

        /// <summary>
        /// Builds new sheet controls for each request and returns null for any settings and element
        /// pair not handled below.
        /// </summary>
        public AGInterfaces.UI.ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, AGInterfaces.UI.ModuleControlsFlags flags,
                            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            // Stores the caller's shell when none is set yet; GetMapFrame later depends on this
            // field.
            if (shellProvider == null)
                shellProvider = baseShellProvider;
            switch (type)
            {
                case SettingsType.modComSettings:
                    switch (element)
                    {
                        case ElementType.Com: //Общие настройки модуля.
                            // The same types sheet class appears three times, told apart by
                            // CurrentElementType and SettingsGroupIndex.
                            return new AGInterfaces.UI.ModuleControl[]
                            {
                                        new DeviceDataHandlerModComOptComputingSheet(),
                                        new DeviceDataHandlerModComOptTypesSheet { CurrentElementType = ElementType.GeoFence },
                                        new DeviceDataHandlerModComABaseSheet(),
                                        new DeviceDataHandlerModComOptTypesSheet { CurrentElementType = ElementType.Dev, SettingsGroupIndex = 3 },
                                        new DeviceDataHandlerModComOptAreaPrmsSheet(),
                                        new DeviceDataHandlerModComOptAreaFormatPrmsSheet(),
                                        new DeviceDataHandlerModComOptTypesSheet() { CurrentElementType = ElementType.ImplTypes, SettingsGroupIndex = 6 },
                                };
                        case ElementType.Dev: //Общие настройки устройства.
                            var devComOptSheets = new DeviceDataHandlerElmDevComSheet[] { new DeviceDataHandlerElmDevComSheet() };
                            return devComOptSheets;
                        case ElementType.GeoFence:
                            var grpTypesEditorSheets = new DeviceDataHandlerElmGFComSheet[] { new DeviceDataHandlerElmGFComSheet() };
                            return grpTypesEditorSheets;
                        case ElementType.Task:
                            var taskComOptsheets = new Tasks.ElmTaskComSheet[] { new Tasks.ElmTaskComSheet { ShellHost = baseShellProvider } };
                            return taskComOptsheets;
                    }
                    break;

                case SettingsType.grpComSettings:
                    switch (element)
                    {
                        case ElementType.Dev: //Общие настройки группы устройств.
                            // Device groups leave the inner switch, so control reaches the shared
                            // device-group sheet list after it.
                            break;
                        case ElementType.GeoFence:
                            // Requires modComSettingsObject to be an IAutoGRAPHSettings array
                            // whose first item is ModComSettings; anything else fails with a cast
                            // or index exception.
                            return new AGInterfaces.UI.ModuleControl[]
                            {
                                        new DeviceDataHandlerGrpComOptGFFixingSheet(),
                                        new DeviceDataHandlerGrpComOptGFPropsSheet() { TypeDescriptions = ((AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings)((IAutoGRAPHSettings[])modComSettingsObject)[0]).types },
                                        new DeviceDataHandlerGrpComOptGFControlSheet(),
                                        new DeviceDataHandlerGrpComOptGFStyleSheet()
                            };
                        case ElementType.ImplTypes:
                            // Uses the same precondition on modComSettingsObject as the geofence
                            // case, reading implementTypes instead of types.
                            return new AGInterfaces.UI.ModuleControl[]
                            {
                                        new DeviceDataHandlerGrpComOptImplTypesSheet(){ TypeDescriptions = ((AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings)((IAutoGRAPHSettings[])modComSettingsObject)[0]).implementTypes },
                                        new DeviceDataHandlerGrpComOptImplControlSheet()
                            };
                        case ElementType.Task:
                            return new AGInterfaces.UI.ModuleControl[]
                            {
                                        new Tasks.GrpComOptTaskBeginning() { Shell = baseShellProvider },
                                        new Tasks.GrpComOptTaskEnding() { Shell = baseShellProvider },
                                        new Tasks.GrpComOptTaskViolations() { AppShell = baseShellProvider }
                            };
                        default:
                            return null;
                    }
                    // A single synchronizer built over this handler is given to both the designer
                    // panel and the parameter properties sheet.
                    var synchronizer = new DeviceDataHandlerSynchronizer(this);
                    var designerPanel = new DesignerPanel { Synchronizer = synchronizer, Shell = baseShellProvider };
                    designerPanel.SetSmallImages(smallStatusImages);
                    // Both sheets here take the current small status images, and the properties
                    // sheet also takes the medium ones. Sheets are therefore created against
                    // whatever collections UpdateStatusImages last produced.
                    var prmsPropsSheet = new DeviceDataHandlerGrpComOptPrmsPropsSheet() { Synchronizer = synchronizer, Shell = baseShellProvider, PageTitles = exprDesc };
                    prmsPropsSheet.SetStatusImages(smallStatusImages, mediumStatusImages);
                    return new AGInterfaces.UI.ModuleControl[]
                    {
                                designerPanel,
                                prmsPropsSheet,
                                new DeviceDataHandlerGrpComOptOnlineSheet(),
                                new RoutesListControl() { Shell = baseShellProvider },
                                new DeviceDataHandlerGrpComOptCorrByPrmsSheet(),
                                new TasksDevice.TaskEditor() { AutoGraphShell = baseShellProvider },
                                new DeviceDataHandlerGrpComOptStagesCaptionSheet()
                    };

                // Individual group settings exist only for devices; other elements fall through to
                // the null result.
                case SettingsType.grpIndSettings:
                    if (element == ElementType.Dev)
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
                    break;

                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns null when the dictionary is missing, when the GUID is unknown, or when that
        /// device has no online info yet.
        /// </summary>
        public OnlineInfo[] GetOnlineInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid) => getHandlerOnlineInfo(handlerOnlineInfoDict, guid)?.onlineInfoArray;

        /// <summary>
        /// Returns null for null or empty input. Otherwise there is one entry per GUID, with a null
        /// value for devices without info. A GUID listed twice makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, IEnumerable<Guid> guids)
        {
            if (guids == null || !guids.Any())
                return null;

            var dict = new Dictionary<Guid, OnlineInfo[]>();
            foreach (var guid in guids)
            {
                var handlerOnlineInfo = getHandlerOnlineInfo(handlerOnlineInfoDict, guid);
                dict.Add(guid, handlerOnlineInfo != null ? handlerOnlineInfo.onlineInfoArray : null);
            }
            return dict;
        }

        /// <summary>
        /// Only direct children whose node type is Element are reported, so nested groups are not
        /// searched. An empty result is returned as null.
        /// </summary>
        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            var parent = ((IAutoGRAPHShell)shellProvider).GetElementNodeInfo(ElementType.Dev, guid);

            if (parent == null || parent.Children == null || parent.Children.Length == 0)
                return null;

            var dict = new Dictionary<Guid, OnlineInfo[]>();
            foreach (var elementNodeInfo in parent.Children.Where(e => e.Type == GroupNodeType.Element))
            {
                var handlerOnlineInfo = getHandlerOnlineInfo(handlerOnlineInfoDict, elementNodeInfo.GUID);
                dict.Add(elementNodeInfo.GUID, handlerOnlineInfo != null ? handlerOnlineInfo.onlineInfoArray : null);
            }
            return dict.Count > 0 ? dict : null;
        }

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

                default:
                    return null;
            }
        }

        /// <summary>
        /// Lookup that tolerates a null dictionary and yields null for a missing key.
        /// </summary>
        private static AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo getHandlerOnlineInfo(Dictionary<Guid, AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo> e, Guid f) => e != null && e.TryGetValue(f, out AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo ret) ? ret : null;

        /// <summary>
        /// Builds a new state dictionary over the device nodes returned by the shell. A device
        /// keeps a copy of its previous state only when its serial number is unchanged. For
        /// example, a device whose serial moves from 100 to 200 starts again from a new
        /// HandlerOnlineInfo.
        /// </summary>
        public static Dictionary<Guid, AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo> createHandlerOnlineInfoDict(IAutoGRAPHShell shellProvider, Dictionary<Guid, AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo> oldHandlerOnlineInfoDict)
        {
            var elements = shellProvider.GetElementNodes(ElementType.Dev, Guid.Empty, true);
            var dict = new Dictionary<Guid, AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo>();
            foreach (var element in elements.Where(e => e.Type == GroupNodeType.Element))
            {
                // A device without a serial number gets 0, which matches an old state only if that
                // state also held 0.
                var serialNo = shellProvider.GetSerialNumber(element.GUID).GetValueOrDefault();
                var oldOnlineInfo = getHandlerOnlineInfo(oldHandlerOnlineInfoDict, element.GUID);
                // Dictionary.Add throws if the shell returns the same element GUID twice.
                dict.Add(element.GUID, oldOnlineInfo != null && serialNo == oldOnlineInfo.serialNo ? new AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo(oldOnlineInfo) : new AutoGRAPHShell.Modules.DeviceDataHandler.HandlerOnlineInfo(element.GUID, serialNo));
            }
            return dict;
        }

        /// <summary>
        /// Adds no flags, but still starts a run or, if one is active, cancels it so that it
        /// restarts.
        /// </summary>
        public override void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);
            setSettings(shellProvider, SettingsType.None, ElementType.Com);
        }

        /// <summary>
        /// Rebuilds the three status collections at the sizes of the device module images, where
        /// index 0 is small, 1 is medium and 2 is large. Nothing happens when the shell has no
        /// device images.
        /// </summary>
        internal void UpdateStatusImages(IAutoGRAPHShell shellProvider, AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings previousSettings)
        {
            var devImages = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Dev);
            if (devImages == null)
                return;

            string oldFolder = null;
            AGInterfaces.Extenders.ImageCollection oldSmallImages = null;
            AGInterfaces.Extenders.ImageCollection oldMediumImages = null;
            AGInterfaces.Extenders.ImageCollection oldLargeImages = null;
            var oldSmallSize = Size.Empty;
            var oldMediumSize = Size.Empty;
            var oldLargeSize = Size.Empty;
            // Without previous settings, the old folder, old collections and old sizes stay null
            // or empty.
            if (previousSettings != null)
            {
                oldFolder = statusesFolder;
                oldSmallImages = smallStatusImages;
                oldMediumImages = mediumStatusImages;
                oldLargeImages = largeStatusImages;
                if (oldSmallImages != null)
                    oldSmallSize = oldSmallImages.ImageSize;
                if (oldMediumImages != null)
                    oldMediumSize = oldMediumImages.ImageSize;
                if (oldLargeImages != null)
                    oldLargeSize = oldLargeImages.ImageSize;
            }
            var smallSize = devImages[0].ImageSize;
            var mediumSize = devImages[1].ImageSize;
            var largeSize = devImages[2].ImageSize;
            ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).updateImageCollections(statusesFolder, oldFolder,
                smallSize, oldSmallSize, ref smallStatusImages, oldSmallImages,
                mediumSize, oldMediumSize, ref mediumStatusImages, oldMediumImages,
                largeSize, oldLargeSize, ref largeStatusImages, oldLargeImages,
                null, false);
        }

        /// <summary>
        /// Refreshes the status images when the module's common settings or the address settings
        /// changed. A recomputation is queued only when base.fireChanges returns true.
        /// </summary>
        public override void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if ((element == ElementType.Com && types.HasFlag(SettingsType.modComSettings)) || types.HasFlag(SettingsType.addrSettings))
            {
                // The previous settings are read before the images are rebuilt, so
                // UpdateStatusImages can compare against the old collections.
                var prevSettings = previousSettings.getMyPrevSettings(SettingsType.modComSettings, ElementType.Com, Guid.Empty, InheritType.Inherited);
                var prevModComSettings = prevSettings != null && prevSettings.Length >= 1 ? prevSettings[0] as AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings : null;
                UpdateStatusImages(shellProvider, prevModComSettings);
            }
            if (base.fireChanges(shellProvider, types, element, previousSettings, senderGuid))
                setSettings(shellProvider, types, element);
        }

        /// <summary>
        /// Order matters here. The ignore flag is set first so that any later setSettings call and
        /// the cancelled run end quietly, and the handlers are detached so the completion cannot
        /// start another run.
        /// </summary>
        public override void Close(IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);
            backgroundWorkerIqnoreSetOptions = true;
            worker.ProgressChanged -= worker_ProgressChanged;
            worker.RunWorkerCompleted -= worker_RunWorkerCompleted;
            worker.CancelAsync();
        }

        /// <summary>
        /// The factories return the UI subclasses, because setImages and GetImageForStages cast
        /// status infos to AGInterfaces.UI.DevSwitchPrmStatusInfo and would fail on objects created
        /// elsewhere.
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
        /// setTrackStatuses casts to AGInterfaces.UI.TrackStatuses in the same way, so track
        /// statuses must come from this factory.
        /// </summary>
        public override TrackStatuses CreateTrackStatuses(bool onState, string description, Color color, string[] imageNames, Alignment2D imageAlignment, StatusPoint[] statuses, TimeSpan totalDuration, double totalDistance)
        {
            return new AGInterfaces.UI.TrackStatuses(onState, description, color, imageNames, imageAlignment, statuses, totalDuration, totalDistance);
        }

        /// <summary>
        /// Element types other than the five below add no flags, but they still start or restart a
        /// run.
        /// </summary>
        private void setSettings(IAutoGRAPHShell shellProvider, SettingsType types = SettingsType.None, ElementType element = ElementType.Com)
        {
            switch (element)
            {
                case ElementType.Com:
                    settingsTypeComFlags |= types;
                    break;

                case ElementType.Dev:
                    settingsTypeDevFlags |= types;
                    break;

                case ElementType.GeoFence:
                    settingsTypeGFFlags |= types;
                    break;

                case ElementType.Group:
                    settingsTypeGrpFlags |= types;
                    break;

                case ElementType.ImplTypes:
                    settingsImplTypes |= types;
                    break;
            }

            // A running worker is cancelled rather than waited for; the restart flag makes the
            // completion handler launch the next run with the flags gathered meanwhile.
            if (worker.IsBusy)
            {
                backgroundWorkerRestart = true;
                worker.CancelAsync();
            }
            else
            {
                // Force becomes true when any listed flag is pending. For example, a
                // grpComSettings change on a geofence forces it, while InvalidSources on its own
                // does not. The flags must still be set during this call, because the callee reads
                // the device onlineTrack and onlineUpdated flags.
                setSettings(shellProvider,
                    settingsTypeComFlags.HasFlag(SettingsType.modComSettings) ||
                    settingsTypeComFlags.HasFlag(SettingsType.addrSettings) ||
                    settingsTypeDevFlags.HasFlag(SettingsType.modComSettings) ||
                    settingsTypeDevFlags.HasFlag(SettingsType.grpComSettings) ||
                    settingsTypeDevFlags.HasFlag(SettingsType.grpIndSettings) ||
                    settingsTypeDevFlags.HasFlag(SettingsType.sensLogicDevSettings) ||
                    settingsTypeDevFlags.HasFlag(SettingsType.sensLogicGrpSetting) ||
                    settingsTypeGFFlags.HasFlag(SettingsType.grpComSettings) ||
                    settingsTypeGFFlags.HasFlag(SettingsType.sensLogicGrpSetting) ||
                    settingsTypeGFFlags.HasFlag(SettingsType.onlineUpdated) ||
                    settingsTypeGFFlags.HasFlag(SettingsType.groupAndGFStyles) ||
                    settingsTypeGFFlags.HasFlag(SettingsType.sensOrOwnADependGF) ||
                    settingsTypeGrpFlags.HasFlag(SettingsType.grpComSettings) ||
                    settingsTypeGrpFlags.HasFlag(SettingsType.sensLogicGrpSetting) ||
                    settingsTypeGrpFlags.HasFlag(SettingsType.onlineUpdated) ||
                    settingsTypeGrpFlags.HasFlag(SettingsType.groupAndGFStyles) ||
                    settingsTypeGrpFlags.HasFlag(SettingsType.sensOrOwnADependGF) ||
                    settingsImplTypes.HasFlag(SettingsType.grpComSettings) ||
                    settingsImplTypes.HasFlag(SettingsType.sensLogicGrpSetting) ||
                    settingsImplTypes.HasFlag(SettingsType.onlineUpdated) ||
                    settingsImplTypes.HasFlag(SettingsType.groupAndGFStyles) ||
                    settingsImplTypes.HasFlag(SettingsType.sensOrOwnADependGF));
                // Clears every pending flag only after the run has been started with them.
                settingsTypeComFlags = settingsTypeDevFlags = settingsTypeGFFlags = settingsTypeGrpFlags = settingsImplTypes = SettingsType.None;
            }
        }

        /// <summary>
        /// Starts one worker run over the current states and updates the shell's online indicator
        /// to match.
        /// </summary>
        private void setSettings(IAutoGRAPHShell shellProvider, bool force)
        {
            backgroundWorkerRestart = false;
            if (backgroundWorkerIqnoreSetOptions)
                return;

            // The state dictionary is rebuilt only for device online-track or online-updated
            // changes, keeping existing states whose serial numbers are unchanged.
            if (settingsTypeDevFlags.HasFlag(SettingsType.onlineTrack) || settingsTypeDevFlags.HasFlag(SettingsType.onlineUpdated))
            {
                handlerOnlineInfoDict = createHandlerOnlineInfoDict(shellProvider, handlerOnlineInfoDict);
                shellProvider.DeviceDataHandler.InvalidSources(SourceChangeType.OnlineInfo, shellProvider.Guid);
            }
            // A run starts only when at least one device state exists. With zero states the range
            // size computed in worker_DoWork would be 0, which Partitioner.Create rejects.
            if (handlerOnlineInfoDict.Count > 0)
            {
                // Assumes the shell always returns at least one modComSettings item.
                var settings = (AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings)shellProvider.GetMySettings(SettingsType.modComSettings, ElementType.Com, Guid.Empty)[0];
                worker.RunWorkerAsync(new DeviceHandlerSnapshot(shellProvider, handlerOnlineInfoDict, force, settings.checkForMutualMotion));
            }
            var uiShell = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;
            // When no run was started, the indicator shows the no-devices text, is hidden, and its
            // position is reset to 0.
            if (worker.IsBusy)
            {
                uiShell.SetOnlineText(str_Processing, null);
                uiShell.SetOnlineVisible(true);
            }
            else
            {
                uiShell.SetOnlineText(str_NoDevices, null);
                uiShell.SetOnlineVisible(false);
                uiShell.SetOnlinePosition(0);
            }
        }

        public override DevPrmInfo[] GetTechControlPrms(IAutoGRAPHShell shellProvider, Guid guid)
        {
            var sttnngs = shellProvider.GetMySettings(SettingsType.grpComSettings, ElementType.Dev, guid);
            // Needs at least two group settings entries and uses the first as CalcPrmsSettings;
            // otherwise it returns an empty array rather than null.
            return sttnngs != null && sttnngs.Length >= 2 ? getTechControlPrms((AutoGRAPHShell.Modules.DeviceDataHandler.CalcPrmsSettings)sttnngs[0], GlobalSettings.CommonFields.str_Months, GlobalSettings.CommonFields.str_Hours) : new DevPrmInfo[0];
        }

        /// <summary>
        /// Snapshot of the module image sets for five element types, taken once per compute call so
        /// that every status in that call maps against the same collections.
        /// </summary>
        private class StatusImageSet
        {
            public AGInterfaces.Extenders.Images DeviceSmallImages;

            public AGInterfaces.Extenders.Images DeviceMediumImages;

            public AGInterfaces.Extenders.Images DeviceLargeImages;

            public AGInterfaces.Extenders.Images GeoFenceSmallImages;

            public AGInterfaces.Extenders.Images GeoFenceMediumImages;

            public AGInterfaces.Extenders.Images GeoFenceLargeImages;

            public AGInterfaces.Extenders.Images SecondarySmallImages;

            public AGInterfaces.Extenders.Images SecondaryMediumImages;

            public AGInterfaces.Extenders.Images SecondaryLargeImages;

            public AGInterfaces.Extenders.Images ImplementSmallImages;

            public AGInterfaces.Extenders.Images ImplementMediumImages;

            public AGInterfaces.Extenders.Images ImplementLargeImages;

            public AGInterfaces.Extenders.Images TaskSmallImages;

            public AGInterfaces.Extenders.Images TaskMediumImages;

            public AGInterfaces.Extenders.Images TaskLargeImages;

            /// <summary>
            /// Each field is null when the shell returns no images for that element type. The group
            /// images are stored as Secondary and the implement-type images as Implement.
            /// </summary>
            public StatusImageSet(IAutoGRAPHShell e)
            {
                var devImages = ((AGInterfaces.UI.IAutoGRAPHShell)e).GetModuleImages(ElementType.Dev);
                DeviceSmallImages = devImages != null ? devImages[0].Images : null;
                DeviceMediumImages = devImages != null ? devImages[1].Images : null;
                DeviceLargeImages = devImages != null ? devImages[2].Images : null;
                devImages = ((AGInterfaces.UI.IAutoGRAPHShell)e).GetModuleImages(ElementType.GeoFence);
                GeoFenceSmallImages = devImages != null ? devImages[0].Images : null;
                GeoFenceMediumImages = devImages != null ? devImages[1].Images : null;
                GeoFenceLargeImages = devImages != null ? devImages[2].Images : null;
                devImages = ((AGInterfaces.UI.IAutoGRAPHShell)e).GetModuleImages(ElementType.Group);
                SecondarySmallImages = devImages != null ? devImages[0].Images : null;
                SecondaryMediumImages = devImages != null ? devImages[1].Images : null;
                SecondaryLargeImages = devImages != null ? devImages[2].Images : null;
                devImages = ((AGInterfaces.UI.IAutoGRAPHShell)e).GetModuleImages(ElementType.ImplTypes);
                ImplementSmallImages = devImages != null ? devImages[0].Images : null;
                ImplementMediumImages = devImages != null ? devImages[1].Images : null;
                ImplementLargeImages = devImages != null ? devImages[2].Images : null;
                devImages = ((AGInterfaces.UI.IAutoGRAPHShell)e).GetModuleImages(ElementType.Task);
                TaskSmallImages = devImages != null ? devImages[0].Images : null;
                TaskMediumImages = devImages != null ? devImages[1].Images : null;
                TaskLargeImages = devImages != null ? devImages[2].Images : null;
            }
        }

        public override void SetCrdsValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, ref CrdIndependentFields instance, CancellationToken cancel, bool disableMultithread)
        {
            base.SetCrdsValues(shellProvider, arrays, harrays, ref instance, cancel, disableMultithread);
        }

        /// <summary>
        /// After the base has computed the values, it resolves status bitmaps for the four
        /// parameter arrays and for every array in valArrays.
        /// </summary>
        public override void SetTabularValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, ReportTimeSpan reportTimeSpan, IDisposable aga2GlobalObj, Dictionary<Guid, Tuple<string, DateTime[], Coordinates[]>> mobileChPCrds, ref CrdIndependentFields instance, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread)
        {
            base.SetTabularValues(shellProvider, arrays, harrays, onlineInfo, reportTimeSpan, aga2GlobalObj, mobileChPCrds, ref instance, cancel, reportProgress, disableMultithread);
            var images = new StatusImageSet(shellProvider);
            setStatuses(arrays.tabularPrmsGroupChartInfoArray, images);
            setStatuses(arrays.tabularPrmsGroupInfoArray, images);
            setStatuses(arrays.tripPrmsGroupInfoArray, images);
            setStatuses(arrays.finalPrmsGroupInfoArray, images);

            if (arrays.valArrays != null)
                foreach (var arr in arrays.valArrays)
                    setStatuses(arr.Value, images);
        }

        /// <summary>
        /// An entry that is itself a DevPrmInfo is handled directly; any other entry is a group
        /// whose devPrmInfoArray is walked. On-statuses map through the element image sets, while
        /// off-statuses use only the module status images. A null array skips the loop, because j
        /// &lt; null is false.
        /// </summary>
        void setStatuses(DevPrmsGroupInfo[] devPrms, StatusImageSet images)
        {
            for (var j = 0; j < devPrms?.Length; j++)
            {
                var groupPrm = devPrms[j];
                // The pattern match has to be tried first, since DevPrmInfo instances also expose
                // devPrmInfoArray through the group type.
                if (groupPrm is DevPrmInfo rngPrm)
                {
                    if (rngPrm.onStatusesInfo != null)
                        setStatuses(rngPrm.onStatusesInfo, images);
                    if (rngPrm.offStatusInfo != null)
                        setStatuses(rngPrm.offStatusInfo);
                }
                else
                {
                    var rngPrms = groupPrm.devPrmInfoArray;
                    for (var k = 0; k < rngPrms.Length; k++)
                    {
                        var prm = rngPrms[k];
                        if (prm.onStatusesInfo != null)
                            setStatuses(prm.onStatusesInfo, images);
                        if (prm.offStatusInfo != null)
                            setStatuses(prm.offStatusInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as the DevPrmsGroupInfo overload, for chart arrays.
        /// </summary>
        void setStatuses(DevPrmsGroupChartInfo[] devPrms, StatusImageSet images)
        {
            for (var j = 0; j < devPrms?.Length; j++)
            {
                var groupPrm = devPrms[j];
                if (groupPrm is DevPrmChartInfo rngPrm)
                {
                    if (rngPrm.onStatusesInfo != null)
                        setStatuses(rngPrm.onStatusesInfo, images);
                    if (rngPrm.offStatusInfo != null)
                        setStatuses(rngPrm.offStatusInfo);
                }
                else
                {
                    var rngPrms = groupPrm.devPrmInfoArray;
                    for (var k = 0; k < rngPrms.Length; k++)
                    {
                        var prm = rngPrms[k];
                        if (prm.onStatusesInfo != null)
                            setStatuses(prm.onStatusesInfo, images);
                        if (prm.offStatusInfo != null)
                            setStatuses(prm.offStatusInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Off-statuses only. It requires smallStatusImages and mediumStatusImages to be loaded,
        /// and statuses without image names are skipped.
        /// </summary>
        void setStatuses(DevSwitchPrmStatusInfo[] statuses)
        {
            if (statuses == null)
                return;
            for (var j = 0; j < statuses.Length; j++)
            {
                var status = statuses[j];
                if (status.imageNames != null)
                    setImages(status, smallStatusImages.Images, mediumStatusImages.Images);
            }
        }

        /// <summary>
        /// Chooses the element image set from statusType: Signal uses device images, Satellites
        /// uses geofence images, Speed uses implement images, DateTime uses group images and
        /// CrdChanged uses task images. The status collections are passed along as the fallback.
        /// </summary>
        void setStatuses(DevSwitchPrmStatusInfo[] statuses, StatusImageSet images)
        {
            if (statuses == null)
                return;
            for (var j = 0; j < statuses.Length; j++)
            {
                var status = statuses[j];
                if (status.imageNames != null)
                    switch (status.statusType)
                    {
                        case StatusesDefinedType.Signal:
                            setImages(status, images.DeviceSmallImages, images.DeviceMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                            break;

                        case StatusesDefinedType.Satellites:
                            setImages(status, images.GeoFenceSmallImages, images.GeoFenceMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                            break;

                        case StatusesDefinedType.Speed:
                            setImages(status, images.ImplementSmallImages, images.ImplementMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                            break;

                        case StatusesDefinedType.DateTime:
                            setImages(status, images.SecondarySmallImages, images.SecondaryMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                            break;

                        case StatusesDefinedType.CrdChanged:
                            setImages(status, images.TaskSmallImages, images.TaskMediumImages, smallStatusImages.Images, mediumStatusImages.Images);
                            break;

                        // Other status types look only in the module status collections.
                        default:
                            setImages(status, smallStatusImages.Images, mediumStatusImages.Images);
                            break;
                    }
            }
        }

        /// <summary>
        /// Collects images found in both the small and medium element sets and writes the arrays
        /// after each match. When a name is missing from either set, the fallback overload rebuilds
        /// both arrays from the status collections for all names. For example, with names [a, b]
        /// where only a is in the device images, the final arrays come from the status collections.
        /// </summary>
        static void setImages(DevSwitchPrmStatusInfo status,
                              AGInterfaces.Extenders.Images smallModuleImages,
                              AGInterfaces.Extenders.Images mediumModuleImages,
                              AGInterfaces.Extenders.Images smallImages,
                              AGInterfaces.Extenders.Images mediumImages)
        {
            // When an element set is missing, the status is left untouched and the fallback
            // collections are not used.
            if (status == null || smallModuleImages == null || mediumModuleImages == null)
                return;

            var devSwitchPrmStatusInfo = (AGInterfaces.UI.DevSwitchPrmStatusInfo)status;
            var smlList = new List<Image>(status.imageNames.Length);
            var bigList = new List<Image>(status.imageNames.Length);
            var names = status.imageNames;
            for (var j = 0; j < names.Length; j++)
            {
                var name = names[j];
                smallModuleImages.TryGetValue(name, out Image smlImage);
                mediumModuleImages.TryGetValue(name, out Image bigImage);
                if (smlImage != null && bigImage != null)
                {
                    smlList.Add(smlImage);
                    bigList.Add(bigImage);
                    devSwitchPrmStatusInfo.smallImages = smlList.ToArray();
                    devSwitchPrmStatusInfo.largeImages = bigList.ToArray();
                }
                else
                    setImages(status, smallImages, mediumImages);
            }
        }

        /// <summary>
        /// Keeps only names present in both collections, so the small and large arrays stay
        /// pair-aligned. For example, names [a, b, c] with b missing from the medium set give [a,
        /// c] in both. An empty name list leaves the arrays unassigned.
        /// </summary>
        static void setImages(DevSwitchPrmStatusInfo status, AGInterfaces.Extenders.Images smallImages, AGInterfaces.Extenders.Images mediumImages)
        {
            if (status == null || smallImages == null || mediumImages == null)
                return;

            var devSwitchPrmStatusInfo = (AGInterfaces.UI.DevSwitchPrmStatusInfo)status;
            var smlList = new List<Image>(status.imageNames.Length);
            var bigList = new List<Image>(status.imageNames.Length);
            var names = status.imageNames;
            for (var j = 0; j < names.Length; j++)
            {
                var name = names[j];
                smallImages.TryGetValue(name, out Image smlImage);
                mediumImages.TryGetValue(name, out Image bigImage);
                if (smlImage != null && bigImage != null)
                {
                    smlList.Add(smlImage);
                    bigList.Add(bigImage);
                }
                devSwitchPrmStatusInfo.smallImages = smlList.ToArray();
                devSwitchPrmStatusInfo.largeImages = bigList.ToArray();
            }
        }

        /// <summary>
        /// After the base computation, sets arrays.image to the device's own image, tinted by the
        /// device's hue when image properties exist and otherwise the untinted default entry.
        /// </summary>
        public override InitComputeInfo GetInitComputeInfo(IAutoGRAPHShell shellProvider, Guid guid, DataArrays arrays,
            ColoringSettings cursorColoring, ImagingSettings cursorImaging, ImagesSize mainImageSize, ImagesSize statusImagesSize,
            TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids,
            IEnumerable<Guid> gfGuidsAsAreas, CancellationToken cancel, string areaSubFolder, bool areaMode, IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress, AreaProgressInfo areaProgressInfo, bool fullPhoto,
            ReportDynamicData.NeedParamsForReport needParamsReport)
        {
            var drawDevData = base.GetInitComputeInfo(shellProvider, guid, arrays, cursorColoring, cursorImaging, mainImageSize, statusImagesSize,
                alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, gfGuidsAsAreas, cancel, areaSubFolder, areaMode, areaCalculation, areaProgress, areaProgressInfo, fullPhoto,
                needParamsReport);

            if (arrays != null)
            {
                var devImages = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Dev);
                if (devImages != null)
                {
                    // Subtracts 1 from mainImageSize to get the position in the device image list,
                    // so its numeric value must point to an existing entry.
                    var images = devImages[(int)mainImageSize - 1];
                    var settings = shellProvider.GetImageProps(ElementType.Dev, guid);
                    if (images != null)
                    {
                        if (settings != null)
                        {
                            // Uses the image named in the device properties; when the lookup
                            // yields null, the set's default entry is used instead.
                            var img = images.Images[((ElementImageProps)settings).image] ?? images.Images[string.Empty];
                            // The source image is locked while it is measured and drawn, so other
                            // code that locks the same instance cannot use it at the same time.
                            var lockObj = img;
                            lock (lockObj)
                            {
                                // Draws through a colour matrix built from the hue into a new
                                // 64-bit ARGB bitmap of the same size.
                                var bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format64bppArgb);
                                var g = Graphics.FromImage(bmp);
                                var ia = new ImageAttributes();
                                ia.SetColorMatrix(AGInterfaces.Extenders.ColorExtenders.getColorMatrix(Color.FromArgb(settings.hue)));
                                g.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, ia);
                                arrays.image = bmp;
                            }
                        }
                        else
                            arrays.image = images.Images[string.Empty];
                    }
                }
            }
            return drawDevData;
        }

        /// <summary>
        /// Returns a single horizontal strip of a status's small images, or null when it has none.
        /// The result is cached per status in devSwitchPrmStatusInfoDict, so later calls reuse the
        /// same bitmap until InitNewCacheImages clears the cache.
        /// </summary>
        public override object GetImageForStages(DevSwitchPrmStatusInfo statusInfoCore)
        {
            var statusInfo = (AGInterfaces.UI.DevSwitchPrmStatusInfo)statusInfoCore;
            if (statusInfo.smallImages == null || statusInfo.smallImages.Length == 0)
                return null;

            if (!devSwitchPrmStatusInfoDict.TryGetValue(statusInfo, out Image stageImage))
            {
                var imageWidth = 0;
                var imageHeight = 0;
                var smlImages = statusInfo.smallImages;
                for (var j = 0; j < smlImages.Length; j++)
                {
                    var smlImage = smlImages[j];
                    var lockObj = smlImage;
                    lock (lockObj)
                    {
                        // Adds a 2-pixel gap before every image except the first, and the height
                        // is the tallest image. For example, widths 16, 16 and 20 with heights 16,
                        // 16 and 18 give a 56 x 18 strip.
                        if (imageWidth > 0)
                            imageWidth += 2;
                        imageWidth += smlImage.Width;
                        if (imageHeight < smlImage.Height)
                            imageHeight = smlImage.Height;
                    }
                }
                stageImage = new Bitmap(imageWidth, imageHeight, PixelFormat.Format64bppArgb);
                using (var g = Graphics.FromImage(stageImage))
                {
                    var rect = new Rectangle(0, 0, imageWidth, imageHeight);
                    var clone = statusInfo.smallImages;
                    for (var j = 0; j < clone.Length; j++)
                    {
                        var sttsImage = clone[j];
                        var lockObj = sttsImage;
                        lock (lockObj)
                        {
                            // Each image is drawn at its own width, unscaled, from the top edge,
                            // and the next one is placed after a 2-pixel gap.
                            rect.Width = sttsImage.Width;
                            g.DrawImageUnscaledAndClipped(sttsImage, rect);
                            rect.X += sttsImage.Width + 2;
                        }
                    }
                }
                devSwitchPrmStatusInfoDict.Add(statusInfo, stageImage);
            }
            return stageImage;
        }

        /// <summary>
        /// After the base computes the trips, it resolves medium track-status images for each
        /// shared trip.
        /// </summary>
        public override void SetTripValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable aga2GlobalObj, CrdIndependentFields instance, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread, Dictionary<Guid, ImplementTrack[]> slavesImplementTracks)
        {
            base.SetTripValues(shellProvider, arrays, harrays, onlineInfo, aga2GlobalObj, instance, cancel, reportProgress, disableMultithread, slavesImplementTracks);
            var images = new StatusImageSet(shellProvider);
            setSharedTrips(arrays?.tripsInfo, images);
        }

        /// <summary>
        /// Handles both the per-trip entries in multiTripInfo and the rangeInfo statuses of each
        /// shared trip; null trips or parts are skipped.
        /// </summary>
        void setSharedTrips(SharedTripInfo[] shTrips, StatusImageSet images)
        {
            for (var j = 0; j < shTrips?.Length; j++)
            {
                var shTrip = shTrips[j];
                if (shTrip?.multiTripInfo != null)
                {
                    foreach (var trip in shTrip.multiTripInfo)
                        setTrackStatuses(trip.Value?.trackStatuses, images);
                }
                setTrackStatuses(shTrip?.rangeInfo?.trackStatuses, images);
            }
        }

        void setTrackStatuses(SortedDictionary<string, TrackStatusesInfo> tripInfoTrackStatuses, StatusImageSet images)
        {
            if (tripInfoTrackStatuses != null)
                foreach (var dictTypeInfo in tripInfoTrackStatuses)
                {
                    // Uses the same statusType mapping as setStatuses, but only medium images. A
                    // null value selects the default branch, and its null statuses then return
                    // early.
                    switch (dictTypeInfo.Value?.statusListType)
                    {
                        case StatusesDefinedType.Signal:
                            setTrackStatuses(dictTypeInfo.Value?.trackStatuses, images.DeviceMediumImages, mediumStatusImages.Images);
                            break;

                        case StatusesDefinedType.Satellites:
                            setTrackStatuses(dictTypeInfo.Value?.trackStatuses, images.GeoFenceMediumImages, mediumStatusImages.Images);
                            break;

                        case StatusesDefinedType.Speed:
                            setTrackStatuses(dictTypeInfo.Value?.trackStatuses, images.ImplementMediumImages, mediumStatusImages.Images);
                            break;

                        case StatusesDefinedType.DateTime:
                            setTrackStatuses(dictTypeInfo.Value?.trackStatuses, images.SecondaryMediumImages, mediumStatusImages.Images);
                            break;

                        case StatusesDefinedType.CrdChanged:
                            setTrackStatuses(dictTypeInfo.Value?.trackStatuses, images.TaskMediumImages, mediumStatusImages.Images);
                            break;

                        default:
                            setTrackStatuses(dictTypeInfo.Value?.trackStatuses, mediumStatusImages.Images, mediumStatusImages.Images);
                            break;
                    }
                }
        }

        /// <summary>
        /// Resolves images for track statuses that have names and no images yet, so statuses that
        /// were already resolved are not rebuilt. An on-state status looks in the element set, and
        /// any other status looks in the module status set. Names found in neither are dropped.
        /// </summary>
        private static void setTrackStatuses(TrackStatuses[] statuses, AGInterfaces.Extenders.Images images, AGInterfaces.Extenders.Images modImages)
        {
            if (statuses == null || images == null || modImages == null)
                return;

            for (var j = 0; j < statuses.Length; j++)
            {
                var status = statuses[j];
                if (status.imageNames == null || ((AGInterfaces.UI.TrackStatuses)status).images != null)
                    continue;

                var imgList = new List<Image>(status.imageNames.Length);
                var names = status.imageNames;
                for (int k = 0; k < names.Length; k++)
                {
                    var name = names[k];
                    (status.onState ? images : modImages).TryGetValue(name, out Image img);
                    if (img != null)
                        imgList.Add(img);
                }
                ((AGInterfaces.UI.TrackStatuses)status).images = imgList.ToArray();
            }
        }

        /// <summary>
        /// After the base sets the final values, it resolves images for the online info's final
        /// statuses when there are any.
        /// </summary>
        public override void SetFinalValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable aga2GlobalObj, CrdIndependentFields instance, bool setTrackColorByOnlineTrack, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread)
        {
            base.SetFinalValues(shellProvider, arrays, harrays, onlineInfo, aga2GlobalObj, instance, setTrackColorByOnlineTrack, cancel, reportProgress, disableMultithread);
            if (onlineInfo?.finalStatuses?.Values != null)
            {
                var images = new StatusImageSet(shellProvider);
                setStatuses(onlineInfo.finalStatuses.Values.ToArray(), images);
            }
        }

        /// <summary>
        /// Formats a duration as days, hours, minutes and seconds, and puts the whole-day count
        /// with str_days in front when it is at least one day. For example, 2 h 5 min 7 s gives "00
        /// 02:05:07", and 1 day 2 h gives "1 ", str_days, " 01 02:00:00".
        /// </summary>
        private string getString(TimeSpan e)
        {
            var davttr = e.ToString(@"dd\ hh\:mm\:ss");
            var days = (int)e.TotalDays;
            if (days > 0)
                davttr = string.Format("{0} {1} ", days, str_days) + davttr;
            return davttr;
        }

        /// <summary>
        /// Makes the snapshot's states the current dictionary and tells the shell's handler that
        /// online info changed. It is called from the progress and completion handlers.
        /// </summary>
        private void applyOnlineInfo(DeviceHandlerSnapshot snapshot)
        {
            handlerOnlineInfoDict = snapshot.HandlerStates;
            snapshot.Shell.DeviceDataHandler.InvalidSources(SourceChangeType.OnlineInfo, snapshot.Shell.Guid);
        }

        /// <summary>
        /// Requests online info for every state in ranges, writes each device's result back into
        /// its HandlerOnlineInfo, and reports progress. When the run is not cancelled, it also
        /// derives the primary and fallback schedules. The snapshot is returned as the result,
        /// including after a cancellation that did not come from Close.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var backgroundWorker = (AGInterfaces.UI.BackgroundWorkerWithToken)sender;
            var args = (DeviceHandlerSnapshot)e.Argument;
            var lastReportedPercent = 0;
            var processedCount = 0;
            var totalCount = args.HandlerStates.Count;
            var lastReportTick = Environment.TickCount;

            // Extra data arrays and slave sources are fetched only when the snapshot asks for
            // verbose output; otherwise requests carry nulls.
            var mchpData = args.IsVerbose ? args.Shell.DeviceDataHandler.GetMCHPDataArrays(ImagesSize.Small, ImagesSize.Small, backgroundWorker.CancellationToken) : null;
            var dataArrays = mchpData != null ? mchpData.Item1 : null;
            var slaveSources = mchpData != null ? mchpData.Item2 : null;

            // This reads the settings through the shellProvider field, not through the snapshot's
            // shell.
            var settings = (AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings)shellProvider.GetMySettings(SettingsType.modComSettings, ElementType.Com, Guid.Empty)[0];
            var time = Environment.TickCount;
            // The range size is the state count divided across processors, rounded up and capped
            // at 25. For example, 100 states on 8 processors give 13, so there are 8 ranges, and
            // 1000 states give 25, so there are 40 ranges.
            var rangeSize = (int)Math.Min(Math.Ceiling((double)args.HandlerStates.Count / Environment.ProcessorCount), 25d);
            var partitioner = Partitioner.Create(0, args.HandlerStates.Count, rangeSize);

            if (settings.multithreadedOnlineInfo)
            {
                // Leaves one processor free, but always allows at least one thread.
                Parallel.ForEach(partitioner, new ParallelOptions { MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 1) }, (range, loopState) =>
                {
                    // Each parallel range gets its own Aga2 object, which is disposed when the
                    // range ends.
                    using (var aga2GlobalObj = args.Shell.CreateAga2Obj(true))
                    {
                        var count = range.Item2 - range.Item1;
                        var requests = new AGInterfaces.ModuleProviders.GetOnlineInfoRequest[count];
                        var k = 0;
                        // Each range works on its own copies of the shared data arrays, so
                        // parallel requests do not share DataArrays instances; the serial branch
                        // passes the originals.
                        Dictionary<Guid, DataArrays> copies = null;
                        if (dataArrays != null)
                        {
                            copies = new Dictionary<Guid, DataArrays>(dataArrays.Count);
                            foreach (var pair in dataArrays)
                            {
                                var copy = new DataArrays();
                                DataArrays.copy(pair.Value, copy);
                                copies.Add(pair.Key, copy);
                            }
                        }
                        // Ranges are taken by position with Skip and Take. This depends on the
                        // dictionary keeping its order, which holds because only the values'
                        // fields change, not the keys.
                        foreach (var pair in args.HandlerStates.Skip(range.Item1).Take(count))
                            requests[k++] = new AGInterfaces.ModuleProviders.GetOnlineInfoRequest(pair.Key, aga2GlobalObj, pair.Value.onlineInfoArray, copies, slaveSources);

                        // No external cancellation token is passed, so a request batch always runs
                        // to the end; cancellation is checked between ranges.
                        var results = args.Shell.DeviceDataHandler.GetOnlineInfo(requests, args.IsEnabled, ref args.IsPaused, null, default(CancellationToken), false);
                        foreach (var pair in args.HandlerStates.Skip(range.Item1).Take(count))
                        {
                            results.TryGetValue(pair.Key, out List<OnlineInfo> list);
                            // A device with no results, or an empty list, ends with a null array
                            // rather than an empty one.
                            pair.Value.onlineInfoArray = list != null && list.Any() ? list.ToArray() : null;
                        }

                        // The counters, timestamps and IsPaused are shared across ranges, so they
                        // are updated under a lock on the worker.
                        var lockObj = backgroundWorker;
                        lock (lockObj)
                        {
                            processedCount += count;
                            // Integer percent; for example 13 of 100 processed gives 13.
                            var percent = 100 * processedCount / totalCount;
                            // A refresh is allowed when IsPaused has been set through the ref
                            // argument and more than 3000 ms have passed since the last one.
                            // Allowing it clears IsPaused.
                            var refresh = args.IsPaused && Environment.TickCount - lastReportTick > 3000;
                            if (refresh)
                            {
                                args.IsPaused = false;
                                lastReportTick = Environment.TickCount;
                            }
                            // Progress is reported only when the percent changes or a refresh is
                            // due, which limits cross-thread UI updates.
                            if (lastReportedPercent != percent || refresh)
                            {
                                lastReportedPercent = percent;
                                backgroundWorker.ReportProgress(percent, new OnlineWorkerProgress(args, refresh));
                            }
                        }
                        // Stop prevents new ranges from starting; ranges already running finish
                        // their batch.
                        if (backgroundWorker.CancellationToken.IsCancellationRequested)
                            loopState.Stop();
                    }
                });
            }
            else
            {
                // The serial branch shares one Aga2 object and the uncopied data arrays across all
                // ranges.
                using (var aga2GlobalObj = args.Shell.CreateAga2Obj(true))
                {
                    foreach (var range in partitioner.GetDynamicPartitions())
                    {
                        var count = range.Item2 - range.Item1;
                        var requests = new AGInterfaces.ModuleProviders.GetOnlineInfoRequest[count];
                        var k = 0;
                        foreach (var pair in args.HandlerStates.Skip(range.Item1).Take(count))
                            requests[k++] = new AGInterfaces.ModuleProviders.GetOnlineInfoRequest(pair.Key, aga2GlobalObj, pair.Value.onlineInfoArray, dataArrays, slaveSources);

                        var results = args.Shell.DeviceDataHandler.GetOnlineInfo(requests, args.IsEnabled, ref args.IsPaused, null, default(CancellationToken), false);
                        foreach (var pair in args.HandlerStates.Skip(range.Item1).Take(count))
                        {
                            results.TryGetValue(pair.Key, out List<OnlineInfo> list);
                            pair.Value.onlineInfoArray = list != null && list.Any() ? list.ToArray() : null;
                        }

                        processedCount += count;
                        var percent = 100 * processedCount / totalCount;
                        var refresh = args.IsPaused && Environment.TickCount - lastReportTick > 3000;
                        if (refresh)
                        {
                            args.IsPaused = false;
                            lastReportTick = Environment.TickCount;
                        }
                        if (lastReportedPercent != percent || refresh)
                        {
                            lastReportedPercent = percent;
                            backgroundWorker.ReportProgress(percent, new OnlineWorkerProgress(args, refresh));
                        }
                        // Cancellation is checked only after a whole range has finished.
                        if (backgroundWorker.CancellationToken.IsCancellationRequested)
                            break;
                    }
                }
            }

            time = Environment.TickCount - time;
            GlobalSettings.LogDebug("GetOnlineInfo multithreaded: " + settings.multithreadedOnlineInfo.ToString() + ", elapsed: " + time.ToString() + " ms");
            if (backgroundWorker.CancellationToken.IsCancellationRequested)
            {
                // Only a cancellation caused by Close marks the run as Cancelled. A restart
                // cancellation still returns the snapshot so the completion handler can launch the
                // next run.
                if (backgroundWorkerIqnoreSetOptions)
                    e.Cancel = true;
            }
            else
            {
                // Primary sources are the infos whose format is PackageData2AutoGRAPH11. The
                // schedule gets their count and their mean TrackingTime and CrdTrackingTime in
                // seconds.
                var primaryInfos = args.HandlerStates.Where(p => p.Value.onlineInfoArray != null)
                                                     .SelectMany(p => p.Value.onlineInfoArray.Where(o => o.binFormatType == BinFormatType.PackageData2AutoGRAPH11));
                if (primaryInfos.Count() > 0)
                    args.PrimarySchedule = new SyncSchedule(primaryInfos.Count(),
                                                            TimeSpan.FromSeconds(primaryInfos.Average(o => o.finalFields.TrackingTime.TotalSeconds)),
                                                            TimeSpan.FromSeconds(primaryInfos.Average(o => o.finalFields.CrdTrackingTime.TotalSeconds)));

                // Fallback sources are the infos whose format is PackageData1, summarised the same
                // way. Either schedule stays unset when no info of that format exists.
                var fallbackInfos = args.HandlerStates.Where(p => p.Value.onlineInfoArray != null)
                                                      .SelectMany(p => p.Value.onlineInfoArray.Where(o => o.binFormatType == BinFormatType.PackageData1));
                if (fallbackInfos.Count() > 0)
                    args.FallbackSchedule = new SyncSchedule(fallbackInfos.Count(),
                                                             TimeSpan.FromSeconds(fallbackInfos.Average(o => o.finalFields.TrackingTime.TotalSeconds)),
                                                             TimeSpan.FromSeconds(fallbackInfos.Average(o => o.finalFields.CrdTrackingTime.TotalSeconds)));
            }
            e.Result = args;
        }

        /// <summary>
        /// Moves the shell's progress bar, and publishes the partial results when the worker
        /// flagged a refresh.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var progress = (OnlineWorkerProgress)e.UserState;
            ((AGInterfaces.UI.IAutoGRAPHShell)progress.Snapshot.Shell).SetOnlinePosition(e.ProgressPercentage);
            if (progress.Refresh)
            {
                applyOnlineInfo(progress.Snapshot);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A run cancelled by Close ends here without touching the shell.
            if (e.Cancelled)
                return;
            var args = (DeviceHandlerSnapshot)e.Result;
            var shellProvider = args.Shell;

            // A change arrived during the run, so a new run is started and the completion text is
            // not shown. The new run is forced when the snapshot's IsEnabled is set or a listed
            // flag is still pending.
            if (backgroundWorkerRestart)
            {
                setSettings(shellProvider,
                    args.IsEnabled ||
                    settingsTypeComFlags.HasFlag(SettingsType.modComSettings) ||
                    settingsTypeComFlags.HasFlag(SettingsType.addrSettings) ||
                    settingsTypeDevFlags.HasFlag(SettingsType.grpComSettings) ||
                    settingsTypeDevFlags.HasFlag(SettingsType.grpIndSettings) ||
                    settingsTypeDevFlags.HasFlag(SettingsType.sensLogicDevSettings) ||
                    settingsTypeDevFlags.HasFlag(SettingsType.sensLogicGrpSetting) ||
                    settingsTypeGFFlags.HasFlag(SettingsType.grpComSettings) ||
                    settingsTypeGFFlags.HasFlag(SettingsType.sensLogicGrpSetting) ||
                    settingsTypeGFFlags.HasFlag(SettingsType.onlineUpdated) ||
                    settingsTypeGFFlags.HasFlag(SettingsType.groupAndGFStyles) ||
                    settingsTypeGFFlags.HasFlag(SettingsType.sensOrOwnADependGF) ||
                    settingsTypeGrpFlags.HasFlag(SettingsType.grpComSettings) ||
                    settingsTypeGrpFlags.HasFlag(SettingsType.sensLogicGrpSetting) ||
                    settingsTypeGrpFlags.HasFlag(SettingsType.onlineUpdated) ||
                    settingsTypeGrpFlags.HasFlag(SettingsType.groupAndGFStyles) ||
                    settingsTypeGrpFlags.HasFlag(SettingsType.sensOrOwnADependGF) ||
                    settingsImplTypes.HasFlag(SettingsType.grpComSettings) ||
                    settingsImplTypes.HasFlag(SettingsType.sensLogicGrpSetting) ||
                    settingsImplTypes.HasFlag(SettingsType.onlineUpdated) ||
                    settingsImplTypes.HasFlag(SettingsType.groupAndGFStyles) ||
                    settingsImplTypes.HasFlag(SettingsType.sensOrOwnADependGF));
                return;
            }

            // Publishes the states here only when the last batch left IsPaused set and no timed
            // refresh used it up.
            if (args.IsPaused)
                applyOnlineInfo(args);

            // The summary stays null when neither schedule exists. Otherwise it holds a primary
            // block and a secondary block separated by a blank line, each listing the schedule's
            // RetryCount, Interval and Timeout under the str_ labels.
            string resolutionString = null;
            if (args.PrimarySchedule != null)
            {
                resolutionString += string.Format("Primary sources:" + Environment.NewLine + "{0}: {1}" + Environment.NewLine + "{2}: {3}" + Environment.NewLine + "{4}: {5}",
                                                  str_TotalSourcesNumber, args.PrimarySchedule.RetryCount,
                                                  str_MeanTrackingTime, getString(args.PrimarySchedule.Interval),
                                                  str_MeanCrdTrackingTime, getString(args.PrimarySchedule.Timeout));
            }
            if (args.FallbackSchedule != null)
            {
                if (resolutionString != null)
                    resolutionString = resolutionString + Environment.NewLine + Environment.NewLine;
                resolutionString += string.Format("Secondary sources:" + Environment.NewLine + "{0}: {1}" + Environment.NewLine + "{2}: {3}" + Environment.NewLine + "{4}: {5}",
                                                  str_TotalSourcesNumber, args.FallbackSchedule.RetryCount,
                                                  str_MeanTrackingTime, getString(args.FallbackSchedule.Interval),
                                                  str_MeanCrdTrackingTime, getString(args.FallbackSchedule.Timeout));
            }
            // At the end the indicator shows the done text with the summary as detail, is hidden,
            // and is reset to 0.
            var uiShell = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;
            uiShell.SetOnlineText(str_Done, resolutionString);
            uiShell.SetOnlineVisible(false);
            uiShell.SetOnlinePosition(0);
        }

        /// <summary>
        /// Renders a map frame through the shell stored in the shellProvider field, so that field
        /// must already be set, for example by Initialize or GetModuleControls.
        /// </summary>
        public override Bitmap GetMapFrame(TripInfo tripInfo, TrackStatusesInfo[] trackStatusesInfos, AGInterfaces.Classes.ExportTrackSettings exportTrackSettings, double? cLat = default, double? cLng = default)
        {
            var extMapOptions = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetArrayExternalMapOptions();
            var extMapOpt = extMapOptions.FirstOrDefault(e => e.FileName == exportTrackSettings.MapFileName);
            // When no external map option has the export's file name, the first option is used.
            if (extMapOpt == null && extMapOptions != null && extMapOptions.Length != 0)
                extMapOpt = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetArrayExternalMapOptions()[0];

            // The car is never drawn and the track always is; direction and geofences follow the
            // export settings.
            var sttnngs = new SettingsFrameMap {
                                                            IsShowDirectionTrack = exportTrackSettings.ShowDirectionTrack,
                                                            IsDrawCar = false,
                                                            IsDrawTrack = true,
                                                            IsDrawGeoFences = exportTrackSettings.DrawGeoFences
                                                        };
            sttnngs.externalArrayTrack = tripInfo != null ? tripInfo.trackPoints : null;
            sttnngs.externalArrayTrackStatuses = trackStatusesInfos;
            int width;
            int height;
            // Both centre coordinates are needed for a centred frame; if either is missing, the
            // frame is auto-scaled.
            if (!cLat.HasValue || !cLng.HasValue)
            {
                // Auto-scaling uses the trip's coordinate bounds, or a box from -80 to 80 latitude
                // and -180 to 180 longitude when there is no trip, at the track picture size.
                if (tripInfo != null)
                    sttnngs.autoScalingBorder = new BorderFrameMap(tripInfo.minCoords.latitude,
                                                                   tripInfo.minCoords.longitude,
                                                                   tripInfo.maxCoords.latitude,
                                                                   tripInfo.maxCoords.longitude);
                else
                    sttnngs.autoScalingBorder = new BorderFrameMap(-80d, -180d, 80d, 180d);
                width = exportTrackSettings.TrackPictureWidth;
                height = exportTrackSettings.TrackPictureHeight;
            }
            else
            {
                // A centred frame covers StatusWidthMeter metres across and uses the status
                // picture size.
                sttnngs.cLat = cLat.Value;
                sttnngs.cLng = cLng.Value;
                sttnngs.widthMeter = exportTrackSettings.StatusWidthMeter;
                width = exportTrackSettings.StatusPictureWidth;
                height = exportTrackSettings.StatusPictureHeight;
            }

            return ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetFrameMap(extMapOpt, width, height, sttnngs);
        }
    }
}
