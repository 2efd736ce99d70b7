/*
 * Adds grid lookups and many small nested classes to the photo-loader user control. Each nested
 * class carries the state of one asynchronous step, such as a file-list or photo request, into the
 * task continuation that handles its result. Most continuations forward to ProcessFileListResponse
 * or ProcessPhotoRequest on the owning control, passing a shared guid map, a CountdownEvent and a
 * row-count dictionary. DelegateCache creates static LINQ filters and selectors on first use and
 * binds them to one shared instance. ButtonStateUpdater and the finishing steps set the toolbar,
 * cursor and log to match the control's lock state.
 */
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
public partial class PhotoLoaderUC : global::System.Windows.Forms.UserControl
{
   /// <summary>
   /// Returns a (host name, serial number) pair only when both lookups succeed. It returns null if
   /// either is missing, and DelegateCache's tuple IsEntryPresent filter drops such null entries.
   /// Item2 holds the serial number, so selectors that read Item2 get serials.
   /// </summary>
   global::System.Tuple<string, int> GetHostEntry(global::System.Guid selGuid)
   {
      int? num = this.FindSerialNumber(selGuid);
      string serverName = this.GetHostName(selGuid);
      if (!num.HasValue || string.IsNullOrEmpty(serverName))
      {
         return (global::System.Tuple<string, int>)null;
      }
      return new global::System.Tuple<string, int>(serverName, num.Value);
   }
   
   /// <summary>
   /// The argument is a row handle of photoGridView, not a position in any photo list.
   /// </summary>
   object GetRowObject(int source)
   {
      return this.photoGridView.GetRow(source);
   }
   
   /// <summary>
   /// Looks up the grid row handle of a given data object, the inverse of GetRowObject.
   /// </summary>
   int FindRowHandle(PhotoInfoExt phi)
   {
      return this.photoGridView.FindRow(phi);
   }
   
   /// <summary>
   /// The `as` cast gives a null Item2 when the row at i is not a PhotoInfoExt. The tuple
   /// IsEntryPresent filter in DelegateCache allows for that null.
   /// </summary>
   global::System.Tuple<int, PhotoInfoExt> GetIndexedRow(int i)
   {
      return new global::System.Tuple<int, PhotoInfoExt>(i, this.photoGridView.GetRow(i) as PhotoInfoExt);
   }
   
   /// <summary>
   /// Applies the isLocked flag to toolbar items and the grid; set isLocked before calling
   /// UpdateButtonStates.
   /// </summary>
   sealed class ButtonStateUpdater
   {
      public PhotoLoaderUC Owner;
      public bool isLocked;
      
      internal void UpdateButtonStates()
      {
         bool isEnabled;
         // These three items need the control unlocked and at least one data row. For example,
         // unlocked with 0 rows leaves them disabled.
         Owner.firstItem.Enabled = isEnabled = Owner.secondItem.Enabled = Owner.removeItem.Enabled = !this.isLocked && Owner.photoGridView.DataRowCount > 0;
         // These items depend only on the lock, so they stay enabled on an empty grid.
         Owner.groupItem.Enabled = isEnabled = Owner.sendItem.Enabled = Owner.infoSelectorItem.Enabled = !this.isLocked;
         // This item works the other way round: it is enabled only while an operation holds the
         // lock.
         Owner.lockedItem.Enabled = this.isLocked;
         // modeItem is shown only during a locked operation and hidden otherwise.
         Owner.modeItem.Visibility = this.isLocked ? global::DevExpress.XtraBars.BarItemVisibility.Always : global::DevExpress.XtraBars.BarItemVisibility.Never;
         // Editing and the cursor change with the lock: no cell edits and the app-starting cursor
         // while busy.
         Owner.photoGridView.OptionsBehavior.Editable = !this.isLocked;
         Owner.photoGrid.Cursor = this.isLocked ? global::System.Windows.Forms.Cursors.AppStarting : global::System.Windows.Forms.Cursors.Default;
      }
   }
   
