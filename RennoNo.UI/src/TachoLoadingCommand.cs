/*
 * Periodic task whose Reset asks the parallel task creator for tacho loading tasks over the server
 * device provider's kits, with CreateLoadingTask as the factory for each file manager and device
 * list. Any resulting tasks are wrapped in one FileLoadingTaskPool named with TaskName and added
 * to the loading task provider. Each Reset that finds tasks adds another pool, and nothing here
 * removes earlier ones. The constructor rejects null for each of its four dependencies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

internal class TachoLoadingCommand : PeriodicTaskBase
{
    private readonly ICommonFileProvider _commonFileProvider;
    private readonly IParallelTaskCreator _parallelTaskCreator;
    private readonly ServerDeviceProvider _serverDeviceProvider;
    private readonly IFileLoadingTaskProvider _fileLoadingTaskProvider;
    private IAutoGRAPHShell _shell;

    public IAutoGRAPHShell Shell
    {
        get { return _shell; }
        set { _shell = value; }
    }

    [Translatable]
    public string TaskName = StringLookup.cud(25080);

    public TachoLoadingCommand(ITimestamped timestamped, ICommonFileProvider commonFileProvider, IParallelTaskCreator parallelTaskCreator, ServerDeviceProvider serverDeviceProvider, IFileLoadingTaskProvider fileLoadingTaskProvider)
        : base(timestamped)
    {
        if (commonFileProvider == null)
        {
            throw new ArgumentNullException(StringLookup.cud(25054));
        }
        _commonFileProvider = commonFileProvider;

        if (parallelTaskCreator == null)
        {
            throw new ArgumentNullException(StringLookup.cud(24876));
        }
        _parallelTaskCreator = parallelTaskCreator;

        if (serverDeviceProvider == null)
        {
            throw new ArgumentNullException(StringLookup.cud(24888));
        }
        _serverDeviceProvider = serverDeviceProvider;

        if (fileLoadingTaskProvider == null)
        {
            throw new ArgumentNullException(StringLookup.cud(24853));
        }
        _fileLoadingTaskProvider = fileLoadingTaskProvider;
    }

    public override void Reset()
    {
        // The tasks are materialised once so that the emptiness check and the pool work on the
        // same array, instead of enumerating the creator's result twice.
        IFileLoadingTask[] tasks = _parallelTaskCreator.CreateTachoLoadingTask(_serverDeviceProvider.ServerKits, CreateLoadingTask, null).ToArray();
        if (!tasks.Any())
        {
            return;
        }
        var pool = new FileLoadingTaskPool(1, tasks) { Name = TaskName };
        _fileLoadingTaskProvider.Add(pool);
    }

    private IFileLoadingTask CreateLoadingTask(IFileManager fileManager, IList<Device> devices)
    {
        // Select is deferred, so serial numbers are read from devices when the sequence is
        // enumerated, not when the task is created.
        return new TachoLoadingTaskAll(fileManager, _commonFileProvider, devices.Select(device => device.SerialNumber));
    }
}
