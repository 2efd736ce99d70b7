using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// The module's worker that reads the devices' online info (started by the changes, see OnGetSourcesInfo), and the
    /// members of the UI handler contract the module answers from the shell's elements.
    /// </summary>
    public sealed partial class DeviceDataHandler
    {
        public DeviceDataHandler()
        {
            InitNewCacheImages();
            onlineWorker = new AGInterfaces.UI.BackgroundWorkerWithToken
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            onlineWorker.DoWork += this.OnGetSourcesInfo;
            onlineWorker.ProgressChanged += this.OnGetSourcesInfo;
            onlineWorker.RunWorkerCompleted += this.OnGetSourcesInfo;
        }

        /// <summary>The tasks (elements of the task kind) the device can be given.</summary>
        public GroupOrElementInfo[] GetDevPrmsTaskInfoArray(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid guid)
        {
            GroupOrElementInfo[] nodes = shellProvider.GetElementNodes(ElementType.DeviceSwitch_OnChangeState, Guid.Empty, true);
            return nodes == null ? new GroupOrElementInfo[0] : nodes.Where(n => n.Type != GroupNodeType.Group).ToArray();
        }

        /// <summary>The geofence types of the module's settings, "any type" first.</summary>
        public LookUpEditItem[] GetGFTypeDescriptions(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default);
            ModComSettings modComSettings = settings != null && settings.Length > 0 ? settings[0] as ModComSettings : null;
            return getGFTypeDescriptions(modComSettings?.types);
        }

        /// <summary>
        /// Adds a record for each stage of stArr (of the status filterByStatus; all when it is negative) to the
        /// classic data table, a list of AGListFields: the stage's start and end times and places.
        /// </summary>
        public void AddClassicDataEntries2(AGInterfaces.UI.IAutoGRAPHShell shellProvider, object table, DevPrmsType type, DataArrays arrays, StageArrays stArr, int filterByStatus)
        {
            var list = table as IList<AGListFields>;
            if (list == null || stArr?.stagesInfoArray == null)
                return;
            foreach (StatusStage stage in stArr.stagesInfoArray)
            {
                if (stage == null || (filterByStatus >= 0 && stage.Status != filterByStatus))
                    continue;
                list.Add(new AGListFields
                {
                    ID = list.Count + 1,
                    S_TYPE = stage.Status,
                    E_TYPE = stage.Status,
                    S_REAL_TIME = stage.startDateTime.ToString("G"),
                    E_REAL_TIME = stage.endDateTime.ToString("G")
                });
            }
        }
    }
}