   /// <summary>
   /// Holds one host name with its serial numbers. MatchesHost picks the HostSetting whose Host
   /// equals that name, using ordinal, case-sensitive string equality.
   /// </summary>
   sealed class RequestContext
   {
      public global::System.Collections.Generic.KeyValuePair<string, global::System.Collections.Generic.IEnumerable<int>> hostGroup;
      
      internal bool MatchesHost(AGInterfaces.HostSetting hs)
      {
         return hs.Host == this.hostGroup.Key;
      }
   }
   
   /// <summary>
   /// Static delegate fields start null, and each is created on first use and stored for reuse. All
   /// of them point at methods of the one DelegateTargets instance, which has no fields, so one
   /// instance serves every call.
   /// </summary>
   [global::System.Serializable]
   sealed class DelegateCache
   {
      public static readonly PhotoLoaderUC.DelegateCache DelegateTargets = new PhotoLoaderUC.DelegateCache();
      public static global::System.Func<global::System.Tuple<string, int>, bool> NonNullEntryFilter;
      public static global::System.Func<global::System.Tuple<string, int>, string> EntryHostSelector;
      public static global::System.Func<global::System.Linq.IGrouping<string, global::System.Tuple<string, int>>, string> GroupHostSelector;
      public static global::System.Func<global::System.Tuple<string, int>, int> EntryPortSelector;
      public static global::System.Func<global::System.Linq.IGrouping<string, global::System.Tuple<string, int>>, global::System.Collections.Generic.IEnumerable<int>> GroupPortsSelector;
      public static global::System.Func<global::System.Collections.Generic.KeyValuePair<global::DataLoader.IDataLoader, int[]>, int> LoaderItemCountSelector;
      public static global::System.Func<global::DataLoader.PhotoListEntry, bool> NotLoadedListEntryFilter;
      public static global::System.Func<global::System.Collections.Generic.KeyValuePair<int, int>, int> PairValueSelector;
      public static global::System.Func<PhotoInfoExt, bool> OnDeviceFilter;
      public static global::System.Func<PhotoInfoExt, global::DataLoader.IDataLoader> PhotoLoaderSelector;
      public static global::System.Func<global::System.Linq.IGrouping<global::DataLoader.IDataLoader, PhotoInfoExt>, global::DataLoader.IDataLoader> LoaderGroupKeySelector;
      public static global::System.Func<PhotoInfoExt, PhotoInfoExt> PhotoIdentity;
      public static global::System.Func<global::System.Linq.IGrouping<global::DataLoader.IDataLoader, PhotoInfoExt>, global::System.Collections.Generic.List<PhotoInfoExt>> LoaderGroupPhotoList;
      public static global::System.Func<PhotoInfoExt, bool> SelectedFilter;
      public static global::System.Func<PhotoInfoExt, int> SerialSelector;
      public static global::System.Func<PhotoInfoExt, int> SerialNoSelector;
      public static global::System.Func<global::System.Linq.IGrouping<int, PhotoInfoExt>, int> SerialGroupKeySelector;
      public static global::System.Func<PhotoInfoExt, PhotoInfoExt> SerialPhotoIdentity;
      public static global::System.Func<global::System.Linq.IGrouping<int, PhotoInfoExt>, global::System.Collections.Generic.List<PhotoInfoExt>> SerialGroupPhotoList;
      public static global::System.Func<PhotoInfoExt, bool> SelectedPhotoFilter;
      public static global::System.Func<PhotoInfoExt, global::System.DateTime> CaptureTimeSelector;
      public static global::System.Func<PhotoInfoExt, bool> SelectedFilterAlt;
      public static global::System.Func<PhotoInfoExt, global::System.DateTime> CaptureTimeSelectorAlt;
      public static global::System.Func<PhotoInfoExt, bool> OnDeviceStatusFilter;
      public static global::System.Func<PhotoInfoExt, bool> OnServerFilter;
      public static global::System.Func<PhotoInfoExt, global::DataLoader.IDataLoader> PhotoLoaderSelectorAlt;
      public static global::System.Func<global::System.Linq.IGrouping<global::DataLoader.IDataLoader, PhotoInfoExt>, global::DataLoader.IDataLoader> LoaderGroupKeySelectorAlt;
      public static global::System.Func<PhotoInfoExt, PhotoInfoExt> PhotoIdentityAlt;
      public static global::System.Func<global::System.Linq.IGrouping<global::DataLoader.IDataLoader, PhotoInfoExt>, global::System.Collections.Generic.List<PhotoInfoExt>> LoaderGroupPhotoListAlt;
      public static global::System.Func<PhotoInfoExt, global::DataLoader.ResponseFileItem> FileItemSelector;
      public static global::System.Func<PhotoInfoExt, bool> SelectedPhotoFilterAlt;
      public static global::System.Func<global::System.Tuple<int, PhotoInfoExt>, bool> TupleSelectedFilter;
      public static global::System.Func<global::System.Tuple<int, PhotoInfoExt>, bool> TupleSelectedFilterAlt;
      
