using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using RennoNo.UI.Module.Form.ExplorerItems;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

/// <summary>An item in the list that all of the device nodes are in.</summary>
internal class DeviceFileList : DirectoryCollection, IDevice
{
    /// <summary>Caching place for <see cref="GroupName"/>.</summary>
    private string groupName;
    /// <summary>Caching place for <see cref="RegNumber"/>.</summary>
    private string regNumber;
    /// <summary>Caching place for <see cref="Name"/>.</summary>
    private string name;
    /// <summary>Caching place for <see cref="UniqueName"/>.</summary>
    private string uniqueName;
    /// <summary>Caching place for <see cref="DeviceRecord"/>.</summary>
    private readonly Device device;
    /// <summary>Caching place for <see cref="Factory"/>.</summary>
    private ServerNodeBase factory;
    /// <summary>Caching place for <see cref="User"/>.</summary>
    private IUser user;

    /// <summary>Reference to the device in the server.</summary>
    public Device DeviceRecord { get { return this.device; } }
    /// <summary>The server node that supplies the data loader for this item.</summary>
    public ServerNodeBase Factory
    {
        get { return this.factory; }
        set { this.factory = value; }
    }
    /// <summary>Current user that owns this item.</summary>
    public IUser User
    {
        get { return this.user; }
        set { this.user = value; }
    }
    
    #region IDevice interface

    /// <inheritdoc/>
    public override string Name
    {
        get { return this.name; }
        set
        {
            this.name = value;
            this.RaisePropertyChanged("Name");
        }
    }

    /// <inheritdoc/>
    public override string UniqueName
    {
        // Computed once from Name and SerialNumber on first read and kept; later changes to Name
        // do not refresh it. Serial 42 gives "Name (000042)".
        get { return this.uniqueName ?? (this.uniqueName = string.Format("{0} ({1:000000})", this.Name, this.SerialNumber)); }
    }

    /// <inheritdoc/>
    public string GroupName
    {
        get { return this.groupName; }
        set
        {
            // Skips the event when the value is unchanged, so bound views are not refreshed for
            // nothing.
            if (this.groupName == value) return;
            this.groupName = value;
            this.RaisePropertyChanged("GroupName");
        }
    }

    /// <inheritdoc/>
    public string RegNumber
    {
        get { return this.regNumber; }
        set
        {
            if (this.regNumber == value) return;
            this.regNumber = value;
            this.RaisePropertyChanged("RegNumber");
        }
    }

    /// <inheritdoc/>
    public int SerialNumber { get { return this.DeviceRecord.SerialNumber; } }

    /// <inheritdoc/>
    public string Password
    {
        get { return this.DeviceRecord.Password; }
        set
        {
            // The password is written straight into the shared device record, so every holder of
            // that record sees the change.
            this.DeviceRecord.Password = value;
            this.RaisePropertyChanged("Password");
        }
    }

    /// <inheritdoc/>
    public BillingState BillingState { get { return this.DeviceRecord.BillingState; } }

    /// <inheritdoc/>
    public override bool IsReadOnly { get { return true; } }

    #endregion

    /// <inheritdoc/>
    public override int Count { get { return this.items.Count; } }

    /// <inheritdoc/>
    public override object this[int index]
    {
        get { return this.items[index]; }
        set
        {
            this.ThrowIfDisposed();
            this.items[index] = (BinaryFileItem) value;
        }
    }

    /// <summary>List of items in this tree branch.</summary>
    private readonly BindingList<BinaryFileItem> items = new BindingList<BinaryFileItem>();

    /// <summary>Initializes a new instance of the <see cref="DeviceFileList"/> class.</summary>
    /// <param name="device">Reference to the device on the server.</param>
    public DeviceFileList(Device device) :base(typeof(BinaryFileItem))
    {
        if (device == null) throw new ArgumentNullException("device");
        this.device = device;
        this.items.ListChanged += this.items_ListChanged;
    }
    
    /// <inheritdoc/>
    protected override void SynchroDispose(ISynchronizeInvoke synchroInvoke)
    {
        // When called off the screen's thread, the clear is marshalled there so bound controls
        // only see list changes on their own thread.
        if (synchroInvoke != null && synchroInvoke.InvokeRequired) synchroInvoke.Invoke((Action)this.Dispose_, null);
        else this.items.Clear();
    }

