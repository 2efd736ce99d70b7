/*
 * Builds file loading tasks over a list of server kits and returns them as a sequence. Each
 * overload takes a factory delegate that makes one task from a loader and a list of devices. The
 * general overloads also hand that factory a RequestFileType for each of the given file types,
 * while the photo overloads omit the type. Devices are narrowed either by an explicit list of ints
 * or by an optional predicate that defaults to null.
 */
using System;
using System.Collections.Generic;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using RennoNo.UI.Module.Loading.LoadingTask;

namespace RennoNo.UI.Module
{
	public interface IParallelTaskCreator
	{
		IEnumerable<IFileLoadingTask> CreateLoadingTasks(IList<ServerDeviceProvider.ServerKit> serverKits, RequestFileType[] fileTypes, Func<RequestFileType, IDataLoader, IList<Device>, IFileLoadingTask> createTask, IList<int> devices);
		IEnumerable<IFileLoadingTask> CreateLoadingTasks(IList<ServerDeviceProvider.ServerKit> serverKits, RequestFileType[] fileTypes, Func<RequestFileType, IDataLoader, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null);
		IEnumerable<IFileLoadingTask> CreatePhotoLoadingTask(IList<ServerDeviceProvider.ServerKit> serverKits, Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask, IList<int> devices);
		IEnumerable<IFileLoadingTask> CreatePhotoLoadingTask(IList<ServerDeviceProvider.ServerKit> serverKits, Func<IDataLoader, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null);
		/// <summary>
		/// Tacho and log tasks receive an IFileManager instead of an IDataLoader, and these two
		/// overloads accept only a predicate, never a device list.
		/// </summary>
		IEnumerable<IFileLoadingTask> CreateTachoLoadingTask(IList<ServerDeviceProvider.ServerKit> serverKits, Func<IFileManager, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null);
		IEnumerable<IFileLoadingTask> CreateLogLoadingTask(IList<ServerDeviceProvider.ServerKit> serverKits, Func<IFileManager, IList<Device>, IFileLoadingTask> createTask, Func<Device, bool> deviceFilter = null);
	}
}