      /// <summary>
      /// Drops the null entries that GetHostEntry returns when a host or serial is missing.
      /// </summary>
      internal bool IsEntryPresent(global::System.Tuple<string, int> p)
      {
         return p != null;
      }
      
      internal string GetEntryHost(global::System.Tuple<string, int> server)
      {
         return server.Item1;
      }
      
      internal string GetGroupHost(global::System.Linq.IGrouping<string, global::System.Tuple<string, int>> group)
      {
         return group.Key;
      }
      
      /// <summary>
      /// Maps a host group to the Item2 values of its entries, the shape of
      /// RequestContext.hostGroup's value. Select is deferred, so the values are read only when the
      /// result is enumerated.
      /// </summary>
      internal global::System.Collections.Generic.IEnumerable<int> SelectGroupPorts(global::System.Linq.IGrouping<string, global::System.Tuple<string, int>> group)
      {
         global::System.Linq.IGrouping<string, global::System.Tuple<string, int>> entries = group;
         global::System.Func<global::System.Tuple<string, int>, int> portSelector;
         // This lazy-cache pattern repeats below: read the static field, and only if it is null
         // build the delegate and store it.
         if ((portSelector = PhotoLoaderUC.DelegateCache.EntryPortSelector) == null)
         {
            portSelector = (PhotoLoaderUC.DelegateCache.EntryPortSelector = new global::System.Func<global::System.Tuple<string, int>, int>(PhotoLoaderUC.DelegateCache.DelegateTargets.GetEntryPort));
         }
         return entries.Select(portSelector);
      }
      
      internal int GetEntryPort(global::System.Tuple<string, int> hostArray)
      {
         return hostArray.Item2;
      }
      
      /// <summary>
      /// The array overload returns the number of ids the loader was given. For example, a loader
      /// with {4, 7, 9} yields 3.
      /// </summary>
      internal int CountLoaderItems(global::System.Collections.Generic.KeyValuePair<global::DataLoader.IDataLoader, int[]> group)
      {
         return group.Value.Count();
      }
      
      internal bool IsNotLoaded(global::DataLoader.PhotoListEntry e)
      {
         return !e.Loaded;
      }
      
      /// <summary>
      /// Unlike the array overload of the same name, this returns the pair's stored Value as is.
      /// For example, the pair (5, 3) yields 3.
      /// </summary>
      internal int CountLoaderItems(global::System.Collections.Generic.KeyValuePair<int, int> node)
      {
         return node.Value;
      }
      
      /// <summary>
      /// Needs a non-null Loader as well as OnDevice status, so a photo with no loader is never
      /// picked for device download.
      /// </summary>
      internal bool IsOnDevice(PhotoInfoExt phi)
      {
         return phi.Loader != null && phi.Status == PhotoStatuses.OnDevice;
      }
      
      internal global::DataLoader.IDataLoader GetLoader(PhotoInfoExt phi)
      {
         return phi.Loader;
      }
      
      internal global::DataLoader.IDataLoader GetGroupHost(global::System.Linq.IGrouping<global::DataLoader.IDataLoader, PhotoInfoExt> group)
      {
         return group.Key;
      }
      
