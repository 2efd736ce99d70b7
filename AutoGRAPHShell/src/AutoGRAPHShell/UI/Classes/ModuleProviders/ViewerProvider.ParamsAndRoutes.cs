/*
 * Implements the viewer-facing provider calls by wrapping each one in Shell.InCrossWorking with
 * typeof(IViewer). Most calls first pack this provider and their arguments into a small request,
 * action or state object, then run that object's method inside the wrapper. Calls that return a
 * value return whatever the wrapped delegate yields. Calls with out parameters read them from the
 * state object after the wrapper returns.
 */
using AutoGRAPHShell.Classes;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
	public partial class ViewerProvider: AutoGRAPHShell.Classes.ModuleProviders.ViewerProvider, IViewerProvider
	{
		public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(DevPrmsType type, ImagesSize imagesSize)
		{
			var request = new DevPrmsGroupInfoRequest { Provider = this, ParamsType = type, ImageSize = imagesSize };
			// The request is built before the lambda, so the lambda captures one finished object
			// rather than the separate arguments.
			return Shell.InCrossWorking(() => request.ResolveGroupInfos(), typeof(IViewer));
		}

		public AGInterfaces.DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray()
		{
			// The overload without a device guid needs no request object and calls
			// GetTripRouteInfos on this provider directly.
			return Shell.InCrossWorking(() => GetTripRouteInfos(), typeof(IViewer));
		}

		public AGInterfaces.DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid)
		{
			var request = new DevPrmsRouteInfoRequest { Provider = this, DeviceGuid = guid };
			return Shell.InCrossWorking(() => request.ResolveRouteInfos(), typeof(IViewer));
		}

		public void SetDevPrmsRoutes(AGInterfaces.DevPrmsRouteInfo[] routesSettings)
		{
			var action = new SetDevPrmsRoutesAction { Provider = this, Routes = routesSettings };
			Shell.InCrossWorking(() => action.Apply(), typeof(IViewer));
		}

		public void SetDevPrmsRoutes(Guid guid, AGInterfaces.DevPrmsRouteInfo[] routesSettings)
		{
			// Unlike the array-only overload, this one builds a SetDeviceRoutesAction that also
			// carries the device guid.
			var action = new SetDeviceRoutesAction { Provider = this, DeviceGuid = guid, Routes = routesSettings };
			Shell.InCrossWorking(() => action.Apply(), typeof(IViewer));
		}

		public void DeleteDevPrmsRoutes(Guid guid, Guid[] routesGuids)
		{
			var action = new DeleteDeviceRoutesAction { Provider = this, DeviceGuid = guid, RouteGuids = routesGuids };
			Shell.InCrossWorking(() => action.Apply(), typeof(IViewer));
		}

		public AGBandInfo[] GetDevPrmBands(AGInterfaces.DevPrmsGroupInfo[] devPrmsGroupInfoArray, Single columnsWidth)
		{
			var request = new DevPrmBandsRequest { Provider = this, GroupInfos = devPrmsGroupInfoArray, Scale = columnsWidth };
			return Shell.InCrossWorking(() => request.ResolveBands(), typeof(IViewer));
		}

		public DateTime GetZeroUDT()
		{
			// The timestamp and file-id getters also skip request objects and wrap the provider's
			// own methods.
			return Shell.InCrossWorking(() => GetZeroTimestamp(), typeof(IViewer));
		}

		public DateTime GetCurrentUDT()
		{
			return Shell.InCrossWorking(() => GetCurrentTimestamp(), typeof(IViewer));
		}

		public int GetCurrentFileID()
		{
			return Shell.InCrossWorking(() => GetCurrentFileId(), typeof(IViewer));
		}

		public ReportTimeSpan GetSelectedUDT()
		{
			return Shell.InCrossWorking(() => GetSelectedTimestamp(), typeof(IViewer));
		}

        public ViewProperties GetGroupOrElementProps(ElementType element, System.Guid guid, OnlineInfo onlineInfo)
		{
			var state = new GroupOrElementPropsState { Provider = this, ElementKind = element, ElementGuid = guid, Info = onlineInfo };
			return Shell.InCrossWorking(() => state.ResolveViewProperties(), typeof(IViewer));
		}

		public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(ElementType element, Guid guid, 
			Dictionary<Guid, OnlineInfo> onlineInfoDict)
		{
			var request = new GroupChildrenPropsRequest { Provider = this, ElementKind = element, GroupGuid = guid, ChildInfos = onlineInfoDict };
			return Shell.InCrossWorking(() => request.ResolveChildrenProperties(), typeof(IViewer));
		}

		public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict,
			HashSet<Guid> checkedChildren, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo,
			out Dictionary<PropertyTable, bool> visibleGFTables)
		{
			// ChildProps and PropertyTables start as null and are expected to be filled by
			// FetchGroupChildren.
			var state = new GroupChildrenPropsOutState
			{
				Provider = this,
				GroupId = guid,
				OnlineInfos = onlineInfoDict,
				ChildIds = checkedChildren,
				ChildProps = null,
				PropertyTables = null
			};
			var result = Shell.InCrossWorking(() => state.FetchGroupChildren(), typeof(IViewer));
			// The out values are copied only after the wrapped call has returned. If
			// FetchGroupChildren leaves these properties unset, both out parameters come back
			// null.
			geoFenceInfo = state.ChildProps;
			visibleGFTables = state.PropertyTables;
			return result;
		}

		public void AddClassicDataEntries2(object table, DevPrmsType type, DataArrays arrays, StageArrays stArr)
		{
			var state = new ClassicDataEntriesState { Provider = this, Data = table, DevicePrms = type, DataArrays = arrays, StageArrays = stArr };
			Shell.InCrossWorking(() => state.AddDeviceDataEntries(), typeof(IViewer));
		}

		public void NewMessage()
		{
			// A method group is passed here instead of a lambda, because there are no arguments to
			// capture.
			Shell.InCrossWorking(SendNewMessageToDeviceSelector, typeof(IViewer));
		}

		public bool SplitFile(Guid dataBaseGuid, Guid guid, string fileName, int pos, string newFileName1, string newFileName2)
		{
			// The parameter names do not match the property names: pos goes into SplitCount, and
			// newFileName1 and newFileName2 go into PartPrefix and PartSuffix.
			var splitter = new FileSplitter
			{
				Provider = this,
				ModuleGuid = dataBaseGuid,
				ItemId = guid,
				FilePath = fileName,
				SplitCount = pos,
				PartPrefix = newFileName1,
				PartSuffix = newFileName2
			};
			return Shell.InCrossWorking(() => splitter.SplitFile3(), typeof(IViewer));
		}
	}
}
