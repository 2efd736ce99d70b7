namespace AutoGRAPHShell.UI.Classes
{
	using System;
	using System.Linq;
	using System.Threading;
	using AutoGRAPHShell;
	using AGInterfaces;
	using Maler;


	/// <summary>
	/// Maler provider.
	/// </summary>
	public class MapAdapter : IMapAdapter
	{
		#region IMapAdapter

		/// <summary>
		/// Get vector map from Platon.
		/// </summary>
		/// <param name="shellProvider">Instance for object.</param>
		/// <param name="cancellationToken">Instance token.</param>
		/// <returns>Object is wrapper on VectorMap.</returns>
		public IVectorMap GetVectorMapPlaton(IAutoGRAPHShell shellProvider, CancellationToken cancellationToken)
		{
			VectorMapStreets result = null;

			((ShellProvider)shellProvider).InCrossWorking(() =>
			{
				InstalledModule module = (InstalledModule)((ShellProvider)shellProvider).settings.installedModules.FirstOrDefault(e => e.Module is AGInterfaces.UI.ISignalModuleMap);
				if (module != null)
				{
					result = ((AGInterfaces.UI.ISignalModuleMap)module.Module).GetVectorMapStreetsPlaton(
						module.CreateShellProvider(((ShellProvider)shellProvider)), cancellationToken);
				}
			}, typeof(IDeviceDataHandler));

			return result?.HandleVectorMap as IVectorMap;
		}

		/// <summary>
		/// Get all vector maps.
		/// </summary>
		/// <param name="shellProvider">Instance for object.</param>
		/// <param name="cancellationToken">Instance token.</param>
		/// <returns>Objects is wrapper on VectorMap.</returns>
		public IVectorMap[] GetVectorMaps(IAutoGRAPHShell shellProvider, CancellationToken cancellationToken)
		{
			VectorMapStreets[] result = null;

			((ShellProvider)shellProvider).InCrossWorking(() =>
			{
				InstalledModule module = (InstalledModule)((ShellProvider)shellProvider).settings.installedModules.FirstOrDefault(e => e.Module is AGInterfaces.UI.ISignalModuleMap);
				if (module != null)
				{
					result = ((AGInterfaces.UI.ISignalModuleMap)module.Module).GetVectorMapsStreets(
						module.CreateShellProvider(((ShellProvider)shellProvider)), cancellationToken);
				}
			}, typeof(IDeviceDataHandler));

			// Check data existance.
			if (result == null)
			{
				return null;
			}

			return result.Select(e => e?.HandleVectorMap as IVectorMap).ToArray();
		}

		/// <summary>
		/// Get vector of map.
		/// </summary>
		/// <param name="shellProvider">Instance for object.</param>
		/// <param name="fileName">Name of file with map data.</param>
		/// <param name="cancellationToken">Instance token.</param>
		/// <returns>Object is wrapper on VectorMap.</returns>
		public IVectorMap GetVectorMap(IAutoGRAPHShell shellProvider, string fileName, CancellationToken cancellationToken)
		{
			VectorMapStreets result = null;
			((ShellProvider)shellProvider).InCrossWorking(() =>
			{
				InstalledModule module = (InstalledModule)((ShellProvider)shellProvider).settings.installedModules.FirstOrDefault(e => e.Module is AGInterfaces.UI.ISignalModuleMap);
				if (module != null)
				{
					result = ((AGInterfaces.UI.ISignalModuleMap)module.Module).GetVectorMapStreets(
						module.CreateShellProvider(((ShellProvider)shellProvider)), fileName, cancellationToken);
				}
			}, typeof(IDeviceDataHandler));

			return result?.HandleVectorMap as IVectorMap;
		}

		#endregion
	}
}