      /// <summary>
      /// Copies a loader's photos into a new List in group order, so callers get a stable list
      /// instead of a deferred group.
      /// </summary>
      internal global::System.Collections.Generic.List<PhotoInfoExt> ToLoaderPhotoList(global::System.Linq.IGrouping<global::DataLoader.IDataLoader, PhotoInfoExt> group)
      {
         global::System.Linq.IGrouping<global::DataLoader.IDataLoader, PhotoInfoExt> photos = group;
         global::System.Func<PhotoInfoExt, PhotoInfoExt> identity;
         if ((identity = PhotoLoaderUC.DelegateCache.PhotoIdentity) == null)
         {
            identity = (PhotoLoaderUC.DelegateCache.PhotoIdentity = new global::System.Func<PhotoInfoExt, PhotoInfoExt>(PhotoLoaderUC.DelegateCache.DelegateTargets.IdentityPhoto));
         }
         return photos.Select(identity).ToList();
      }
      
      internal PhotoInfoExt IdentityPhoto(PhotoInfoExt e)
      {
         return e;
      }
      
      /// <summary>
      /// Unlike IsOnDevice, this checks the Selected flag and skips the Loader null test.
      /// </summary>
      internal bool IsSelectedOnDevice(PhotoInfoExt phi)
      {
         return phi.Selected && phi.Status == PhotoStatuses.OnDevice;
      }
      
      internal int GetSerialNo(PhotoInfoExt e)
      {
         return e.SerialNo;
      }
      
      /// <summary>
      /// Returns the same value as GetSerialNo; the two back separate cached delegates.
      /// </summary>
      internal int GetSerialNumber(PhotoInfoExt phi)
      {
         return phi.SerialNo;
      }
      
      /// <summary>
      /// This overload, for groups keyed by serial number, returns the serial key.
      /// </summary>
      internal int GetGroupHost(global::System.Linq.IGrouping<int, PhotoInfoExt> group)
      {
         return group.Key;
      }
      
      /// <summary>
      /// Copies a serial-number group into a new List, as ToLoaderPhotoList does for loader groups.
      /// </summary>
      internal global::System.Collections.Generic.List<PhotoInfoExt> ToSerialPhotoList(global::System.Linq.IGrouping<int, PhotoInfoExt> group)
      {
         global::System.Linq.IGrouping<int, PhotoInfoExt> photos = group;
         global::System.Func<PhotoInfoExt, PhotoInfoExt> identity;
         if ((identity = PhotoLoaderUC.DelegateCache.SerialPhotoIdentity) == null)
         {
            identity = (PhotoLoaderUC.DelegateCache.SerialPhotoIdentity = new global::System.Func<PhotoInfoExt, PhotoInfoExt>(PhotoLoaderUC.DelegateCache.DelegateTargets.IdentityBySerial));
         }
         return photos.Select(identity).ToList();
      }
      
      internal PhotoInfoExt IdentityBySerial(PhotoInfoExt e)
      {
         return e;
      }
      
      internal bool IsSelected(PhotoInfoExt p)
      {
         return p.Selected;
      }
      
      internal global::System.DateTime GetCaptureTime(PhotoInfoExt p)
      {
         return p.DT;
      }
      
      internal bool IsSelectedPhoto(PhotoInfoExt p)
      {
         return p.Selected;
      }
      
      internal global::System.DateTime GetCaptureTimeValue(PhotoInfoExt p)
      {
         return p.DT;
      }
      
      /// <summary>
      /// Status alone decides here; Loader is not tested, unlike IsOnDevice and IsOnServer.
      /// </summary>
      internal bool IsOnDeviceStatus(PhotoInfoExt p)
      {
         return p.Status == PhotoStatuses.OnDevice;
      }
      
      /// <summary>
      /// Server-side counterpart of IsOnDevice: a loader must be present and the status must be
      /// OnServer.
      /// </summary>
      internal bool IsOnServer(PhotoInfoExt phi)
      {
         return phi.Loader != null && phi.Status == PhotoStatuses.OnServer;
      }
      
      internal global::DataLoader.IDataLoader GetPhotoLoader(PhotoInfoExt phi)
      {
         return phi.Loader;
      }
      