    /// <inheritdoc/>
    protected override void LoadFiles(ISynchronizeInvoke synchroInvoke, ManualResetEventSlim eventSlim)
    {
        foreach (BinaryFile[] binaryFiles in this.GetFiles(eventSlim))
        {
            foreach (BinaryFile file in binaryFiles)
            {
                var binFile = new BinaryFileItem(file);
                // During bulk loading items are added directly without per-item marshalling; the
                // batch is announced afterwards through one list-changed event.
                if (!this.IsBulkLoading && (synchroInvoke != null) && synchroInvoke.InvokeRequired) synchroInvoke.Invoke((Action)(() => this.items.Add(binFile)), null);
                else this.items.Add(binFile);
            }
            // Empty batches produce no event and no progress tick.
            if (!binaryFiles.Any()) continue;
            if (!this.IsBulkLoading) continue;
            Action updateTreeItem;
            // A batch of one file is announced as a single added item at the last index; larger
            // batches force a full reset, so the view rebuilds once rather than per file.
            if (binaryFiles.Length == 1) updateTreeItem = this.UpdateTreeItem_;
            else updateTreeItem = this.UpdateTreeItemList_;
            if ((synchroInvoke != null) && synchroInvoke.InvokeRequired) synchroInvoke.Invoke(updateTreeItem, null);
            else updateTreeItem();
            // Progress advances once per non-empty batch during bulk loading, not once per file.
            this.ProgressTick();
        }
    }

    /// <summary>Retrieves the list of downloaded files for this device from the data loader of the owning server node.</summary>
    /// <returns>List of binary files for this device.</returns>
    private IEnumerable<BinaryFile[]> GetFiles(ManualResetEventSlim eventSlim)
    {
        // Passes null credentials when no user is set; the server node decides how to handle that.
        IDataLoader provider = this.Factory.CreateDataLoader(this.User == null ? null : this.User.UserCredentials);
        // With no data loader the device simply shows an empty list instead of failing.
        if (provider == null) return new BinaryFile[0][];
        var devices = new[] { this.DeviceRecord };
        // Valid, configuration and error files are requested in that order and merged with Union,
        // which drops batches equal to one already returned.
        return provider.GetFiles(RequestType.Download, RequestFileType.Valid, devices, eventSlim)
            .Union(provider.GetFiles(RequestType.Download, RequestFileType.Config, devices, eventSlim))
            .Union(provider.GetFiles(RequestType.Download, RequestFileType.Error, devices, eventSlim));
    }

    /// <inheritdoc/>
    public override IEnumerator GetEnumerator()
    {
        return this.items.GetEnumerator();
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Can be null.")]
    public override int IndexOf(object value)
    {
        this.VerifyState();
        // Anything that is not a file item, including null, cannot be in the list, so the lookup
        // is skipped.
        if (!(value is BinaryFileItem)) return -1;
        // The lookup is taken under the shared lock so it does not interleave with other code
        // holding the same lock.
        lock (this.SyncRoot)
        {
            return this.items.IndexOf((BinaryFileItem) value);
        }
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Can be null.")]
    public override bool Contains(object value)
    {
        this.VerifyState();
        // Null or foreign objects are reported as absent without searching.
        if (!(value is BinaryFileItem)) return false;
        lock (this.SyncRoot)
        {
            return this.items.Contains((BinaryFileItem) value);
        }
    }

    /// <summary>Handle the Dispose call when it's on the same thread as the associated form.</summary>
    private void Dispose_()
    {
        this.items.Clear();
    }
    /// <summary>Invoke a new item event.</summary>
    private void UpdateTreeItem_()
    {
        // Assumes the new item is the last one, which holds because files are only ever appended
        // while loading.
        this.RaiseListChangedEvents(new ListChangedEventArgs(ListChangedType.ItemAdded, this.items.Count - 1));
    }
    /// <summary>Invoke a list reset event.</summary>
    private void UpdateTreeItemList_()
    {
        this.RaiseListChangedEvents(new ListChangedEventArgs(ListChangedType.Reset, 0));
    }
}
