/*
 * Resolves data-source tree nodes to device guids, remote host names and channel numbers, and
 * builds one proxied data loader per known host. CollectGroupGuids flattens a group, device or
 * channel node into device guids. GetHostName and ServerInfo.GetChanNum turn each guid into a host
 * and channel pair, which BuildLoaderMap groups by host. BuildIndexMap and BuildElementLabel map
 * channel numbers back to devices for display. ReleasePhotoRequests stops and forgets outstanding
 * photo requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using DataLoader;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	public partial class PhotoLoaderUC
	{
		public string GetHostName(Guid guid)
		{
			// Only the first DataSourceSettings and its first remote point are used; an empty
			// string means no host was found.
			IAutoGRAPHSettings[] settings = AutoGraphShell.GetMySettings(SettingsType.LayoutAG, ElementType.DataSource, guid, InheritType.Children);
			if (settings != null && Enumerable.Any(settings))
			{
				DataSourceSettings dsSettings = Enumerable.OfType<DataSourceSettings>(settings).FirstOrDefault();
				if (dsSettings != null)
				{
					HostEndPoint[] points = dsSettings.remotePoints;
					if (points != null && Enumerable.Any(points))
						return points[0].hostName;
				}
			}
			return string.Empty;
		}

		private Dictionary<IDataLoader, int[]> BuildLoaderMap(IEnumerable<Guid> guids)
		{
			// Guids with an empty host name are dropped, and channels are grouped per host, e.g.
			// three guids on host A and one on host B give two entries.
			HostSetting host;
			//сбор каналов
			var chans = guids.Select(x => new Tuple<string, int>(GetHostName(x), ServerInfo.GetChanNum(x))).Where(x => !string.IsNullOrEmpty(x.Item1))
							.ToList().GroupBy(x => x.Item1)
							.ToDictionary(g => g.Key, g => g.Select(x => x.Item2));
			var hosts = ServerInfo.GetServers();
			var ret = new Dictionary<IDataLoader, int[]>();
			foreach (var g in chans)
			{
				// A host missing from ServerInfo.GetServers is skipped, as is one whose proxied
				// loader comes back null.
				host = hosts.FirstOrDefault(x => x.HostName == g.Key);
				if (host != null)
				{
					var com = AutoGraphShell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(LoaderTypeMapper.MapVersion(host.Version), host.Host, host.Port, host.Login, host.Password, false), ProxyTarget.Remote);
					if (com != null)
						ret.Add(com, g.Value.ToArray());
				}
			}
			return ret;
		}

		private List<Guid> CollectGroupGuids(Guid guid = default(Guid))
		{
			if (AutoGraphShell == null)
				return null;
			// A default guid falls back to the current data-source group or device.
			if (guid == default(Guid))
				guid = AutoGraphShell.DevicesProvider.GetCurrentDSGroupOrDevice();

			var info = AutoGraphShell.GetElementNodeInfo(ElementType.DataSource, guid);
			var ret = new List<Guid>();
			switch (info.Type)
			{
				// Groups recurse into their children, and a channel adds its parent device; other
				// node types add nothing.
				case GroupNodeType.Group:
					if (info.Children != null)
					{
						foreach (var Child in info.Children)
							ret.AddRange(CollectGroupGuids(Child.GUID));
					}
					break;
				case GroupNodeType.Device:
					ret.Add(guid);
					break;
				case GroupNodeType.Channel:
					ret.Add(info.Parent.GUID);
					break;
			}
			return ret;
		}

		private Dictionary<int, Guid> BuildIndexMap(IEnumerable<Guid> devices)
		{
			var ret = new Dictionary<int, Guid>();
			
			foreach (var device in devices)
			{
				var chan = FindSerialNumber(device);
				
				// Devices without a number are skipped, and on a repeated number the first device
				// wins.
				if (chan != null && !ret.ContainsKey(chan.Value))
					ret.Add(chan.Value, device);
			}
			return ret;
		}
		/// <summary>
		/// Остановка активных запросов фотографий
		/// </summary>
		internal void ReleasePhotoRequests()
		{
			// Each request is stopped through the loader that issued it, and the list is then
			// cleared, so a second call sends nothing.
			foreach (Tuple<IDataLoader, PhotoRequestResult> t in PendingPhotoRequests)
				t.Item1.PhotoRequestChangeAsync(t.Item2, PhotoRequestType.Stop);

			PendingPhotoRequests.Clear();
		}

		private string BuildElementLabel(int chan, Dictionary<int, Guid> devices)
		{
			if (!devices.ContainsKey(chan))
				return "";

			Guid devGuid = devices[chan];

			string res = string.Empty;
			string acc = string.Empty;

			GroupOrElementInfo dev = AutoGraphShell.GetElementNodeInfo(ElementType.DataSource, devGuid);

			if (dev != null)
			{
				res = dev.Name;

				var accNum = new RegistryProperty(CameraSettings.PhotoAccoutNumber);
				AutoGraphShell.PropertiesRegistry.GetProps(ElementType.DataSource, devGuid, reqValues: accNum);
				acc = accNum.value is string ? (string)accNum.value : string.Empty;
			}

			// Gives the device name, a dash and then the account number, e.g. "Truck1-" when the
			// account value is not a string.
			return res + "-" + (string.IsNullOrEmpty(acc) ? "" : acc);
		}
	}
}