      internal global::DataLoader.IDataLoader GetServerLoaderGroupKey(global::System.Linq.IGrouping<global::DataLoader.IDataLoader, PhotoInfoExt> group)
      {
         return group.Key;
      }
      
      /// <summary>
      /// Copies a server loader group into a new List, using its own cached identity delegate.
      /// </summary>
      internal global::System.Collections.Generic.List<PhotoInfoExt> ToServerPhotoList(global::System.Linq.IGrouping<global::DataLoader.IDataLoader, PhotoInfoExt> group)
      {
         global::System.Linq.IGrouping<global::DataLoader.IDataLoader, PhotoInfoExt> photos = group;
         global::System.Func<PhotoInfoExt, PhotoInfoExt> identity;
         if ((identity = PhotoLoaderUC.DelegateCache.PhotoIdentityAlt) == null)
         {
            identity = (PhotoLoaderUC.DelegateCache.PhotoIdentityAlt = new global::System.Func<PhotoInfoExt, PhotoInfoExt>(PhotoLoaderUC.DelegateCache.DelegateTargets.IdentityServerPhoto));
         }
         return photos.Select(identity).ToList();
      }
      
      internal PhotoInfoExt IdentityServerPhoto(PhotoInfoExt e)
      {
         return e;
      }
      
      internal global::DataLoader.ResponseFileItem GetFileItem(PhotoInfoExt e)
      {
         return e.FileItem;
      }
      
      internal bool IsSelectedServer(PhotoInfoExt p)
      {
         return p.Selected;
      }
      
      /// <summary>
      /// Keeps grid rows that hold a photo not yet Loaded. For example, (2, null) is false, and (2,
      /// a photo with Loaded status) is false.
      /// </summary>
      internal bool IsEntryPresent(global::System.Tuple<int, PhotoInfoExt> e)
      {
         return e.Item2 != null && e.Item2.Status != PhotoStatuses.Loaded;
      }
      
      /// <summary>
      /// Reads Item2 with no null test, so it must run only on tuples that the IsEntryPresent
      /// overload above has accepted.
      /// </summary>
      internal bool IsSelectedTuplePhoto(global::System.Tuple<int, PhotoInfoExt> e)
      {
         return e.Item2.Selected;
      }
   }
   
   /// <summary>
   /// Finishes a load on the UI thread. InvokeRefresh has a task-continuation signature, ignores
   /// the task, and runs RunExpandSequence through Owner.Invoke, which waits until that runs.
   /// </summary>
   sealed class RefreshContext
   {
      public PhotoLoaderUC Owner;
      public global::System.Collections.Generic.Dictionary<int, global::System.Guid> guidsByIndex;
      public global::System.Action refreshAction;
      
      internal void InvokeRefresh(global::System.Threading.Tasks.Task t)
      {
         // The refresh delegate is made once and kept in refreshAction, so repeated completions
         // reuse it.
         this.Owner.Invoke(this.refreshAction ?? (this.refreshAction = this.RunExpandSequence));
      }
      
      internal void RunExpandSequence()
      {
         // Groups are expanded before the control is unlocked, so the user sees the full tree when
         // input is allowed again.
         this.Owner.photoGridView.ExpandAllGroups();
         this.Owner.LockedState = false;
         this.Owner.AppendLogMessage(this.Owner.str_OperationComplete);
      }
   }
   
   /// <summary>
   /// One per load operation. Every file-list and photo continuation of that operation shares the
   /// same countdown, row counts and refresh context.
   /// </summary>
   sealed class LoadContext
   {
      public global::System.Threading.CountdownEvent completion;
      public global::System.Collections.Generic.Dictionary<int, int> rowCounts;
      public PhotoLoaderUC.RefreshContext context;
   }
   
   sealed class FileListContext2
   {
      public global::DataLoader.IDataLoader loader;
      public PhotoLoaderUC.LoadContext session;
      
      /// <summary>
      /// Continuation for a loader's file-list task; it hands the result to the owner with the
      /// operation's shared guid map and countdown.
      /// </summary>
      internal void OnFileListLoaded(global::System.Threading.Tasks.Task<global::System.Collections.Generic.Dictionary<int, global::DataLoader.GetFileListResult>> t)
      {
         this.session.context.Owner.ProcessFileListResponse(t, this.session.context.guidsByIndex, this.loader, this.session.completion);
      }
   }
   
