/*
 * Keeps one DeviceCollection per user of a server with users, in a BindingList filled from
 * server.Users in the constructor, and serves it through the list members of ServerNodeBase. Shell
 * and Host changes are passed down to every entry, and CloneServer turns the entries back into a
 * ServerWithUsers copy. Add, Insert, Remove, RemoveAt, Clear and the indexer setter call
 * SchemeEventRaise first. IndexOf and Contains call SchemeReadEventRaise. The list members other
 * than Clear and the indexer change or read Entries under SyncRoot.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Form.ExplorerItems;
using ServerProtocol.Structure;

class ServerUserCollection : ServerNodeBase, IServerWithUsers
{
    readonly BindingList<DeviceCollection> _Entries = new BindingList<DeviceCollection>();

    public ServerWithUsers Server { get; }

    protected BindingList<DeviceCollection> Entries { get => _Entries; }

    /// <summary>The server's accounts (those activated and deactivated together).</summary>
    public System.Collections.Generic.IEnumerable<DeviceCollection> Content => Entries;
    public System.Collections.Generic.IEnumerable<DeviceCollection> ContentCheckable => Entries;

    public override AGInterfaces.UI.IAutoGRAPHShell Shell
    {
        get => base.Shell;
        set
        {
            // An unchanged shell returns early, so the entries are not reassigned.
            if (Shell == value)
            {
                return;
            }

            base.Shell = value;
            // Entries read Shell back from the base, so they get whatever base.Shell now returns.
            foreach (DeviceCollection i in Entries)
            {
                i.Shell = Shell;
            }
        }
    }

    public override Control Host
    {
        get => base.Host;
        set
        {
            if (Host == value)
            {
                return;
            }

            base.Host = value;
            foreach (DeviceCollection i in Entries)
            {
                i.ParentControl = Host;
            }
        }
    }

    public override int Count { get => Entries.Count; }

    public override object this[int index]
    {
        get => Entries[index];
        set
        {
            DeviceCollection user;

            // The scheme event is raised before the cast. A value that is not a DeviceCollection
            // throws only after that, and the entry is stored without setting its Shell or
            // DeviceSource or checking its name.
            SchemeEventRaise();
            user = (DeviceCollection)value;
            Entries[index] = user;
        }
    }

    public ServerUserCollection(ServerWithUsers server, IProxyDataLoaderCreator proxyDataLoaderCreator) :
        base(typeof(DeviceCollection), server, proxyDataLoaderCreator)
    {
        // Read back from the base's ServerInstance and cast, so Server is the instance the base
        // holds.
        Server = (ServerWithUsers)ServerInstance;
        foreach (User i in server.Users)
        {
            // Entries follow the order of server.Users. Shell and DeviceSource are left for
            // Initialize to set.
            var user = new DeviceCollection(i);
            Entries.Add(user);
        }

        DirectoryCollectionState = RennoNo.UI.Module.Form.ExplorerItems.DirectoryCollectionState.Loaded;
        // Subscribed after the initial fill, so the constructor's own adds raise no
        // Entries_ListChanged.
        Entries.ListChanged += Entries_ListChanged;
    }

    public override void OnSyncReset(ISynchronizeInvoke invoker)
    {
        RaiseListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
    }

    public override void OnInitialized()
    {
    }

    protected override void ExplorerContainerReset(ISynchronizeInvoke invoker)
    {
        // When the invoker needs a thread switch, the clear runs through DoReload on the invoker's
        // thread. Otherwise it runs here.
        if (invoker != null && invoker.InvokeRequired)
        {
            Action action = DoReload;
            invoker.Invoke(action, null);
            return;
        }
        Entries.Clear();
    }

    void DoReload()
    {
        Entries.Clear();
    }

    protected override void OnSyncCompleted(ISynchronizeInvoke invoker, ManualResetEventSlim manualResetEventSlim)
    {
    }

    public override IEnumerator GetEnumerator()
    {
        return Entries.GetEnumerator();
    }

    public override int IndexOf(object value)
    {
        SchemeReadEventRaise();
        var item = value as DeviceCollection;
        if (item == null)
        {
            return -1;
        }

        int result;
        lock (SyncRoot)
        {
            result = Entries.IndexOf(item);
        }

        return result;
    }

    public override int Add(object value)
    {
        var index = -1;

        SchemeEventRaise();
        var item = value as DeviceCollection;
        if (item == null)
        {
            return index;
        }

        // A name already held by any entry makes Add return -1 without adding.
        if (CanAdd(item) != ReplacingItemError.None)
        {
            return index;
        }

        // Set before the item joins the list, so it already knows its shell and source when
        // listed.
        item.Shell = Shell;
        item.DeviceSource = this;

        lock (SyncRoot)
        {
            Entries.Add(item);
            // Read under the same lock as the add, so the index is the appended item's position.
            index = Entries.Count - 1;
        }

        return index;
    }

    public override void Insert(int index, object value)
    {
        SchemeEventRaise();
        var item = value as DeviceCollection;
        if (item == null)
        {
            return;
        }

        lock (SyncRoot)
        {
            // Unlike Add, Insert does not check names, so it can place a second entry with an
            // existing name.
            item.Shell = Shell;
            Entries.Insert(index, item);
            item.DeviceSource = this;
        }
    }

    public override void Remove(object value)
    {
        SchemeEventRaise();
        var item = value as DeviceCollection;
        if (item == null)
        {
            return;
        }

        lock (SyncRoot)
        {
            Entries.Remove(item);
        }
    }

    public override void RemoveAt(int index)
    {
        SchemeEventRaise();
        lock (SyncRoot)
        {
            Entries.RemoveAt(index);
        }
    }

    public override void Clear()
    {
        SchemeEventRaise();
        // A null invoker makes ExplorerContainerReset clear Entries on the calling thread.
        ExplorerContainerReset(null);
    }

    public override bool Contains(object value)
    {
        SchemeReadEventRaise();
        var item = value as DeviceCollection;
        if (item == null)
        {
            return false;
        }

        bool result;
        lock (SyncRoot)
        {
            result = Entries.Contains(item);
        }

        return result;
    }

    public override void Initialize()
    {
        foreach (DeviceCollection i in Entries)
        {
            i.Shell = Shell;
            i.DeviceSource = this;
        }
    }

    public override ServerProtocol.Structure.Server CloneServer()
    {
        ServerWithUsers result;

        result = (ServerWithUsers)base.CloneServer();
        // The clone's users are rebuilt from the entries, one CloneUser each in entry order, so
        // users held only by the base clone are dropped.
        result.Users.Clear();
        foreach (DeviceCollection i in Entries)
        {
            result.Users.Add(i.CloneUser());
        }

        return result;
    }

    public ReplacingItemError CanReplace(IUser previous, IUser next)
    {
        var result = ReplacingItemError.None;
        foreach (DeviceCollection i in Entries)
        {
            // Skipping previous lets an entry keep its own name: with entries A and B, replacing A
            // by a user named A yields None, and by one named B yields NameInDirectory.
            if (i.Equals(previous))
            {
                continue;
            }

            if (i.Name == next.Name)
            {
                result |= ReplacingItemError.NameInDirectory;
            }
        }

        return result;
    }

    public ReplacingItemError CanAdd(IUser user)
    {
        var result = ReplacingItemError.None;
        foreach (DeviceCollection i in Entries)
        {
            // Every entry is checked, so an empty collection always yields None.
            if (i.Name == user.Name)
            {
                result |= ReplacingItemError.NameInDirectory;
            }
        }

        return result;
    }
}
