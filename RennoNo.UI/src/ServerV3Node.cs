/*
 * Presents a version 3 server as a read-only list of DeviceFileList children held in a
 * BindingList, whose changes are forwarded through OnListChanged. LoadDevices pulls device batches
 * from a loader built with null credentials, wraps each device with this node's shell and with the
 * node itself as factory, and adds it, using Invoke when the synchronizing object requires it.
 * Shell and HostControl changes are pushed to every child already in the list.
 * FillIfNeededImplemented and Clear both empty the list, and Clear also marks the directory
 * collection as not loaded.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Form.ExplorerItems;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Universal;

#endregion

internal class ServerV3Node : ServerNodeBase
{
	private readonly ServerV3 serverV3;
	public ServerV3 TypedServer
	{
		get { return serverV3; }
	}

	public override AGInterfaces.UI.IAutoGRAPHShell Shell
	{
		get { return base.Shell; }
		set
		{
			if (ReferenceEquals(base.Shell, value)) // no need to do it if it has already been done.
			{
				return;
			}
			base.Shell = value;
			foreach (var device in devices)
			{
				device.Shell = base.Shell;
			}
		}
	}

	public override Control HostControl
	{
		get { return base.HostControl; }
		set
		{
			if (ReferenceEquals(base.HostControl, value)) // no need to do it if it has already been done.
			{
				return;
			}
			base.HostControl = value;
			foreach (var device in devices)
			{
				device.HostControl = HostControl;
			}
		}
	}

	public override Boolean IsReadOnly
	{
		get { return true; }
	}

	public override Int32 Count
	{
		get { return devices.Count; }
	}

	public override Object this[Int32 index]
	{
		get { return devices[index]; }
		set
		{
			VerifyUnlocked();
			devices[index] = (DeviceFileList)value;
		}
	}

	private readonly BindingList<DeviceFileList> devices = new BindingList<DeviceFileList>();

	public ServerV3Node(ServerV3 serverV3, IProxyDataLoaderCreator proxyDataLoaderCreator): base(typeof(DeviceFileList), serverV3, proxyDataLoaderCreator)
	{
		// Takes the typed view from ServerInstance, the base class's clone, so both names refer to
		// the same record rather than to the constructor argument.
		this.serverV3 = (ServerV3) ServerInstance;
		devices.ListChanged += OnListChanged;
	}

	protected override void FillIfNeededImplemented(ISynchronizeInvoke synchronizingObject)
	{
		if (synchronizingObject == null) // if we don't have an object we are sync wit, we just call Clear.
		{
			devices.Clear();
		}
		else
		{
			// Clears on the synchronizing object's thread when called from another thread;
			// otherwise clears directly.
			if (synchronizingObject.InvokeRequired)
			{
				synchronizingObject.Invoke(new Action(delegate
				{
					devices.Clear();
				}), null);
			}
			else
			{
				devices.Clear();
			}
		}
	}

	protected override void LoadDevices(ISynchronizeInvoke synchronizingObject, ManualResetEventSlim cancellation)
	{
		foreach (var Devices in CreateDataLoader(null).GetDevices(cancellation))
		{
			foreach (var device in Devices)
			{
				DeviceFileList element = new DeviceFileList(device) {Shell = Shell, Factory = this};

				// Adds are marshalled only while the node is not unlocked; when it is unlocked,
				// each add runs on the calling thread and a single Reset is raised once the batch
				// is done.
				if (!IsUnlocked && synchronizingObject != null && synchronizingObject.InvokeRequired)
				{
					synchronizingObject.Invoke(new Action(delegate
					{
						devices.Add(element);
					}), null);
				}
				else
				{
					devices.Add(element);
				}
			}
			if (IsUnlocked)
			{
				if (synchronizingObject != null)
				{
					if (synchronizingObject.InvokeRequired)
					{
						synchronizingObject.Invoke(new Action(delegate
						{
							OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
						}), null);
					}
					else
					{
						OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
					}
				}
				else
				{
					OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
				}
			}
			// Runs once per batch, after that batch's devices are already in the list.
			CheckSomeDataIsLoaded();
		}
	}

	public override IEnumerator GetEnumerator()
	{
		return devices.GetEnumerator();
	}

	public override Int32 IndexOf(Object o)
	{
		CheckNotEmpty();
		DeviceFileList device = o as DeviceFileList;
		// Objects that are not DeviceFileList can never be in the list, so they yield -1 without
		// taking the lock.
		if (device == null)
		{
			return -1;
		}
		lock (SyncRoot)
		{
			return devices.IndexOf(device);
		}
	}

	public override bool Contains(Object o)
	{
		CheckNotEmpty();
		DeviceFileList device = o as DeviceFileList;
		if (device == null)
		{
			return false;
		}
		lock (SyncRoot)
		{
			return devices.Contains(device);
		}
	}

	public override void Clear()
	{
		directoryCollectionState = DirectoryCollectionState.NotLoaded; // We need to say that we don't know what is file we have.
		devices.Clear();
	}

	public override void Initialize()
	{
	}
}