   sealed class PhotoRequestContext
   {
      public int serial;
      public PhotoLoaderUC.FileListContext2 parent;
      
      /// <summary>
      /// Forwards one serial's photo request result with an empty file name, drawing loader and
      /// shared state from the parent context.
      /// </summary>
      internal void OnPhotoRequestCompleted(global::System.Threading.Tasks.Task<global::DataLoader.PhotoRequestResult> t)
      {
         this.parent.session.context.Owner.ProcessPhotoRequest(t, this.serial, this.parent.loader, string.Empty, this.parent.session.context.guidsByIndex, this.parent.session.completion, this.parent.session.rowCounts);
      }
   }
   
   /// <summary>
   /// Holds the full state of a per-serial photo request in one object rather than reaching through
   /// parent contexts.
   /// </summary>
   sealed class RequestContext2
   {
      public PhotoLoaderUC owner;
      public int serial;
      public global::DataLoader.IDataLoader loader;
      public global::System.Collections.Generic.Dictionary<int, global::System.Guid> guidsByIndex;
      public global::System.Threading.CountdownEvent completion;
      public global::System.Collections.Generic.Dictionary<int, int> rowCounts;
      
      /// <summary>
      /// Assigns DataSource again before RefreshDataSource, so the grid binds to the current
      /// LoadedPhotos collection.
      /// </summary>
      internal void RefreshGrid()
      {
         this.owner.photoGrid.DataSource = this.owner.LoadedPhotos;
         this.owner.photoGrid.RefreshDataSource();
      }
      
      /// <summary>
      /// Finds this serial's photos that are still marked LoadingFromDevice.
      /// </summary>
      internal bool IsLoadingSerial(PhotoInfoExt phi)
      {
         return phi.SerialNo == this.serial && phi.Status == PhotoStatuses.LoadingFromDevice;
      }
      
      internal void OnLoadCompleted(global::System.Threading.Tasks.Task<global::DataLoader.PhotoRequestResult> t)
      {
         // Passes a fixed literal as the file-name argument, where sibling contexts pass an empty
         // string or their own fileName field.
         this.owner.ProcessPhotoRequest(t, this.serial, this.loader, "start by 3 November 2016", this.guidsByIndex, this.completion, this.rowCounts);
      }
   }
   
   /// <summary>
   /// Pairs a finished request result with its request context, so DeviceItemContext can read both
   /// when building photos.
   /// </summary>
   sealed class ResultContext
   {
      public global::DataLoader.PhotoRequestResult result;
      public PhotoLoaderUC.RequestContext2 context;
   }
   
   sealed class StatusContext
   {
      public string fileName;
      public PhotoLoaderUC.ResultContext parent;
      
      /// <summary>
      /// Same forwarding as OnLoadCompleted, but passes this context's fileName.
      /// </summary>
      internal void OnRequestCompleted(global::System.Threading.Tasks.Task<global::DataLoader.PhotoRequestResult> t)
      {
         this.parent.context.owner.ProcessPhotoRequest(t, this.parent.context.serial, this.parent.context.loader, this.fileName, this.parent.context.guidsByIndex, this.parent.context.completion, this.parent.context.rowCounts);
      }
   }
   
   sealed class DeviceItemContext
   {
      public string firstName;
      public string secondName;
      public PhotoLoaderUC.ResultContext context;
      
      internal PhotoInfoExt CreateDevicePhoto(global::DataLoader.PhotoListEntry pe)
      {
         // The serial, loader and result come from the nested contexts; the two names come from
         // this object.
         PhotoInfoExt phii = new PhotoInfoExt(pe, this.context.context.serial, this.firstName, this.secondName, this.context.context.loader, this.context.result);
         // Status is set after construction, so every photo built here reports OnDevice whatever
         // the constructor chose.
         phii.Status = PhotoStatuses.OnDevice;
         return phii;
      }
   }
   
   sealed class DeviceMarkContext
   {
      public int serial;
      
