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
        private Dictionary<DevSwitchPrmStatusInfo, System.Drawing.Image> stageImagesCache;
        public ImageCollection smallStatusImages;
        public ImageCollection mediumStatusImages;
        public ImageCollection largeStatusImages;
        public string statusesFolder;
        private bool closing;
        private readonly AGInterfaces.UI.BackgroundWorkerWithToken onlineWorker;
        private SettingsType moduleChanges;
        private SettingsType deviceChanges;
        private SettingsType groupChanges;
        private SettingsType tripChanges;
        private SettingsType switchChanges;
        private bool restartPending;

        public override void Initialize(IAutoGRAPHShell shellProvider)
        {
            base.Initialize(shellProvider);
            string configPath = Path.Combine(GlobalSettings.commonDataFolder, StringDecoder.DecodeString("", 58434));
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            if (Directory.Exists(configPath))
            {
                string text = shellProvider.SchemeGuid.ToString() + StringDecoder.DecodeString("", 59709);
                string[] files = Directory.GetFiles(configPath, StringDecoder.DecodeString("", 59754));
                for (int i = 0; i < files.Length; i++)
                {
                    string text2 = files[i];
                    string fileName = Path.GetFileName(text2);
                    if (fileName.Length <= text.Length || !Guid.TryParse(fileName.Remove(text.Length - 1), out _))
                    {
                        string text3 = Path.ChangeExtension(text2, StringDecoder.DecodeString("", 60691));
                        bool flag = File.Exists(text3);
                        if (flag)
                        {
                            try
                            {
                                File.Delete(text3);
                                shellProvider.Logger.LogInfo(StringDecoder.DecodeString("", 61950) + text3);
                            }
                            catch (UnauthorizedAccessException)
                            {
                                try
                                {
                                    AutoGRAPHShell.Classes.UACOperations.Delete(text3);
                                    shellProvider.Logger.LogInfo(StringDecoder.DecodeString("", 62591) + text3);
                                }
                                catch (Exception value)
                                {
                                    shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57830) + text3 + StringDecoder.DecodeString("", 61342) + value.Message);
                                }
                            }
                            catch (Exception value2)
                            {
                                shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57595) + text3 + StringDecoder.DecodeString("", 61342) + value2.Message);
                            }
                        }
                        try
                        {
                            File.Delete(text2);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            try
                            {
                                AutoGRAPHShell.Classes.UACOperations.Delete(text2);
                            }
                            catch (Exception value3)
                            {
                                shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57830) + text2 + StringDecoder.DecodeString("", 61342) + value3.Message);
                            }
                        }
                        catch (Exception value4)
                        {
                            shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57595) + text2 + StringDecoder.DecodeString("", 61342) + value4.Message);
                        }
                    }
                }
                files = Directory.GetFiles(configPath, text + StringDecoder.DecodeString("", 59754));
                for (int i = 0; i < files.Length; i++)
                {
                    string text2 = files[i];
                    string text4 = Path.Combine(Path.GetDirectoryName(text2), Path.ChangeExtension(Path.GetFileName(text2).Substring(text.Length), StringDecoder.DecodeString("", 60691)));
                    list.Add(StringDecoder.DecodeString("", 58036) + Path.GetFileName(text4));
                    try
                    {
                        File.Delete(text2);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        try
                        {
                            AutoGRAPHShell.Classes.UACOperations.Delete(text2);
                        }
                        catch (Exception value5)
                        {
                            shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57830) + text2 + StringDecoder.DecodeString("", 61342) + value5.Message);
                        }
                    }
                    catch (Exception value6)
                    {
                        shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57595) + text2 + StringDecoder.DecodeString("", 61342) + value6.Message);
                    }
                }
                files = Directory.GetFiles(configPath, StringDecoder.DecodeString("", 61262));
                for (int i = 0; i < files.Length; i++)
                {
                    string text5 = files[i];
                    try
                    {
                        int num = 0;
                        DateTime creationTime = File.GetCreationTime(text5);
                        ZipFile zipFile = ZipFile.Read(text5, new ReadOptions
                        {
                            Encoding = Encoding.GetEncoding(866)
                        });
                        try
                        {
                            foreach (ZipEntry item in from e in zipFile
                                                      where string.Compare(Path.GetExtension(e.FileName), StringDecoder.DecodeString("", 59938), true) == 0
                                                      select e)
                            {
                                string text6 = Path.Combine(configPath, item.FileName);
                                try
                                {
                                    item.Extract(configPath, ExtractExistingFileAction.OverwriteSilently);
                                    System.IO.File.SetCreationTime(text6, creationTime);
                                    shellProvider.Logger.LogInfo(StringDecoder.DecodeString("", 59013) + text6);
                                }
                                catch (UnauthorizedAccessException ex)
                                {
                                    throw ex;
                                }
                                catch (Exception value7)
                                {
                                    shellProvider.Logger.LogError(StringDecoder.DecodeString("", 62736) + text6 + StringDecoder.DecodeString("", 61342) + value7.Message);
                                    num++;
                                }
                            }
                        }
                        finally
                        {
                            bool flag = zipFile != null;
                            if (flag)
                            {
                                ((IDisposable)zipFile).Dispose();
                            }
                        }
                        bool flag2 = num == 0;
                        if (flag2)
                        {
                            try
                            {
                                File.Delete(text5);
                            }
                            catch (UnauthorizedAccessException)
                            {
                                try
                                {
                                    AutoGRAPHShell.Classes.UACOperations.Delete(text5);
                                }
                                catch (Exception value8)
                                {
                                    shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57830) + text5 + StringDecoder.DecodeString("", 61342) + value8.Message);
                                }
                            }
                            catch (Exception value9)
                            {
                                shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57595) + text5 + StringDecoder.DecodeString("", 61342) + value9.Message);
                            }
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        UACOperations.Extract(UACOperationType.UnzipToFolder, text5, configPath);
                        shellProvider.Logger.LogInfo(StringDecoder.DecodeString("", 59622) + text5);
                    }
                    catch (Exception value10)
                    {
                        shellProvider.Logger.LogError(StringDecoder.DecodeString("", 63637) + text5 + StringDecoder.DecodeString("", 61342) + value10.Message);
                    }
                }
                files = Directory.GetFiles(configPath, text + StringDecoder.DecodeString("", 61318));
                for (int i = 0; i < files.Length; i++)
                {
                    string text7 = files[i];
                    string text8 = Path.Combine(Path.GetDirectoryName(text7), Path.ChangeExtension(Path.GetFileName(text7).Substring(text.Length), StringDecoder.DecodeString("", 60691)));
                    bool flag3 = File.Exists(text8);
                    if (flag3)
                    {
                        list2.Add(StringDecoder.DecodeString("", 58036) + Path.GetFileName(text8));
                    }
                    try
                    {
                        File.Delete(text7);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        try
                        {
                            AutoGRAPHShell.Classes.UACOperations.Delete(text7);
                        }
                        catch (Exception value11)
                        {
                            shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57830) + text7 + StringDecoder.DecodeString("", 61342) + value11.Message);
                        }
                    }
                    catch (Exception value12)
                    {
                        shellProvider.Logger.LogError(StringDecoder.DecodeString("", 57595) + text7 + StringDecoder.DecodeString("", 61342) + value12.Message);
                    }
                }
            }
            bool flag4 = list.Any() || list2.Any();
            bool flag5 = !flag4;
            if (!flag5)
            {
                IAutoGRAPHSettings[] mySettings = shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default);
                bool flag6 = mySettings == null || mySettings.Length < 1;
                if (!flag6)
                {
                    ModComSettings modComSettings = mySettings[0] as ModComSettings;
                    bool flag10 = modComSettings == null;
                    if (!flag10)
                    {
                        bool flag7 = false;
                        for (int i = modComSettings.addrSettings.Count - 1; i >= 0; i--)
                        {
                            bool flag8 = list.Any(location => string.Compare(location, modComSettings.addrSettings[i].Aga2Location, true) == 0);
                            if (flag8)
                            {
                                modComSettings.addrSettings.RemoveAt(i);
                                flag7 = true;
                            }
                        }
                        foreach (string text9 in from key in list2
                                                 where modComSettings.addrSettings.Select(a => a.Aga2Location).All(delegate (string e)
                                                 {
                                                     return string.Compare(key, e, true) != 0;
                                                 })
                                                 select key)
                        {
                            modComSettings.addrSettings.Add(new AddrSettings(text9));
                            flag7 = true;
                        }
                        bool flag9 = flag7;
                        if (flag9)
                        {
                            shellProvider.SetMySettings(mySettings, SettingsType.ModComSettings, ElementType.Module, Guid.Empty);
                        }
                    }
                }
            }
        }

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell prefs, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        public void InitNewCacheImages()
        {
            stageImagesCache = new Dictionary<DevSwitchPrmStatusInfo, System.Drawing.Image>();
        }

        public AGInterfaces.UI.ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, AGInterfaces.UI.ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            IAutoGRAPHShell autoGRAPHShell = shellProvider;
            bool flag = autoGRAPHShell == null;
            if (flag)
            {
                shellProvider = baseShellProvider;
            }
            if (type == SettingsType.Common) // the windows ask for the class's sheets by the kind its settings are made by (GetSettingsObject)
                type = element == ElementType.Module ? SettingsType.ModComSettings : SettingsType.GroupOrElementSettings;
            switch (type)
            {
                case SettingsType.ModComSettings:
                    {
                        switch (element)
                        {
                            case ElementType.Module:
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
                                    DeviceDataHandlerSynchronizer synchronizer = new DeviceDataHandlerSynchronizer(this);
                                    DesignerPanel designerPanel = new DesignerPanel
                                    {
                                        Synchronizer = synchronizer,
                                        Shell = baseShellProvider
                                    };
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
                        return null;
                    }
                case SettingsType.IndividualSettings:
                    {
                        bool flag2 = element == ElementType.Device;
                        if (flag2)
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
                    }
            }
            return null;
        }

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
            bool flag = guids == null || (guids != null && !guids.Any<Guid>());
            Dictionary<Guid, OnlineInfo[]> result;
            if (flag)
            {
                result = null;
            }
            else
            {
                Dictionary<Guid, OnlineInfo[]> dictionary = new Dictionary<Guid, OnlineInfo[]>();
                foreach (Guid guid in guids)
                {
                    HandlerOnlineInfo handlerOnlineInfo = TryGetHandlerOnlineInfoByGuid(handlerOnlineInfoDict, guid);
                    dictionary.Add(guid, (handlerOnlineInfo != null) ? handlerOnlineInfo.onlineInfoArray : null);
                }
                result = dictionary;
            }
            return result;
        }

        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            GroupOrElementInfo elementNodeInfo = ((IAutoGRAPHShell)shellProvider).GetElementNodeInfo(ElementType.Device, guid);
            bool flag = elementNodeInfo == null;
            bool flag2 = flag;
            bool flag3 = flag2 || elementNodeInfo.Children == null || (elementNodeInfo.Children != null && elementNodeInfo.Children.Length == 0);
            bool flag4 = flag3;
            Dictionary<Guid, OnlineInfo[]> result;
            if (flag4)
            {
                result = null;
            }
            else
            {
                Dictionary<Guid, OnlineInfo[]> dictionary = new Dictionary<Guid, OnlineInfo[]>();
                IEnumerator<GroupOrElementInfo> enumerator = (from e in elementNodeInfo.Children
                                                              where e.Type == GroupNodeType.Device
                                                              select e).GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        GroupOrElementInfo child = enumerator.Current;
                        HandlerOnlineInfo handlerOnlineInfo = TryGetHandlerOnlineInfoByGuid(handlerOnlineInfoDict, child.GUID);
                        dictionary.Add(child.GUID, (handlerOnlineInfo != null) ? handlerOnlineInfo.onlineInfoArray : null);
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        enumerator.Dispose();
                    }
                }
                bool flag5 = dictionary.Count > 0;
                result = (flag5 ? dictionary : null);
            }
            return result;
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
            }
            return null;
        }

        private static HandlerOnlineInfo TryGetHandlerOnlineInfoByGuid(Dictionary<Guid, HandlerOnlineInfo> handlerOnlineInfoDict, Guid guid)
        {
            bool flag = handlerOnlineInfoDict == null;
            HandlerOnlineInfo result;
            if (flag)
            {
                result = null;
            }
            else
            {
                HandlerOnlineInfo value;
                bool flag2 = handlerOnlineInfoDict.TryGetValue(guid, out value);
                bool flag3 = flag2;
                if (flag3)
                {
                    result = value;
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }

        public static Dictionary<Guid, HandlerOnlineInfo> createHandlerOnlineInfoDict(IAutoGRAPHShell shellProvider, Dictionary<Guid, HandlerOnlineInfo> oldHandlerOnlineInfoDict)
        {
            GroupOrElementInfo[] elementNodes = shellProvider.GetElementNodes(ElementType.Device, Guid.Empty, true);
            Dictionary<Guid, HandlerOnlineInfo> dictionary = new Dictionary<Guid, HandlerOnlineInfo>();
            IEnumerator<GroupOrElementInfo> enumerator = (from e in elementNodes
                                                          where e.Type == GroupNodeType.Device
                                                          select e).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    GroupOrElementInfo child = enumerator.Current;
                    int? serialNumber = shellProvider.GetSerialNumber(child.GUID);
                    int valueOrDefault = serialNumber.GetValueOrDefault();
                    HandlerOnlineInfo handlerOnlineInfo = TryGetHandlerOnlineInfoByGuid(oldHandlerOnlineInfoDict, child.GUID);
                    dictionary.Add(child.GUID, (handlerOnlineInfo != null && valueOrDefault == handlerOnlineInfo.serialNo) ? new HandlerOnlineInfo(handlerOnlineInfo) : new HandlerOnlineInfo(child.GUID, valueOrDefault));
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
            return dictionary;
        }

        public override void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);
            this.OnGetSourcesInfo(shellProvider, SettingsType.None, ElementType.Module);
        }

        internal void ApplyStatusImages(IAutoGRAPHShell shellProvider, ModComSettings oldSettings)
        {
            ImageCollection[] moduleImages = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Device);
            bool flag = moduleImages == null;
            if (!flag)
            {
                string imageFolder = null;
                Size size = Size.Empty;
                ImageCollection imageCollection = null;
                Size empty = Size.Empty;
                ImageCollection imageCollection2 = null;
                Size empty2 = Size.Empty;
                ImageCollection imageCollection3 = null;
                bool flag2 = oldSettings != null;
                if (flag2)
                {
                    imageFolder = statusesFolder;
                    imageCollection = smallStatusImages;
                    imageCollection2 = mediumStatusImages;
                    imageCollection3 = largeStatusImages;
                    bool flag3 = imageCollection != null;
                    if (flag3)
                    {
                        size = imageCollection.ImageSize;
                    }
                    bool flag4 = imageCollection2 != null;
                    if (flag4)
                    {
                        empty = imageCollection2.ImageSize;
                    }
                    bool flag5 = imageCollection3 != null;
                    if (flag5)
                    {
                        empty2 = imageCollection3.ImageSize;
                    }
                }
                Size imageSize = moduleImages[0].ImageSize;
                Size imageSize2 = moduleImages[1].ImageSize;
                Size imageSize3 = moduleImages[2].ImageSize;
                ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).updateImageCollections(statusesFolder, imageFolder, imageSize, size, ref smallStatusImages, imageCollection, imageSize2, empty, ref mediumStatusImages, imageCollection2, imageSize3, empty2, ref largeStatusImages, imageCollection3, (Dictionary<string, System.Drawing.Image>)null, false);
            }
        }

        public override void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            bool flag = (element == ElementType.Module && (types.HasFlag(SettingsType.ModComSettings) || types.HasFlag(SettingsType.Common))) || types.HasFlag(SettingsType.ModComProperties); // the shell names a change of the class settings Common (as GetSettingsObject maps it)
            if (flag)
            {
                IAutoGRAPHSettings[] array = previousSettings.getMyPrevSettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default);
                ModComSettings oldSettings = (array != null && array.Length >= 1) ? (array[0] as ModComSettings) : null;
                this.ApplyStatusImages(shellProvider, oldSettings);
            }
            bool flag2 = base.fireChanges(shellProvider, types, element, previousSettings, senderGuid);
            if (flag2)
            {
                this.OnGetSourcesInfo(shellProvider, types, element);
            }
        }

        public override void Close(IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);
            closing = true;
            onlineWorker.ProgressChanged -= this.OnGetSourcesInfo;
            onlineWorker.RunWorkerCompleted -= this.OnGetSourcesInfo;
            onlineWorker.CancelAsync();
        }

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

        public override TrackStatuses CreateTrackStatuses(bool onState, string description, System.Drawing.Color color, string[] imageNames, Alignment2D imageAlignment, StatusPoint[] statuses, TimeSpan totalDuration, double totalDistance)
        {
            return new AGInterfaces.UI.TrackStatuses(onState, description, color, imageNames, imageAlignment, statuses, totalDuration, totalDistance);
        }

        public override void SetCrdsValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, ref CrdIndependentFields instance, CancellationToken cancel, bool disableMultithread)
        {
            base.SetCrdsValues(shellProvider, arrays, harrays, ref instance, cancel, disableMultithread);
        }

        public override void SetTabularValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, ReportTimeSpan reportTimeSpan, IDisposable aga2GlobalObj, Dictionary<Guid, System.Tuple<string, DateTime[], Coordinates[]>> mobileChPCrds, ref CrdIndependentFields instance, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread)
        {
            base.SetTabularValues(shellProvider, arrays, harrays, onlineInfo, reportTimeSpan, aga2GlobalObj, mobileChPCrds, ref instance, cancel, reportProgress, disableMultithread);
            ImageCollection[] moduleImages = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Group);
            bool flag = moduleImages != null;
            if (flag)
            {
                _ = moduleImages[0].Images;
            }
            bool flag2 = moduleImages != null;
            if (flag2)
            {
                _ = moduleImages[1].Images;
            }
            DeviceDataHandler.StatusImageSet parent = new DeviceDataHandler.StatusImageSet(shellProvider);
            bool flag3 = arrays != null;
            if (flag3)
            {
                bool flag4 = arrays.finalPrmsGroupInfoArray != null;
                if (flag4)
                {
                    this.OnGetPrmsGroupStatusImages(arrays.finalPrmsGroupInfoArray, parent);
                }
                bool flag5 = arrays.valArrays != null;
                if (flag5)
                {
                    foreach (KeyValuePair<string, DevSwitchPrmStatusInfo[]> valArray in arrays.valArrays)
                    {
                        this.OnGetPrmsGroupStatusImages(valArray.Value, parent);
                    }
                }
                bool flag6 = arrays.tabularPrmsGroupInfoArray != null;
                if (flag6)
                {
                    this.OnGetPrmsGroupStatusImages(arrays.tabularPrmsGroupInfoArray, parent);
                }
                bool flag7 = arrays.tripPrmsGroupInfoArray != null;
                if (flag7)
                {
                    this.OnGetPrmsGroupStatusImages(arrays.tripPrmsGroupInfoArray, parent);
                }
                bool flag8 = arrays.tabularPrmsGroupChartInfoArray != null;
                if (flag8)
                {
                    this.OnGetPrmsGroupStatusImages(arrays.tabularPrmsGroupChartInfoArray, parent);
                }
            }
        }

        private void OnGetPrmsGroupStatusImages(DevPrmsGroupInfo[] prmsGroupInfoArray, DeviceDataHandler.StatusImageSet parent)
        {
            bool flag = prmsGroupInfoArray != null;
            if (flag)
            {
                int i = 0;
                while (i < prmsGroupInfoArray.Length)
                {
                    DevPrmsGroupInfo devPrmsGroupInfo = prmsGroupInfoArray[i];
                    DevPrmInfo devPrmInfo = devPrmsGroupInfo as DevPrmInfo;
                    bool flag2 = devPrmInfo != null;
                    if (flag2)
                    {
                        bool flag3 = devPrmInfo.onStatusesInfo != null;
                        if (flag3)
                        {
                            this.OnGetPrmsGroupStatusImages(devPrmInfo.onStatusesInfo, parent);
                        }
                        bool flag4 = devPrmInfo.offStatusInfo != null;
                        if (flag4)
                        {
                            this.OnGetPrmsGroupStatusImages(devPrmInfo.offStatusInfo);
                        }
                    }
                    else
                    {
                        DevPrmInfo[] devPrmInfoArray = devPrmsGroupInfo.devPrmInfoArray;
                        int num = 0;
                        while (num < devPrmInfoArray.Length)
                        {
                            devPrmInfo = devPrmInfoArray[num];
                            bool flag6 = devPrmInfo.onStatusesInfo != null;
                            if (flag6)
                            {
                                this.OnGetPrmsGroupStatusImages(devPrmInfo.onStatusesInfo, parent);
                            }
                            bool flag7 = devPrmInfo.offStatusInfo != null;
                            if (flag7)
                            {
                                this.OnGetPrmsGroupStatusImages(devPrmInfo.offStatusInfo);
                            }
                            num++;
                        }
                    }
                    i++;
                }
            }
        }

        private void OnGetPrmsGroupStatusImages(DevPrmsGroupChartInfo[] prmsGroupInfoArray, DeviceDataHandler.StatusImageSet parent)
        {
            bool flag = prmsGroupInfoArray != null;
            if (flag)
            {
                int i = 0;
                while (i < prmsGroupInfoArray.Length)
                {
                    DevPrmsGroupChartInfo devPrmsGroupChartInfo = prmsGroupInfoArray[i];
                    DevPrmChartInfo devPrmChartInfo = devPrmsGroupChartInfo as DevPrmChartInfo;
                    bool flag2 = devPrmChartInfo != null;
                    if (flag2)
                    {
                        bool flag3 = devPrmChartInfo.onStatusesInfo != null;
                        if (flag3)
                        {
                            this.OnGetPrmsGroupStatusImages(devPrmChartInfo.onStatusesInfo, parent);
                        }
                        bool flag4 = devPrmChartInfo.offStatusInfo != null;
                        if (flag4)
                        {
                            this.OnGetPrmsGroupStatusImages(devPrmChartInfo.offStatusInfo);
                        }
                    }
                    else
                    {
                        DevPrmChartInfo[] devPrmInfoArray = devPrmsGroupChartInfo.devPrmInfoArray;
                        int num = 0;
                        while (num < devPrmInfoArray.Length)
                        {
                            devPrmChartInfo = devPrmInfoArray[num];
                            bool flag6 = devPrmChartInfo.onStatusesInfo != null;
                            if (flag6)
                            {
                                this.OnGetPrmsGroupStatusImages(devPrmChartInfo.onStatusesInfo, parent);
                            }
                            bool flag7 = devPrmChartInfo.offStatusInfo != null;
                            if (flag7)
                            {
                                this.OnGetPrmsGroupStatusImages(devPrmChartInfo.offStatusInfo);
                            }
                            num++;
                        }
                    }
                    i++;
                }
            }
        }

        private void OnGetPrmsGroupStatusImages(DevSwitchPrmStatusInfo[] dssInfoArray)
        {
            bool flag = dssInfoArray == null;
            if (!flag)
            {
                for (int i = 0; i < dssInfoArray.Length; i++)
                {
                    DevSwitchPrmStatusInfo statusInfoCore = dssInfoArray[i];
                    bool flag2 = statusInfoCore.imageNames != null;
                    if (flag2)
                    {
                        DeviceDataHandler.OnGetPrmsGroupStatusImages(statusInfoCore, smallStatusImages.Images, mediumStatusImages.Images);
                    }
                }
            }
        }

        private void OnGetPrmsGroupStatusImages(DevSwitchPrmStatusInfo[] dssInfoArray, DeviceDataHandler.StatusImageSet parent)
        {
            bool flag = dssInfoArray == null;
            if (!flag)
            {
                for (int i = 0; i < dssInfoArray.Length; i++)
                {
                    DevSwitchPrmStatusInfo statusInfoCore = dssInfoArray[i];
                    bool flag2 = statusInfoCore.imageNames != null;
                    if (flag2)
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

        private static void OnGetPrmsGroupStatusImages(DevSwitchPrmStatusInfo dssInfo, Images smallImages, Images largeImages, Images defaultSmallImages, Images defaultLargeImages)
        {
            bool flag = dssInfo == null || smallImages == null || largeImages == null;
            if (!flag)
            {
                List<System.Drawing.Image> list = new List<System.Drawing.Image>(dssInfo.imageNames.Length);
                List<System.Drawing.Image> list2 = new List<System.Drawing.Image>(dssInfo.imageNames.Length);
                string[] imageNames = dssInfo.imageNames;
                int i = 0;
                while (i < imageNames.Length)
                {
                    string key = imageNames[i];
                    System.Drawing.Image image;
                    smallImages.TryGetValue(key, out image);
                    System.Drawing.Image image2;
                    largeImages.TryGetValue(key, out image2);
                    bool flag2 = image != null && image2 != null;
                    if (flag2)
                    {
                        list.Add(image);
                        list2.Add(image2);
                        ((AGInterfaces.UI.DevSwitchPrmStatusInfo)dssInfo).smallImages = list.ToArray();
                        ((AGInterfaces.UI.DevSwitchPrmStatusInfo)dssInfo).largeImages = list2.ToArray();
                    }
                    else
                    {
                        DeviceDataHandler.OnGetPrmsGroupStatusImages(dssInfo, defaultSmallImages, defaultLargeImages);
                    }
                    i++;
                }
            }
        }

        private static void OnGetPrmsGroupStatusImages(DevSwitchPrmStatusInfo dssInfo, Images smallImages, Images largeImages)
        {
            bool flag = dssInfo == null || smallImages == null || largeImages == null;
            if (!flag)
            {
                List<System.Drawing.Image> list = new List<System.Drawing.Image>(dssInfo.imageNames.Length);
                List<System.Drawing.Image> list2 = new List<System.Drawing.Image>(dssInfo.imageNames.Length);
                string[] imageNames = dssInfo.imageNames;
                int i = 0;
                while (i < imageNames.Length)
                {
                    string key = imageNames[i];
                    System.Drawing.Image image;
                    smallImages.TryGetValue(key, out image);
                    System.Drawing.Image image2;
                    largeImages.TryGetValue(key, out image2);
                    bool flag2 = image != null && image2 != null;
                    if (flag2)
                    {
                        list.Add(image);
                        list2.Add(image2);
                    }
                    ((AGInterfaces.UI.DevSwitchPrmStatusInfo)dssInfo).smallImages = list.ToArray();
                    ((AGInterfaces.UI.DevSwitchPrmStatusInfo)dssInfo).largeImages = list2.ToArray();
                    i++;
                }
            }
        }

        public override InitComputeInfo GetInitComputeInfo(IAutoGRAPHShell shellProvider, Guid guid, DataArrays arrays, ColoringSettings cursorColoring, ImagingSettings cursorImaging, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> gfGuidsAsAreas, CancellationToken cancel, string areaSubFolder, bool areaMode, IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress, AreaProgressInfo areaProgressInfo, bool fullPhoto, ReportDynamicData.NeedParamsForReport needParamsReport)
        {
            InitComputeInfo initComputeInfo = base.GetInitComputeInfo(shellProvider, guid, arrays, cursorColoring, cursorImaging, mainImageSize, statusImagesSize, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, gfGuidsAsAreas, cancel, areaSubFolder, areaMode, areaCalculation, areaProgress, areaProgressInfo, fullPhoto, needParamsReport);
            bool flag = arrays != null;
            if (flag)
            {
                ImageCollection[] moduleImages = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetModuleImages(ElementType.Device);
                bool flag2 = moduleImages != null;
                if (flag2)
                {
                    ImageCollection imageCollection = moduleImages[(int)(mainImageSize - ImagesSize.Small)];
                    MainImageProps imageProps = shellProvider.GetImageProps(ElementType.Device, guid);
                    bool flag3 = imageCollection != null;
                    if (flag3)
                    {
                        bool flag4 = imageProps != null;
                        if (flag4)
                        {
                            System.Drawing.Image image = imageCollection.Images[((ElementImageProps)imageProps).image];
                            bool flag5 = image == null;
                            if (flag5)
                            {
                                image = imageCollection.Images[string.Empty];
                            }
                            System.Drawing.Image image2 = image;
                            lock (image2)
                            {
                                Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format64bppArgb);
                                Graphics graphics = Graphics.FromImage(bitmap);
                                ImageAttributes imageAttr = new ImageAttributes();
                                imageAttr.SetColorMatrix(ColorExtenders.getColorMatrix(Color.FromArgb(imageProps.hue)));
                                graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttr);
                                arrays.image = bitmap;
                            }
                        }
                        else
                        {
                            arrays.image = imageCollection.Images[string.Empty];
                        }
                    }
                }
            }
            return initComputeInfo;
        }

        public override object GetImageForStages(DevSwitchPrmStatusInfo statusInfoCore)
        {
            AGInterfaces.UI.DevSwitchPrmStatusInfo devSwitchPrmStatusInfo = (AGInterfaces.UI.DevSwitchPrmStatusInfo)statusInfoCore;
            System.Drawing.Image[] array = devSwitchPrmStatusInfo.smallImages;
            bool flag = array != null;
            if (flag)
            {
                bool flag2 = array.Length != 0;
                if (flag2)
                {
                    System.Drawing.Image image;
                    bool flag3 = this.stageImagesCache.TryGetValue(devSwitchPrmStatusInfo, out image);
                    bool flag4 = flag3;
                    if (flag4)
                    {
                        return image;
                    }
                    int i = 0;
                    int num = 0;
                    for (int j = 0; j < array.Length; j++)
                    {
                        System.Drawing.Image image2 = array[j];
                        lock (image2)
                        {
                            bool flag5 = num < image2.Width;
                            if (flag5)
                            {
                                num += 2;
                            }
                            num += image2.Width;
                            bool flag6 = i < image2.Height;
                            if (flag6)
                            {
                                i = image2.Height;
                            }
                        }
                    }
                    image = new Bitmap(num, i, PixelFormat.Format64bppArgb);
                    bool flag7 = array.Length != 0;
                    if (flag7)
                    {
                        Graphics graphics = Graphics.FromImage(image);
                        Rectangle rectangle = new Rectangle(0, 0, num, i);
                        for (int j = 0; j < array.Length; j++)
                        {
                            System.Drawing.Image image3 = array[j];
                            lock (image3)
                            {
                                rectangle.Width = image3.Width;
                                graphics.DrawImageUnscaledAndClipped(image3, rectangle);
                                rectangle.X += image3.Width + 2;
                            }
                        }
                    }
                    this.stageImagesCache.Add(devSwitchPrmStatusInfo, image);
                    return image;
                }
            }
            return null;
        }

        public override void SetTripValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable aga2GlobalObj, CrdIndependentFields instance, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread, Dictionary<Guid, ImplementTrack[]> slavesImplementTracks)
        {
            base.SetTripValues(shellProvider, arrays, harrays, onlineInfo, aga2GlobalObj, instance, cancel, reportProgress, disableMultithread, slavesImplementTracks);
            DeviceDataHandler.StatusImageSet parent = new DeviceDataHandler.StatusImageSet(shellProvider);
            this.OnGetPrmsGroupStatusImages(arrays == null ? null : arrays.tripsInfo, parent);
        }

        private void OnGetPrmsGroupStatusImages(SharedTripInfo[] tripsInfo, DeviceDataHandler.StatusImageSet parent)
        {
            bool flag = tripsInfo != null;
            if (flag)
            {
                int i = 0;
                while (i < tripsInfo.Length)
                {
                    SharedTripInfo sharedTripInfo = tripsInfo[i];
                    bool flag2 = sharedTripInfo != null && sharedTripInfo.multiTripInfo != null;
                    if (flag2)
                    {
                        IEnumerator<KeyValuePair<Guid, TripInfo>> enumerator = sharedTripInfo.multiTripInfo.GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                KeyValuePair<Guid, TripInfo> keyValuePair = enumerator.Current;
                                this.OnGetPrmsGroupStatusImages(((keyValuePair.Value == null) ? null : keyValuePair.Value.trackStatuses), parent);
                            }
                        }
                        finally
                        {
                            if (enumerator != null)
                            {
                                enumerator.Dispose();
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

        private void OnGetPrmsGroupStatusImages(SortedDictionary<string, TrackStatusesInfo> trackStatusesTable, DeviceDataHandler.StatusImageSet parent)
        {
            bool flag = trackStatusesTable != null;
            if (flag)
            {
                foreach (KeyValuePair<string, TrackStatusesInfo> keyValuePair in trackStatusesTable)
                {
                    TrackStatusesInfo value = keyValuePair.Value;
                    StatusesDefinedType? statusesDefinedType = (value != null) ? new StatusesDefinedType?(value.statusListType) : null;
                    TrackStatuses[] trackStatuses = (value != null) ? value.trackStatuses : null;
                    bool flag2 = statusesDefinedType.HasValue;
                    if (flag2)
                    {
                        switch (statusesDefinedType.GetValueOrDefault())
                        {
                            case StatusesDefinedType.SpeedAvg:
                                DeviceDataHandler.OnGetPrmsGroupStatusImages(trackStatuses, parent.DeviceMediumImages, mediumStatusImages.Images);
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

        private static void OnGetPrmsGroupStatusImages(TrackStatuses[] trackStatusesArray, Images statusCollectionWhenSelected, Images statusCollectionWhenUnselected)
        {
            bool flag = trackStatusesArray == null || statusCollectionWhenSelected == null || statusCollectionWhenUnselected == null;
            if (!flag)
            {
                foreach (TrackStatuses trackStatuses in trackStatusesArray)
                {
                    bool flag4 = trackStatuses.imageNames != null && ((AGInterfaces.UI.TrackStatuses)trackStatuses).images == null;
                    if (flag4)
                    {
                        string[] imageNames = trackStatuses.imageNames;
                        List<System.Drawing.Image> list = new List<System.Drawing.Image>(trackStatuses.imageNames.Length);
                        int j = 0;
                        while (j < imageNames.Length)
                        {
                            string text = imageNames[j];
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
                            statusCollection.TryGetValue(text, out image);
                            bool flag5 = image != null;
                            if (flag5)
                            {
                                list.Add(image);
                            }
                            j++;
                        }
                        ((AGInterfaces.UI.TrackStatuses)trackStatuses).images = list.ToArray();
                    }
                }
            }
        }

        public override void SetFinalValues(IAutoGRAPHShell shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable aga2GlobalObj, CrdIndependentFields instance, bool setTrackColorByOnlineTrack, CancellationToken cancel, ReportProgressPercent reportProgress, bool disableMultithread)
        {
            base.SetFinalValues(shellProvider, arrays, harrays, onlineInfo, aga2GlobalObj, instance, setTrackColorByOnlineTrack, cancel, reportProgress, disableMultithread);
            SortedDictionary<string, DevSwitchPrmStatusInfo>.ValueCollection valueCollection;
            bool flag = ((onlineInfo == null) ? null : onlineInfo.finalStatuses) != null;
            if (flag)
            {
                valueCollection = onlineInfo.finalStatuses.Values;
            }
            else
            {
                valueCollection = null;
            }
            bool flag2 = valueCollection != null;
            if (flag2)
            {
                DeviceDataHandler.StatusImageSet parent = new DeviceDataHandler.StatusImageSet(shellProvider);
                this.OnGetPrmsGroupStatusImages(onlineInfo.finalStatuses.Values.ToArray(), parent);
            }
        }

        private void OnGetSourcesInfo(OnlineDeviceRegistry e)
        {
            handlerOnlineInfoDict = e.OnlineHandlers;
            e.Shell.DeviceDataHandler.InvalidSources(SourceChangeType.GlobalSources, e.Shell.Guid);
        }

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
            bool flag = !onlineWorker.IsBusy;
            if (flag)
            {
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

        private void OnGetSourcesInfo(IAutoGRAPHShell shellProvider, bool toFire)
        {
            restartPending = false;
            bool flag = closing;
            if (flag)
            {
                return;
            }
            bool flag2 = deviceChanges.HasFlag(SettingsType.ElementNodes) || deviceChanges.HasFlag(SettingsType.GroupOrElementProperties);
            if (flag2)
            {
                handlerOnlineInfoDict = DeviceDataHandler.createHandlerOnlineInfoDict(shellProvider, handlerOnlineInfoDict);
                shellProvider.DeviceDataHandler.InvalidSources(SourceChangeType.GlobalSources, shellProvider.Guid);
            }
            bool flag3 = handlerOnlineInfoDict.Count > 0;
            if (flag3)
            {
                ModComSettings modComSettings = (ModComSettings)shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default)[0];
                onlineWorker.RunWorkerAsync(new OnlineDeviceRegistry(shellProvider, handlerOnlineInfoDict, toFire, modComSettings.checkForMutualMotion));
            }
            AGInterfaces.UI.IAutoGRAPHShell uiShell = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;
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

        public override DevPrmInfo[] GetTechControlPrms(IAutoGRAPHShell shellProvider, Guid guid)
        {
            IAutoGRAPHSettings[] mySettings = shellProvider.GetMySettings(SettingsType.GroupOrElementSettings, ElementType.Device, guid, InheritType.Default);
            bool flag = mySettings == null || mySettings.Length < 2;
            bool flag2 = flag;
            if (flag2)
            {
                return new DevPrmInfo[0];
            }
            return DeviceDataHandler.getTechControlPrms((CalcPrmsSettings)mySettings[0], GlobalSettings.CommonFields.str_Months, GlobalSettings.CommonFields.str_Hours);
        }

        private void OnGetSourcesInfo(object sender, DoWorkEventArgs e)
        {
            AGInterfaces.UI.BackgroundWorkerWithToken worker = (AGInterfaces.UI.BackgroundWorkerWithToken)sender;
            OnlineDeviceRegistry onlineContext = (OnlineDeviceRegistry)e.Argument;
            int lastReportedPercent = 0;
            int processedCount = 0;
            int totalCount = onlineContext.OnlineHandlers.Count;
            int lastReportTick = Environment.TickCount;
            Tuple<Dictionary<Guid, DataArrays>, Dictionary<Guid, SlaveSourcesInfo>> tuple = onlineContext.IsEnabled ? onlineContext.Shell.DeviceDataHandler.GetMCHPDataArrays(ImagesSize.Small, ImagesSize.Small, worker.CancellationToken) : null;
            Dictionary<Guid, DataArrays> dataArraysByGuid = (tuple != null) ? tuple.Item1 : null;
            Dictionary<Guid, SlaveSourcesInfo> slaveSourcesByGuid = (tuple != null) ? tuple.Item2 : null;
            ModComSettings modComSettings = (ModComSettings)shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default)[0];
            int elapsed = Environment.TickCount;
            int num2 = (int)Math.Min(Math.Ceiling((double)onlineContext.OnlineHandlers.Count / (double)Environment.ProcessorCount), 25.0);
            OrderablePartitioner<Tuple<int, int>> rangePartitioner = Partitioner.Create(0, onlineContext.OnlineHandlers.Count, num2);
            bool multithreadedOnlineInfo = modComSettings.multithreadedOnlineInfo;
            if (multithreadedOnlineInfo)
            {
                ParallelOptions options = new ParallelOptions
                {
                    MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount - 1)
                };
                Parallel.ForEach(rangePartitioner, options, delegate (Tuple<int, int> range, ParallelLoopState loopState)
                {
                    using (IDisposable aga2Obj = onlineContext.Shell.CreateAga2Obj(true))
                    {
                        int count = range.Item2 - range.Item1;
                        GetOnlineInfoRequest[] requests = new GetOnlineInfoRequest[count];
                        int index = 0;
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
                        foreach (KeyValuePair<Guid, HandlerOnlineInfo> pair in onlineContext.OnlineHandlers.Skip(range.Item1).Take(count))
                        {
                            requests[index++] = new GetOnlineInfoRequest(pair.Key, aga2Obj, pair.Value.onlineInfoArray, dataArraysCopy, slaveSourcesByGuid);
                        }
                        Dictionary<Guid, List<OnlineInfo>> results = onlineContext.Shell.DeviceDataHandler.GetOnlineInfo(requests, onlineContext.IsRunning, ref onlineContext.IsReady, null, default(CancellationToken), false);
                        foreach (KeyValuePair<Guid, HandlerOnlineInfo> pair in onlineContext.OnlineHandlers.Skip(range.Item1).Take(count))
                        {
                            List<OnlineInfo> infos;
                            results.TryGetValue(pair.Key, out infos);
                            pair.Value.onlineInfoArray = (infos != null && infos.Any()) ? infos.ToArray() : null;
                        }
                        lock (worker)
                        {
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
                        }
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
            e.Result = onlineContext;
        }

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

        private void OnGetSourcesInfo(object sender, RunWorkerCompletedEventArgs e)
        {
            bool cancelled = e.Cancelled;
            if (cancelled)
            {
                return;
            }
            OnlineDeviceRegistry onlineContext = (OnlineDeviceRegistry)e.Result;
            IAutoGRAPHShell shell = onlineContext.Shell;
            bool flag = restartPending;
            if (flag)
            {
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
            string text = null;
            bool flag2 = onlineContext.PrimaryTimer != null;
            if (flag2)
            {
                text += string.Format(StringDecoder.DecodeString("", 62879) + Environment.NewLine + StringDecoder.DecodeString("", 60136) + Environment.NewLine + StringDecoder.DecodeString("", 60438) + Environment.NewLine + StringDecoder.DecodeString("", 62485), new object[]
                {
                    str_TotalSourcesNumber,
                    onlineContext.PrimaryTimer.Retries,
                    str_MeanTrackingTime,
                    this.FormatTimeSpan(onlineContext.PrimaryTimer.Timeout),
                    str_MeanCrdTrackingTime,
                    this.FormatTimeSpan(onlineContext.PrimaryTimer.Delay)
                });
            }
            bool flag3 = onlineContext.SecondaryTimer != null;
            if (flag3)
            {
                bool flag4 = text != null;
                if (flag4)
                {
                    text = text + Environment.NewLine + Environment.NewLine;
                }
                text += string.Format(StringDecoder.DecodeString("", 60295) + Environment.NewLine + StringDecoder.DecodeString("", 60136) + Environment.NewLine + StringDecoder.DecodeString("", 60438) + Environment.NewLine + StringDecoder.DecodeString("", 62485), new object[]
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
            uiShell.SetOnlineText(str_Done, text);
            uiShell.SetOnlineVisible(false);
            uiShell.SetOnlinePosition(0);
        }

        public override Bitmap GetMapFrame(TripInfo tripInfo, TrackStatusesInfo[] trackStatusesInfos, AGInterfaces.Classes.ExportTrackSettings exportTrackSettings, double? cLat = null, double? cLng = null)
        {
            ExternalMapOptions[] mapOptions = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetArrayExternalMapOptions();
            ExternalMapOptions mapOption = mapOptions.FirstOrDefault(options => options.FileName == exportTrackSettings.MapFileName);
            bool flag = mapOption == null;
            if (flag)
            {
                bool flag2 = mapOptions != null && mapOptions.Length != 0;
                if (flag2)
                {
                    mapOption = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetArrayExternalMapOptions()[0];
                }
            }
            SettingsFrameMap settingsFrameMap = new SettingsFrameMap();
            settingsFrameMap.IsShowDirectionTrack = exportTrackSettings.ShowDirectionTrack;
            settingsFrameMap.IsDrawCar = false;
            settingsFrameMap.IsDrawTrack = true;
            settingsFrameMap.IsDrawGeoFences = exportTrackSettings.DrawGeoFences;
            settingsFrameMap.externalArrayTrack = (tripInfo != null) ? tripInfo.trackPoints : null;
            settingsFrameMap.externalArrayTrackStatuses = trackStatusesInfos;
            int width;
            int height;
            bool flag3 = !cLat.HasValue || !cLng.HasValue;
            if (flag3)
            {
                BorderFrameMap border;
                if (tripInfo != null)
                {
                    border = new BorderFrameMap(tripInfo.minCoords.latitude, tripInfo.minCoords.longitude, tripInfo.maxCoords.latitude, tripInfo.maxCoords.longitude);
                }
                else
                {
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
                settingsFrameMap.widthMeter = exportTrackSettings.StatusWidthMeter;
                width = exportTrackSettings.StatusPictureWidth;
                height = exportTrackSettings.StatusPictureHeight;
            }
            return ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetFrameMap(mapOption, width, height, settingsFrameMap);
        }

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
