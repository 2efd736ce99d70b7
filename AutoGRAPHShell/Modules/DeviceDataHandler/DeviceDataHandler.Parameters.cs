using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// What the handler answers about a device: its sources (from its online info), its parameters (from its
    /// computing settings), its routes and the tracks and reports the online info gives.
    /// </summary>
    public partial class DeviceDataHandler
    {
        /// <summary>The routes of each device's parameters, by the device's guid.</summary>
        private readonly Dictionary<Guid, List<DevPrmsRouteInfo>> devPrmsRoutes = new Dictionary<Guid, List<DevPrmsRouteInfo>>();

        /// <summary>The sources of the online info of the device (or of each device of the group).</summary>
        public virtual SourceInfo[] GetSourcesInfo(IAutoGRAPHShell shellProvider, Guid guid)
        {
            var result = new List<SourceInfo>();
            IEnumerable<Guid> guids = new[] { guid };
            if (handlerOnlineInfoDict == null || !handlerOnlineInfoDict.ContainsKey(guid))
            {
                GroupOrElementInfo[] nodes = shellProvider.GetElementNodes(ElementType.Device, guid, true);
                if (nodes != null)
                    guids = nodes.Where(n => n.Type == GroupNodeType.Device).Select(n => n.GUID);
            }
            foreach (Guid deviceGuid in guids)
            {
                HandlerOnlineInfo info;
                if (handlerOnlineInfoDict == null || !handlerOnlineInfoDict.TryGetValue(deviceGuid, out info) || info.onlineInfoArray == null)
                    continue;
                foreach (OnlineInfo onlineInfo in info.onlineInfoArray)
                {
                    if (onlineInfo?.sourceInfoArray != null)
                        result.AddRange(onlineInfo.sourceInfoArray.Where(s => s != null));
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// The device's parameters of the kind (All: every one), each group of its computing settings followed by
        /// the parameters it holds; groups left without parameters are dropped. A parameter outside groups (no group
        /// name: at the top, as the designer's) is handed on as itself.
        /// </summary>
        public virtual DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(IAutoGRAPHShell shellProvider, Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            CalcPrmsSettings calcPrms = GetCalcPrmsSettings(shellProvider, guid);
            if (calcPrms == null)
                return new DevPrmsGroupInfo[0];
            var groups = new List<DevPrmsGroupInfo>();
            DevPrmsGroupInfo group = null;
            var prms = new List<DevPrmInfo>();
            foreach (DeviceParametersGroup item in calcPrms.parameters)
            {
                var parameter = item as DeviceParameter;
                if (parameter == null)
                {
                    if (group != null && prms.Count > 0)
                    {
                        group.devPrmInfoArray = prms.ToArray();
                        groups.Add(group);
                    }
                    group = new DevPrmsGroupInfo { name = item.name, caption = item.caption };
                    prms = new List<DevPrmInfo>();
                }
                else if (type == DevPrmsType.All || parameter.list == type)
                {
                    if (parameter.groupName == null)
                        groups.Add(CreateDevPrmInfo(parameter));
                    else
                        prms.Add(CreateDevPrmInfo(parameter));
                }
            }
            if (group != null && prms.Count > 0)
            {
                group.devPrmInfoArray = prms.ToArray();
                groups.Add(group);
            }
            return groups.ToArray();
        }

        /// <summary>The same groups and parameters as tree list nodes: each group a node, its parameters its children (one outside groups a node of its own).</summary>
        public virtual DevPrmTreeListNode[] GetDevPrmsGroupInfoTreeListNodes(IAutoGRAPHShell shellProvider, Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            var nodes = new List<DevPrmTreeListNode>();
            int id = 0;
            foreach (DevPrmsGroupInfo group in GetDevPrmsGroupInfoArray(shellProvider, guid, type, imagesSize))
            {
                int groupId = ++id;
                nodes.Add(new DevPrmTreeListNode { ID = groupId, ParentID = 0, name = group.name, caption = group.caption, simpleName = group.name, simpleCaption = group.caption, IsGroup = !(group is DevPrmInfo), Expanded = true, grpOrPrmInfo = group as DevPrmInfo });
                foreach (DevPrmInfo prm in group.devPrmInfoArray ?? new DevPrmInfo[0])
                    nodes.Add(new DevPrmTreeListNode { ID = ++id, ParentID = groupId, name = prm.name, caption = prm.caption, simpleName = prm.name, simpleCaption = prm.caption, grpOrPrmInfo = prm });
            }
            return nodes.ToArray();
        }

        /// <summary>The name of the parameter that has the alias; null when none has.</summary>
        public virtual string GetParameterNameByAlias(DataArrays arrays, string alias)
        {
            if (arrays?.valArrays == null || alias == null)
                return null;
            return arrays.valArrays.Keys.FirstOrDefault(name => string.Compare(name, alias, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>Areas are worked out when the module's settings ask for area maps.</summary>
        public virtual bool IsEnableAreaCalculation(IAutoGRAPHShell shellProvider, Guid guid)
        {
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default);
            ModComSettings modComSettings = settings != null && settings.Length > 0 ? settings[0] as ModComSettings : null;
            return modComSettings != null && modComSettings.createAreaMaps;
        }

        public virtual void SetDevPrmsRoutes(IAutoGRAPHShell shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            List<DevPrmsRouteInfo> routes;
            if (!devPrmsRoutes.TryGetValue(guid, out routes))
                devPrmsRoutes[guid] = routes = new List<DevPrmsRouteInfo>();
            foreach (DevPrmsRouteInfo route in routesSettings ?? new DevPrmsRouteInfo[0])
            {
                routes.RemoveAll(r => r.guid == route.guid);
                routes.Add(route);
            }
        }

        public virtual void DeleteDevPrmsRoutes(IAutoGRAPHShell shellProvider, Guid guid, Guid[] routesGuids)
        {
            List<DevPrmsRouteInfo> routes;
            if (routesGuids != null && devPrmsRoutes.TryGetValue(guid, out routes))
                routes.RemoveAll(r => routesGuids.Contains(r.guid));
        }

        /// <summary>The route types of the module's settings, "any type" first.</summary>
        public virtual LookUpEditItem[] GetRouteTypeDescriptions(IAutoGRAPHShell shellProvider)
        {
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.ModComSettings, ElementType.Module, Guid.Empty, InheritType.Default);
            ModComSettings modComSettings = settings != null && settings.Length > 0 ? settings[0] as ModComSettings : null;
            return getGFTypeDescriptions(modComSettings?.routeTypes);
        }

        /// <summary>
        /// The online info of each device of dataArrays (the one kept for it, or the one handed in onlineInfos).
        /// </summary>
        public virtual Dictionary<Guid, OnlineInfo> GetReportInfo(IAutoGRAPHShell shellProvider, Guid sourceModuleGuid, SourceType sourceType, Dictionary<Guid, OnlineInfo> onlineInfos,
            Dictionary<Guid, DataArrays> dataArrays, bool settingsChanged, ReportTimeSpan reportTimeSpan, ImagesSize imagesSize, ImagesSize statusImagesSize,
            TimeZoneInfo timeZoneInfo, Guid[] slaveGuids, Guid[] geoFenceGuids, Guid[] areaGuids,
            System.Threading.CancellationToken cancellationToken, ReportProgress reportProgress, bool onlyFinal)
        {
            var result = new Dictionary<Guid, OnlineInfo>();
            if (dataArrays == null)
                return result;
            int done = 0;
            foreach (Guid guid in dataArrays.Keys)
            {
                if (cancellationToken.IsCancellationRequested)
                    break;
                OnlineInfo info = null;
                if (onlineInfos == null || !onlineInfos.TryGetValue(guid, out info) || info == null)
                {
                    HandlerOnlineInfo handlerInfo;
                    if (handlerOnlineInfoDict != null && handlerOnlineInfoDict.TryGetValue(guid, out handlerInfo) && handlerInfo.onlineInfoArray != null)
                        info = handlerInfo.onlineInfoArray.FirstOrDefault(i => i != null && i.sourceType == sourceType) ?? handlerInfo.onlineInfoArray.FirstOrDefault();
                }
                result[guid] = info;
                reportProgress?.Invoke(100 * ++done / dataArrays.Count, guid);
            }
            return result;
        }

        /// <summary>The device's track points in the period; the compute core that makes tracks is a plain stand-in (DeviceDataHandler.Compute.cs): none.</summary>
        public virtual TrackPoint[] GetTrackPoints(IAutoGRAPHShell shellProvider, Guid deviceGuid, ReportTimeSpan period, SourceType source)
        {
            return new TrackPoint[0];
        }

        /// <summary>The parameters technical control counts, from the device's computing settings.</summary>
        public virtual DevPrmInfo[] GetTechControlPrms(IAutoGRAPHShell shellProvider, Guid guid)
        {
            CalcPrmsSettings calcPrms = GetCalcPrmsSettings(shellProvider, guid);
            return calcPrms == null ? new DevPrmInfo[0] : getTechControlPrms(calcPrms, null, null);
        }

        /// <summary>
        /// The parameters technical control can count by: the calendar (months) and the engine hours first, then each
        /// final numeric parameter of the settings (mileage, engine hours, consumption counters ...).
        /// </summary>
        public static DevPrmInfo[] getTechControlPrms(CalcPrmsSettings calcPrms, string str_Months, string str_Hours)
        {
            var result = new List<DevPrmInfo>
            {
                new DevPrmInfo { name = "Months", alias = "Months", caption = str_Months, returnType = ReturnType.Int },
                new DevPrmInfo { name = "Hours", alias = "Hours", caption = str_Hours, returnType = ReturnType.Double }
            };
            if (calcPrms?.parameters == null)
                return result.ToArray();
            foreach (DeviceParameter parameter in calcPrms.parameters.OfType<DeviceParameter>())
            {
                if (parameter.list != DevPrmsType.Final)
                    continue;
                switch (parameter.returnType)
                {
                    case ReturnType.Double:
                    case ReturnType.Float:
                    case ReturnType.Int:
                    case ReturnType.Long:
                    case ReturnType.TimeSpan:
                        result.Add(CreateDevPrmInfo(parameter));
                        break;
                }
            }
            return result.ToArray();
        }

        private static DevPrmInfo CreateDevPrmInfo(DeviceParameter parameter)
        {
            return new DevPrmInfo
            {
                name = parameter.name,
                alias = string.IsNullOrEmpty(parameter.alias) ? parameter.name : parameter.alias,
                caption = parameter.caption,
                returnType = parameter.returnType
            };
        }

        /// <summary>The device's computing settings (the first of its element settings); null when it has none.</summary>
        protected static CalcPrmsSettings GetCalcPrmsSettings(IAutoGRAPHShell shellProvider, Guid guid)
        {
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.GroupOrElementSettings, ElementType.Device, guid, InheritType.Default);
            return settings?.OfType<CalcPrmsSettings>().FirstOrDefault();
        }
    }
}