      /// <summary>
      /// Same test as RequestContext2.IsLoadingSerial, but the serial is stored directly on this
      /// object.
      /// </summary>
      internal bool IsLoadingSerialPhoto(PhotoInfoExt phi)
      {
         return phi.SerialNo == this.serial && phi.Status == PhotoStatuses.LoadingFromDevice;
      }
   }
   
   /// <summary>
   /// Server-side file-list state: the loader whose file list is being turned into photos, and a
   /// grid rebind.
   /// </summary>
   sealed class FileListContext
   {
      public global::DataLoader.IDataLoader loader;
      public PhotoLoaderUC owner;
      public global::System.Action refreshAction;
      
      internal void RefreshGrid()
      {
         this.owner.photoGrid.DataSource = this.owner.LoadedPhotos;
         this.owner.photoGrid.RefreshDataSource();
      }
   }
   
   sealed class FileItemContext
   {
      public global::System.Collections.Generic.KeyValuePair<int, global::DataLoader.GetFileListResult> serverFile;
      public string firstName;
      public string secondName;
      public PhotoLoaderUC.FileListContext context;
      
      internal PhotoInfoExt CreateServerPhoto(global::DataLoader.ResponseFileItem fi)
      {
         // serverFile.Key goes in the constructor slot that CreateDevicePhoto fills with the
         // serial.
         PhotoInfoExt returnValue0 = new PhotoInfoExt(fi, this.serverFile.Key, this.firstName, this.secondName, this.context.loader);
         // As with device photos, OnServer status is forced after construction.
         returnValue0.Status = PhotoStatuses.OnServer;
         return returnValue0;
      }
   }
   
   sealed class RequestContext3
   {
      public PhotoLoaderUC owner;
      public global::System.Collections.Generic.Dictionary<int, global::System.Guid> guidsByIndex;
      public global::System.Threading.CountdownEvent completion;
      
      /// <summary>
      /// Ignores the task and does not go through Owner.Invoke, so it runs on whichever thread the
      /// continuation is scheduled on. It unlocks, logs completion, and then calls
      /// ReleasePhotoRequests.
      /// </summary>
      internal void RunSyncSequence(global::System.Threading.Tasks.Task t)
      {
         this.owner.LockedState = false;
         this.owner.AppendLogMessage(this.owner.str_OperationComplete);
         this.owner.ReleasePhotoRequests();
      }
   }
   
   /// <summary>
   /// Links one loader to the shared RequestContext3 of a multi-loader request.
   /// </summary>
   sealed class LoaderBatch
   {
      public global::DataLoader.IDataLoader loader;
      public PhotoLoaderUC.RequestContext3 context;
   }
   
   sealed class RequestWindow
   {
      public global::System.DateTime fromDate;
      public global::System.DateTime toDate;
      public int serial;
      public global::System.Collections.Generic.Dictionary<int, int> rowCounts;
      public PhotoLoaderUC.LoaderBatch state;
      public global::System.Func<PhotoInfoExt, bool> filter;
      
      internal bool IsWithinDateRange(PhotoInfoExt phi)
      {
         // Both ends are inclusive. For example, a window of 10:00 to 12:00 keeps a photo taken at
         // exactly 12:00.
         return phi.DT >= this.fromDate && phi.DT <= this.toDate;
      }
      
      internal void OnDateRequestCompleted(global::System.Threading.Tasks.Task<global::DataLoader.PhotoRequestResult> t)
      {
         // Forwards with an empty file name and this window's own rowCounts, while the guid map
         // and countdown come from the shared context.
         this.state.context.owner.ProcessPhotoRequest(t, this.serial, this.state.loader, string.Empty, this.state.context.guidsByIndex, this.state.context.completion, this.rowCounts);
      }
   }
   
   /// <summary>
   /// Tracks one download batch. remainingCount counts outstanding fetches; processedCount and
   /// totalCount drive the progress percentage. A null completion means the batch is standalone and
   /// finishes itself; otherwise it signals the countdown.
   /// </summary>
   sealed class DownloadState
   {
      public global::System.Threading.CountdownEvent completion;
      public int processedCount;
      public PhotoLoaderUC owner;
      public int totalCount;
      public global::System.Collections.Generic.List<PhotoInfoExt> photos;
      public int remainingCount;
      public global::DataLoader.FileProgressDelegate progress;
      public global::System.Action<global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::DataLoader.GetFileItem>>> onFilesFetched;
      
