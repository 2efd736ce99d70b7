using AGInterfaces;
using RennoNo.Module.Settings;

namespace RennoNo.Module
{
	public partial class DeviceDataLoaderModule
	{
		/// <summary>
		/// New settings of the module: its own (loading options), its class's and its panels' (window layouts), a device's class settings
		/// (data sorting, additional loading) and a device's own (its password).
		/// </summary>
		public virtual IAutoGRAPHSettings[] GetSettingsObject(IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
		{
			switch (type)
			{
				case SettingsType.Individual:
					if (element == ElementType.Module)
						return new IAutoGRAPHSettings[] { new ModIndSettings() };
					if (element == ElementType.Device || element == ElementType.Element)
						return new IAutoGRAPHSettings[] { new DevIndSettings() };
					break;
				case SettingsType.Common:
					if (element == ElementType.Module || element == ElementType.CommonSetts)
						return new IAutoGRAPHSettings[] { new ViewSettings() };
					if (element == ElementType.Device || element == ElementType.Group)
						return new IAutoGRAPHSettings[] { new DataSortSettings(), new AdditionalLoadingDevSettings() };
					break;
			}
			return null;
		}
	}
}
