/*
 * Keeps a bindable list of server nodes and keeps each node's Shell and HostControl in step with
 * the collection's own. Each mutating member first calls the base Reset() and then changes the
 * list, mostly under SyncRoot. Lookups call EnsureLoaded first. Add refuses a server whose name or
 * address is already present, using FindConflicts, while Insert, the indexer and AddRange skip
 * that check. AddRange replaces the whole list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using AGInterfaces.UI;
using ServerProtocol.Structure;

using RennoNo.UI.Module.Form.ExplorerItems;



class DirectoryItemCollection : DirectoryCollection {
   private BindingList<ServerNodeBase> serverList = new BindingList<ServerNodeBase>();
   string name;

   /// <summary>
   /// Retrieves or sets the <see cref="AGInterfaces.UI.IAutoGRAPHShell"/> instance that contains
   /// this AutoGRAPHShell User Interface instance.
   /// </summary>
   public override IAutoGRAPHShell Shell {
      get { return base.Shell; }
      set {
         // An equal value returns early so the nodes are not reassigned; otherwise every current
         // node gets the new shell.
         if (base.Shell == value) return;
         base.Shell = value;

         foreach (ServerNodeBase directory in serverList)
            directory.Shell = this.Shell;
      }
   }


   /// <summary>
   /// Retrieves or sets the User Interface control context that is provided by the shell, if any.
   /// </summary>
   public override System.Windows.Forms.Control HostControl {
      get { return base.HostControl; }
      set {
         // The casts to object force a reference comparison, so only a different control instance
         // is passed down to the nodes.
         if (((object)base.HostControl) == ((object)value))
            return;

         base.HostControl = value;
         foreach (ServerNodeBase directory in serverList)
            directory.HostControl = this.HostControl;
      }
   }


   public override string Name {
      get { return name; }
      set {
         if (name == value) return;
         name = value;
         // Each real change of name, including to null, is followed by a SetDirectoryName call
         // with the query-server constant.
         SetDirectoryName(Constants.QueryServerDirectory);
      }
   }

   protected BindingList<ServerNodeBase> Items {
      get { return serverList; }
      set { serverList = value; }
   }

   /// <summary>
   /// Retrieves the number of servers.
   /// </summary>
   /// <value>
   /// When no servers are present, returns zero.
   /// </value>
   public override int Count {
      get { return serverList.Count; }
   }


   public override object this[int index] {
      get { return serverList[index]; }
      set {
         ServerNodeBase entry;
         this.Reset();

         entry = (ServerNodeBase)value;

         serverList[index] = entry;
      }
   }

   /// <summary>
   /// The collection starts in the Loaded state and forwards the list's change notifications to
   /// Items_ListChanged.
   /// </summary>
   public DirectoryItemCollection() : base(typeof(ServerNodeBase)) {
      this.State = DirectoryCollectionState.Loaded;
      this.Items.ListChanged += Items_ListChanged;
   }


   public override void RaiseReset(ISynchronizeInvoke sender) {
      // The sender is ignored, and handlers receive one Reset notification with index 0.
      this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
   }


   public override void Release() {
   }

   protected override void Reset(System.ComponentModel.ISynchronizeInvoke synchronizeInvoke) {
      // With no invoker, or when already on its thread, the list is cleared directly; otherwise
      // Invoke runs the clear synchronously on the invoker's thread.
      if (synchronizeInvoke == null || !synchronizeInvoke.InvokeRequired) {
         serverList.Clear();
         return;
      }
      else
         synchronizeInvoke.Invoke((Action)delegate { serverList.Clear(); }, null);
   }


   protected override void AwaitCompletion(System.ComponentModel.ISynchronizeInvoke synchronizeInvoke, System.Threading.ManualResetEventSlim resetEvent) {
   }

   public override System.Collections.IEnumerator GetEnumerator() {
      return serverList.GetEnumerator();
   }

   public override int IndexOf(object value) {
      this.EnsureLoaded();
      if (!(value is ServerNodeBase))
         return (-1);

      lock (SyncRoot) {
         ServerNodeBase exists = (ServerNodeBase)value;
         return (serverList.IndexOf(exists));
      }
   }

   public override int Add(object value) {
      this.Reset();
      ServerNodeBase addValue = value as ServerNodeBase;
      if (addValue == null)
         return (-1);


      // Is it a valid server?
      if (this.FindConflicts(addValue.ServerInstance) != 0)
         return (-1);
      // Reaching this point means no node shares the name or address. A server with an existing
      // node's name gets ServerNameMissMatch and returns -1 without being added.
      addValue.Shell = this.Shell;

      lock (SyncRoot) {
         serverList.Add(addValue);
         return (serverList.Count - 1);
      }
   }

   public override void Insert(int index, object value) {
      this.Reset();
      if (!(value is ServerNodeBase))
         return;

      lock (SyncRoot) {
         ServerNodeBase addValue = (ServerNodeBase)value;
         addValue.Shell = this.Shell;
         serverList.Insert(index, addValue);
      }
   }

   public override void Remove(object value) {
      this.Reset();
      if (!(value is ServerNodeBase))
         return;

      lock (SyncRoot) {
         ServerNodeBase removeValue = (ServerNodeBase)value;
         serverList.Remove(removeValue);
      }
   }

   public override void RemoveAt(int index) {
      this.Reset();
      lock (SyncRoot)
         serverList.RemoveAt(index);
   }

   public override void Clear() {
      this.Reset();
      // Reset(null) clears the list on the calling thread.
      this.Reset(null);
   }

   public override bool Contains(object value) {
      this.EnsureLoaded();
      if (!(value is ServerNodeBase))
         return false;

      lock (SyncRoot) {
         ServerNodeBase exists = (ServerNodeBase)value;
         return (serverList.Contains(exists));
      }
   }


   #region Methods
   public virtual void AddRange(IEnumerable<ServerNodeBase> items) {
      DirectoryItemCollection _this = this;
      DirectoryCollectionState originalState = DirectoryCollectionState.Loaded;

      _this.State = originalState;
      // Existing nodes are dropped first, so the call replaces the contents instead of appending
      // to them.
      _this.serverList.Clear();

      foreach (ServerNodeBase item in items) {
         item.Shell = this.Shell;
         serverList.Add(item);
         // Initialize runs only after the node has the shell and is in the list.
         item.Initialize();
      }
      this.State = DirectoryCollectionState.Loaded;
   }
   #endregion


   public IEnumerable<Server> GetServers() {
      // The method is lazy, so each enumeration yields CloneServer results for the nodes present
      // at that moment.
      foreach (ServerNodeBase item in serverList)
         yield return item.CloneServer();
   }

   /// <summary>
   /// Nodes whose address equals value's address are skipped, so the server being replaced does not
   /// conflict with itself, and the remaining nodes are checked against cmpValue. A null value
   /// falls back to checking every node. The flags are OR-ed, so both can be set.
   /// </summary>
   public ReplacingItemError FindConflicts(IServer value, IServer cmpValue) {
      ReplacingItemError error = ReplacingItemError.Success;
      if (value == null)
         return this.FindConflicts(cmpValue);


      foreach (ServerNodeBase item in serverList) {
         if (item.ServerInstance.Address.Equals(value.Address))
            continue;

         if (item.Name == cmpValue.Name)
            error |= ReplacingItemError.ServerNameMissMatch;

         if (item.Address.Equals(cmpValue.Address))
            error |= ReplacingItemError.ServerAddressMissMatch;
      }
      return (error);
   }

   public ReplacingItemError FindConflicts(IServer value) {
      ReplacingItemError error = ReplacingItemError.Success;

      // Every node is compared, using string equality for the name and Equals for the address;
      // Success means no flag was set.
      foreach (ServerNodeBase item in serverList) {
         if (item.Name == value.Name)
            error |= ReplacingItemError.ServerNameMissMatch;

         if (item.Address.Equals(value.Address))
            error |= ReplacingItemError.ServerAddressMissMatch;
      }
      return (error);
   }
}