      internal bool WaitForProgress(string target, int progress, int curBytes, int mapBytes, object userState)
      {
         // Progress is reported only for standalone batches. A file counts as done when curBytes
         // equals mapBytes, and totalCount must be positive for the percentage to be meaningful.
         if (this.completion == null)
         {
            if (curBytes == mapBytes)
            {
               this.processedCount++;
            }
            // Integer percentage, truncated. For example, 3 of 8 files gives 37.5, which reports
            // as 37.
            this.owner.InvokeOnUi((int)((double)this.processedCount / (double)this.totalCount * 100d));
         }
         // Gives up the rest of the time slice so other threads, such as the UI, can run between
         // progress callbacks.
         global::System.Threading.Thread.Sleep(0);
         // WaitOne(0) tests without blocking. The result is true while CancelSignal is unset and
         // false once it is set.
         return !this.owner.CancelSignal.WaitOne(0);
      }
      
      internal void OnFileItemsFetched(global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::DataLoader.GetFileItem>> t)
      {
         // Reading Result rethrows if the fetch task faulted, so no file is saved and
         // remainingCount is not decremented in that case.
         global::System.Collections.Generic.IEnumerator<global::DataLoader.GetFileItem> ie = t.Result.GetEnumerator();
         try
         {
            while (ie.MoveNext())
            {
               PhotoLoaderUC.FileNameContext nameContext = new PhotoLoaderUC.FileNameContext();
               nameContext.fileItem = ie.Current;
               // Matches a fetched item to a photo by exact, case-sensitive full file name, taking
               // the first match. Items with no matching photo are skipped.
               PhotoInfoExt fik = global::System.Linq.Enumerable.FirstOrDefault(this.photos, new global::System.Func<PhotoInfoExt, bool>(nameContext.MatchesFileName));
               if (fik != null)
               {
                  this.owner.SavePhotoFile(nameContext.fileItem, fik);
               }
            }
         }
         finally
         {
            if (ie != null)
            {
               ie.Dispose();
            }
         }
         // Each completed fetch decrements the counter, and only the one that brings it to zero
         // runs the finishing step.
         this.remainingCount--;
         if (this.remainingCount == 0)
         {
            // Standalone finish: unlock, log, reset progress to 0, move focus to the path column,
            // and refresh. Inside a larger operation it only signals the countdown and leaves
            // finishing to the waiter.
            if (this.completion == null)
            {
               this.owner.LockedState = false;
               this.owner.AppendLogMessage(this.owner.str_OperationComplete);
               this.owner.InvokeOnUi(0);
               this.owner.photoGridView.FocusedColumn = this.owner.pathColumn;
               this.owner.photoGrid.RefreshDataSource();
               return;
            }
            this.completion.Signal();
         }
      }
   }
   
   sealed class FileNameContext
   {
      public global::DataLoader.GetFileItem fileItem;
      
      internal bool MatchesFileName(PhotoInfoExt fi)
      {
         // Exact string comparison of the photo's full path with the fetched item's name.
         return fi.FullFileName == this.fileItem.FileName;
      }
   }
   
   sealed class StatusUpdateState
   {
      public PhotoLoaderUC owner;
      public int value;
      
      /// <summary>
      /// Copies value into the mode bar item's editor; run it on the UI thread.
      /// </summary>
      internal void ApplyEditValue()
      {
         this.owner.modeItem.EditValue = this.value;
      }
   }
   
   sealed class RowRefreshContext
   {
      public PhotoLoaderUC owner;
      public int row;
      
      internal void RefreshRowEditor()
      {
         // Refreshes the active editor first and then the row, so the row redraws with the
         // editor's current value.
         this.owner.photoGridView.RefreshEditor(true);
         this.owner.photoGridView.RefreshRow(this.row);
      }
   }
}

}
