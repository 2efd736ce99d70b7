/*
 * Lists the devices that one server user can reach as DeviceFileList children, loaded batch by
 * batch from DeviceSource's data loader. LoadDevices pulls batches from GetDeviceSets and builds
 * one child per device, with this collection as the child's User. It adds each child either
 * directly or through the given synchronizing invoker. GetDeviceSets prompts for credentials
 * through the shell when the password is missing or the server answers Unauthorized, and it throws
 * OperationCanceledException if the prompt returns no user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces.UI;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Form.ExplorerItems
{
    internal class DeviceCollection : ActivatableItem, IUser, IActivatable
    {
        public ServerUserCollection   DeviceSource    { get => _deviceSource;                                        set { _deviceSource        = value; OnPropertyChanged(nameof(DeviceSource));    } }
        /// <summary>
        /// UserCredentials and IsActive live on CurrentUser, so setting them changes the clone, not
        /// the User passed to the constructor.
        /// </summary>
        public IUserCredentials       UserCredentials { get => CurrentUser.UserCredentials;                          set { CurrentUser.UserCredentials = value; OnPropertyChanged(nameof(UserCredentials)); } }
        public bool                   IsActive        { get => CurrentUser.IsActive;                                 set { CurrentUser.IsActive = value; OnPropertyChanged(nameof(IsActive));        } }
        /// <summary>
        /// The setter ignores its value, so the name always comes from CurrentUser.
        /// </summary>
        public override       string       Name            { get => CurrentUser.Name; set {} }

        /// <summary>
        /// Setting an equal shell does nothing. A new shell is copied to every child already
        /// listed, and LoadDevices hands it to children created later.
        /// </summary>
        public override   IAutoGRAPHShell Shell           { get => base.Shell;           set { if (base.Shell           == value) { return; } base.Shell           = value;       foreach (DeviceFileList n in _innerList) { n.Shell           = base.Shell;           } } }
        public override   Control         ParentControl   { get => base.ParentControl;   set { if (base.ParentControl   == value) { return; } base.ParentControl   = value;       foreach (DeviceFileList n in _innerList) { n.ParentControl   = ParentControl;        } } }

        public override bool IsReadOnly => true;

        public override int    Count        => _innerList.Count;

        public override object this[int index] { get => _innerList[index]; set { CheckReadOnly(); _innerList[index] = (DeviceFileList)value; } }

        public User CurrentUser => _currentUser;

        private ServerUserCollection _deviceSource;

        private readonly User                   _currentUser;

        private readonly BindingList<DeviceFileList> _innerList = new BindingList<DeviceFileList>();

        public DeviceCollection(User user) : base(typeof(DeviceFileList)) 
        {
            if (user == null) { throw new ArgumentNullException(nameof(user)); }

            // The collection stores the result of Clone rather than the User that was passed in.
            _currentUser         = (User)user.Clone(); 
            _innerList.ListChanged += _innerList_ListChanged;
        }

        /// <summary>
        /// Clears the list on the new synchronizing object's thread when it requires invoking, and
        /// otherwise clears it on the caller's thread.
        /// </summary>
        protected override void OnSyncRootChanged(ISynchronizeInvoke newSync) { if (newSync?.InvokeRequired ?? false) { newSync.Invoke(new Action(SyncedClear), null); return; } _innerList.Clear(); }

        protected override void LoadDevices(ISynchronizeInvoke syncInvoker, ManualResetEventSlim pauseEvent) 
        {
            foreach (Device[] deviceSet in GetDeviceSets(pauseEvent))
            {
                foreach (Device device in deviceSet) 
                {
                    DeviceFileList deviceFileList = new DeviceFileList(device) { Shell = Shell, Factory = DeviceSource, User = this };
                    // While the contents are loading, children are added on the loading thread
                    // even when the invoker requires invoking. Outside that state, each add is
                    // marshalled when needed.
                    if (DirState != DirectoryCollectionState.ContentsLoading && (syncInvoker?.InvokeRequired ?? false)) { syncInvoker.Invoke(new Action(() => _innerList.Add(deviceFileList)), null); } else { _innerList.Add(deviceFileList); }
                }
                // In the loading state, listeners get a single Reset notification per batch,
                // marshalled when needed.
                if (DirState == DirectoryCollectionState.ContentsLoading) { if (syncInvoker?.InvokeRequired ?? false) { syncInvoker.Invoke(new Action(() => OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0))), null); } else { OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0)); } } 
                OnContentsPartLoaded();
            }
        }

        private IEnumerable<Device[]> GetDeviceSets(ManualResetEventSlim pauseEvent)
        {
            //If we don't have any login credentials, attempt to get them from the user
            BasicUserCredentials bUser = UserCredentials as BasicUserCredentials;

            // ReSharper disable once InvertIf
            if (bUser != null && bUser.Password == null)
            {
                User user = (User) Shell.InvokeMethod(new Func<User>(() => SetupUserForm.CreateCorrectUser(Shell, ((ServerNodeBase)DeviceSource).ProxyLoaderCreator, DeviceSource, this, false, ParentControl)));
                // A null result ends the load with OperationCanceledException.
                if (user == null) { throw new OperationCanceledException(); }
                UserCredentials = user.UserCredentials;
            }

            try { return DeviceSource.CreateDataLoader(UserCredentials).GetDevices(pauseEvent); }
            catch (DataLoaderException ex) 
            { 
                // Only Unauthorized leads to a new prompt. Any other loader error is rethrown
                // unchanged.
                if (ex.ErrorCode != ServerErrorCode.Unauthorized) { throw; } 
                User user = (User)Shell.InvokeMethod(new Func<User>(() => SetupUserForm.CreateCorrectUser(Shell, ((ServerNodeBase)DeviceSource).ProxyLoaderCreator, DeviceSource, null, true, ParentControl)));
                if (user == null) { throw new OperationCanceledException(); }
                UserCredentials = user.UserCredentials;
                // Retries with the new credentials. Each further rejection prompts again, so this
                // recurses until the loader accepts them or the prompt returns null.
                return GetDeviceSets(pauseEvent);
            }
        }

        public override IEnumerator GetEnumerator()        => _innerList.GetEnumerator();
        /// <summary>
        /// Both lookups first check that the directory is loaded. They return -1 or false for
        /// objects that are not a DeviceFileList, and they search under SyncRoot.
        /// </summary>
        public override int         IndexOf(object value)  { CheckDirIsLoaded();  if (!(value is DeviceFileList dir)) { return -1; } lock (SyncRoot) { return _innerList.IndexOf(dir);   } }
        public override bool        Contains(object value) { CheckDirIsLoaded();  if (!(value is DeviceFileList dir)) { return false; } lock (SyncRoot) { return _innerList.Contains(dir); } }

        /// <summary>
        /// Marks the collection NotLoaded before emptying it.
        /// </summary>
        public override void Clear() { currentState = DirectoryCollectionState.NotLoaded; _innerList.Clear(); }

        public User CloneUser() => (User) CurrentUser.Clone();

        #region Function piping

        private void SyncedClear()
        {
            _innerList.Clear();
        }

        #endregion
    }
}
