/*
 * Connects a viewer module to the selector modules linked to it in the shell: a trips selector, a
 * device selector and a geofence selector, plus a time-span selector reached through the trips
 * selector. Each helper asks InstalledModule for the module linked to one interface, casts that
 * module to the UI interface and calls it with a shell provider built from Shell. When no such
 * module is linked, each helper returns a fixed fallback instead, such as Guid.Empty, null, false,
 * -1, DateTime.MinValue or ReportTimeSpan.Empty. The public members, except the explicit
 * GetOnlineInfo, run their work through Shell.InCrossWorking tagged with typeof(IViewer) and
 * return its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.ModuleProviders;
using ViewerProviderBase = AutoGRAPHShell.Classes.ModuleProviders.ViewerProvider;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
	/// <summary>
	/// Класс провайдера для модулей с интерфесом <see cref="AGInterfaces.IViewer"/>.
	/// </summary>
	public partial class ViewerProvider : ViewerProviderBase, IViewerProvider
	{
		/// <summary>
		/// Сохраняет список файлов в новым файл.
		/// </summary>
		/// <param name="dataBaseGuid">ИД базы данных.</param>
		/// <param name="guid">ИД рейса (устройства) из выключенных в трипселекторе.</param>
		/// <param name="fileEntries">Отсорированный список файлов, у каждого файла список уникальных порядковых номеров с данными.</param>
		/// <param name="fileName">Имя файла для сохранения.</param>
		/// <returns>False - ошибка при создании файла.</returns>
		public bool SaveEntriesToFile(Guid dataBaseGuid, Guid guid,
									  Dictionary<string, int[]> fileEntries,
									  string fileName)
		{
			// The save is done by CurrentViewer, inside Shell.InCrossWorking, and the bool it
			// yields is returned unchanged.
			return Shell.InCrossWorking(() =>
			 								 CurrentViewer.SaveEntriesToFile(dataBaseGuid, guid,
			 								 								 fileEntries,
			 								 								 fileName),
			 							typeof (IViewer));
		}

		/// <summary>
		/// Проверяет, подключен ли селектор устройств.
		/// </summary>
		/// <returns>True - селектор устройств найден.</returns>
		public bool IsDSPresent()
		{
			// True only when InstalledModule has a module linked to IDeviceSelector;
			// HasDeviceSelector checks presence and asks the selector nothing.
			return Shell.InCrossWorking(() => HasDeviceSelector(),
										typeof (IViewer));
		}

		/// <summary>
		/// Geofence counterpart of IsDSPresent: true only when a module linked to IGeoFenceSelector
		/// is found.
		/// </summary>
		public bool IsGSPresent()
		{
			return Shell.InCrossWorking(() => HasGeoFenceSelector(),
										typeof(IViewer));
		}


		/// <summary>
		/// Возвращает временной интервал.
		/// </summary>
		/// <returns>Временной интервал.</returns>
		public ReportTimeSpan GetTimeSpan()
		{
			// ResolveTimeSpan is passed as a method group, so the result is ReportTimeSpan.Empty
			// when either the trips selector or its linked time-span selector is missing.
			return Shell.InCrossWorking(ResolveTimeSpan, typeof(IViewer));
		}
		/// <summary>
		/// Explicit interface implementation that forwards every argument unchanged and in the same
		/// order to the base GetOnlineInfo; unlike the other public members, it is not wrapped in
		/// Shell.InCrossWorking.
		/// </summary>
		Dictionary<Guid, OnlineInfo> IViewerProvider.GetOnlineInfo(Guid guid,
																   SourceType sourceType,
																   Dictionary<Guid, OnlineInfo> alreadyProceeded,
																   Dictionary<Guid, DataArrays> device2DataArraysDict,
																   bool groupFlag,
																   int numberPointsPerGraphElement,
																   ImagesSize maxImagesFrameSize,
																   ImagesSize maxImagesPreviewFrameSize,
																   TimeZoneInfo graphTimeZoneInfo,
																   System.Threading.CancellationToken token,
																   ReportProgress progress,
																   bool neededPhotoStream)
		{
			return base.GetOnlineInfo(guid, sourceType, alreadyProceeded, device2DataArraysDict, groupFlag, numberPointsPerGraphElement, maxImagesFrameSize, maxImagesPreviewFrameSize, graphTimeZoneInfo, token, progress, neededPhotoStream);
		}


		/// <summary>
		/// Выполняет поиск провайдера <see cref="ITripsSelector"/> для модуля-владельца.
		/// </summary>
		/// <returns>Guid выбранного в любом режиме рейса, иначе Guid.Empty.</returns>
		private Guid GetTripsGroupOrDeviceId()
		{
			// ищем трипселектор
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof (ITripsSelector));
			// Guid.Empty is returned both when no trips selector is linked and, per the summary,
			// when nothing is selected.
			if (tripsSelectors == null)
				return Guid.Empty;
			// The shell provider is built from the link record, so the selector answers for this
			// shell.
			return ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).GetCurrentGroupOrDevice(tripsSelectors.CreateShellProvider(Shell));
		}

		/// <summary>
		/// Device selector version of GetTripsGroupOrDeviceId: same lookup through the
		/// IDeviceSelector link, with Guid.Empty when no such module is linked.
		/// </summary>
		private Guid GetDeviceSelectorGroupOrDeviceId()
		{
			// ищем DeviceSelector
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
			if (tripsSelectors == null)
				return Guid.Empty;
			return ((AGInterfaces.UI.IDeviceSelector)tripsSelectors.Module).GetCurrentGroupOrDevice(tripsSelectors.CreateShellProvider(Shell));
		}

		/// <summary>
		/// Returns the current group or geofence id from the linked geofence selector, or
		/// Guid.Empty when none is linked.
		/// </summary>
		private Guid GetGeoFenceSelectorGroupOrGeoFenceId()
		{
			// ищем GeoFenceSelector
			var geoSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
			if (geoSelectors == null)
				return Guid.Empty;
			return ((AGInterfaces.UI.IGeoFenceSelector)geoSelectors.Module).GetCurrentGroupOrGeoFence(geoSelectors.CreateShellProvider(Shell));
		}

		/// <summary>
		/// Определить, включено ли перечисление устройств.
		/// </summary>
		/// <returns>False - рейсы перечислены.</returns>
		private bool IsDeviceSelectorGrouping()
		{
			// ищем трипселектор
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
			// The && short-circuits, so false comes back without calling IsDSGrouping when no
			// device selector is linked.
			return tripsSelectors != null && ((AGInterfaces.UI.IDeviceSelector)tripsSelectors.Module).IsDSGrouping(tripsSelectors.CreateShellProvider(Shell));
		}

		/// <summary>
		/// Gives the GUID of the linked trips selector module itself, not anything selected in it.
		/// </summary>
		private Guid GetTripsSelectorModuleGuid()
		{
			// ищем трипселектор
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			return tripsSelectors == null ? Guid.Empty : tripsSelectors.GUID;
		}

		/// <summary>
		/// Follows two links: from this module to the device selector, then from the device
		/// selector to its IDeviceDataHandler module. It lists that module's linked handlers and
		/// keeps the GUIDs of those whose Module also implements IDeviceDataBase.
		/// </summary>
		private Guid[] GetDeviceDataHandlerGuids()
		{
			// у всех модулей которые наследуются от DS
			var result = new List<Guid>();
			var tripsSelector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
			if (tripsSelector != null)
			{
				var store = tripsSelector.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
				// для рейсов
				if (store != null)
				{
					var stores = store.GetLinkedModules(typeof(IDeviceDataHandler));
					foreach (var module in stores)
					{
						if (module.Module is IDeviceDataBase)
							result.Add(module.GUID);
					}
				}
			}
			// An empty list becomes null, not an empty array. For example, three linked handlers
			// with no IDeviceDataBase among them give null.
			return !result.Any() ? null : result.ToArray();
		}
        /// <summary>
        /// Walks the same link chain as GetDeviceDataHandlerGuids, but collects each data base's
        /// photo folder instead of its GUID.
        /// </summary>
        private string[] GetPhotoFolders2()
        {
            // у всех модулей которые наследуются от DS
            var result = new List<string>();
            var tripsSelector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
            if (tripsSelector != null)
            {
                // для рейсов
                var store = tripsSelector.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (store != null)
                {
                    var stores = store.GetLinkedModules(typeof(IDeviceDataHandler));
                    foreach (var module in stores)
                    {
                        if (!(module.Module is IDeviceDataBase))
                            continue;
                        var folder = (module.Module as IDeviceDataBase).GetPhotoFolder(module.CreateShellProvider(Shell));
                        // Null, empty and whitespace-only folders are dropped. For example,
                        // folders " " and "X" give a one-element array, and all-blank folders lead
                        // to null below.
                        if (!string.IsNullOrWhiteSpace(folder))
                            result.Add(folder);
                    }
                }
            }
            return !result.Any() ? null : result.ToArray();
        }
        private TripInfo GetSelectedTripInfo()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// Null when no trips selector is linked; otherwise whatever GetCurrentTripInfo
			// returns.
			return tripsSelectors == null ? null : ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).GetCurrentTripInfo(tripsSelectors.CreateShellProvider(Shell));
		}

		private Dictionary<Guid, TripInfo> GetCurrentMultiTripInfo2()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// Null when no trips selector is linked; otherwise the dictionary from
			// GetCurrentMultiTripInfo.
			return tripsSelectors == null ? null : ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).GetCurrentMultiTripInfo(tripsSelectors.CreateShellProvider(Shell));
		}

		private PositionType GetTripStartPosition()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// Falls back to default(PositionType) when no trips selector is linked.
			return tripsSelectors == null ? default(PositionType) : ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).GetStartPosition(tripsSelectors.CreateShellProvider(Shell));
		}

		private bool IsTripsSelectorBusy()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// False when no trips selector is linked, without calling TripsSelectorIsBusy.
			return tripsSelectors != null && ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).TripsSelectorIsBusy(tripsSelectors.CreateShellProvider(Shell));
		}

		private SourceInfo GetTripSourceInfo()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// Null when no trips selector is linked.
			return tripsSelectors == null ? null : ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).GetSourceInfo(tripsSelectors.CreateShellProvider(Shell));
		}

		private Tuple<SourceInfo[], SourceInfo[]> GetTripSourceInfoPair()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// Unlike its neighbours, this falls back to a pair of empty arrays, so callers get two
			// zero-length arrays instead of null.
			return tripsSelectors == null ? new Tuple<SourceInfo[], SourceInfo[]>(new SourceInfo[0], new SourceInfo[0]) : ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).GetSourceInfoArray(tripsSelectors.CreateShellProvider(Shell));
		}

		private DevPrmsGroupChartInfo[] GetTripCharts()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// GetCharts is the only trips selector call here made without a shell provider; null
			// when no selector is linked.
			return tripsSelectors != null ? ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).GetCharts() : null;
		}

		private DevPrmsRouteInfo[] GetTripRouteInfos()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// Null when no trips selector is linked.
			return tripsSelectors != null ? ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).GetDevPrmsRouteInfoArray(tripsSelectors.CreateShellProvider(Shell)) : null;
		}

		private DateTime GetZeroTimestamp()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// DateTime.MinValue marks that no trips selector is linked.
			return tripsSelectors == null ? DateTime.MinValue : ((AGInterfaces.UI.ITripsSelector) tripsSelectors.Module).GetZeroUDT(tripsSelectors.CreateShellProvider(Shell));
		}

		private DateTime GetCurrentTimestamp()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// DateTime.MinValue marks that no trips selector is linked, as in GetZeroTimestamp.
			return tripsSelectors == null ? DateTime.MinValue : ((AGInterfaces.UI.ITripsSelector) tripsSelectors.Module).GetCurrentUDT(tripsSelectors.CreateShellProvider(Shell));
		}

		private int GetCurrentFileId()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// -1 is the file id returned when no trips selector is linked.
			return tripsSelectors == null ? -1 : ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).GetCurrentFileID(tripsSelectors.CreateShellProvider(Shell));
		}

		private ReportTimeSpan GetSelectedTimestamp()
		{
			var tripsSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
			// ReportTimeSpan.Empty is returned when no trips selector is linked.
			return tripsSelectors == null ? ReportTimeSpan.Empty : ((AGInterfaces.UI.ITripsSelector)tripsSelectors.Module).GetSelectedUDT(tripsSelectors.CreateShellProvider(Shell));
		}

		private void SendNewMessageToDeviceSelector()
		{
			var DSelectors = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
			// Does nothing when no device selector is linked, so the call can be made without
			// checking first.
			if (DSelectors != null)
				((AGInterfaces.UI.IDeviceSelector)DSelectors.Module).NewMessage(DSelectors.CreateShellProvider(Shell));
		}

		private bool HasDeviceSelector()
		{
			// ищем трипселектор
			var tripSelector = InstalledModule.GetModuleWhichLinkTo(typeof (IDeviceSelector));
			return tripSelector != null;
		}

		private bool HasGeoFenceSelector()
		{
			// ищем GeoFenceSelector
			var tripSelector = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
			return tripSelector != null;
		}

		/// <summary>
		/// The time span is found in two steps: this module to the trips selector, then the trips
		/// selector to its ITimeSpanSelector module.
		/// </summary>
		private ReportTimeSpan ResolveTimeSpan()
		{
			// ищем трипселектор
			var tripSelector = InstalledModule.GetModuleWhichLinkTo(typeof (ITripsSelector));
			if (tripSelector != null)
			{
				// ищем провайдер времени
				var timeSelectors = tripSelector.GetModuleWhichLinkTo(typeof (ITimeSpanSelector));
				if (timeSelectors != null)
				{
					return ((AGInterfaces.UI.ITimeSpanSelector) timeSelectors.Module).GetTimeSpan(timeSelectors.CreateShellProvider(Shell));
				}
			}
			// Reached when either step of the lookup finds no linked module.
			return ReportTimeSpan.Empty;
		}
	}
}
