/*
 * Builds a snapshot of one tree element, holding its id, name, parent name, serial, child nodes
 * and the first sort, source and device settings found in the given arrays, and turns it into a
 * ServerDeviceItem.
 */
using System;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	public sealed class GSFN_IntermediateItem
	{
		public readonly Guid id;
		public readonly int? serial;
		public readonly string name;
		public readonly string group;
		public readonly DataSortSettings settingsSort;
		public readonly DataSourceSettings settingsSource;
		public readonly DevIndSettings settingsDevice;
		public readonly GroupOrElementInfo[] childrens;

		public GSFN_IntermediateItem(GroupOrElementInfo from, int? serial, IAutoGRAPHSettings[] _grpDevIndSettings, IAutoGRAPHSettings[] devIndSettings, GroupOrElementInfo[] childrens = null)
		{
			id = from.GUID;
			name = from.Name;
			group = from.Parent != null ? from.Parent.Name : "";
			this.serial = serial;
			// Sort and source settings both come from the first array and device settings from the
			// second; a null array leaves those fields null.
			if (_grpDevIndSettings != null)
				settingsSort = _grpDevIndSettings.OfType<DataSortSettings>().FirstOrDefault();
			if (_grpDevIndSettings != null)
				settingsSource = _grpDevIndSettings.OfType<DataSourceSettings>().FirstOrDefault();
			if (devIndSettings != null)
				settingsDevice = devIndSettings.OfType<DevIndSettings>().FirstOrDefault();
			this.childrens = childrens;
		}

		public ServerDeviceItem ToServerDeviceItem()
		{
			// A null serial becomes 0, missing device settings give an empty password, and the
			// sort flag is true only when source settings, sort settings and sortData are all
			// present.
			return new ServerDeviceItem(id, serial.GetValueOrDefault(), name, group,
				settingsDevice == null ? "" : settingsDevice.password,
				settingsSource != null && settingsSort != null && settingsSort.sortData);
		}
	}
}
