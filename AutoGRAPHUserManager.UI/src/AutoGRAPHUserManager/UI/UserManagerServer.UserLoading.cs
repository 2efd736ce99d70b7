/*
 * Shows a selected user's details in the control and starts the background requests that go with
 * it. When the focused tree node changes, OnBeforeFocusNode moves the Selected flag between
 * UserItem entries. OnFocusedNodeChanged then clears the panel and requests the user, and a
 * FocusNodeState continuation handles the reply. LoadUser fills editors and device grids from a
 * ResponseUser. It then starts last-position and file-list requests. Their continuations run off
 * the UI thread and use Invoke to get back onto it. The methods share SelectedUser, userSerials
 * and dataLoader.
 */
namespace AutoGRAPHUserManager.UI
{
	using AGInterfaces;
	using DataLoader;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Nodes;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using AGInterfaces.Classes;
	
	public partial class UserManagerServer : UserControl
	{
		/// <summary>
		/// Leaves IsBusy set and applyButton disabled at the end, so the values just loaded are not
		/// yet counted as edits.
		/// </summary>
		private void LoadUser(ResponseUser user, string email)
		{
			DeviceFactory factory = new DeviceFactory();
			factory.owner = this;
			ClearUserDetails();
			IsBusy = true;
			domainEdit.Text = user.ParentLogin;
			loginEdit.Text = user.ShortLogin;
			loginEdit.Properties.ReadOnly = true;
			loginEdit.Enabled = true;
			passwordEdit.Tag = user.Hash;
			customRightsCheck.Checked = user.Rights.HasFlag(UserRights.Administrator);
			readRightCheck.Checked = user.Rights.HasFlag(UserRights.UnitControl);
			rightCheckThree.Checked = user.Rights.HasFlag(UserRights.SensorRead);
			editCheck.Checked = user.Rights.HasFlag(UserRights.ConfigurationWrite);
			exportCheck.Checked = user.Rights.HasFlag(UserRights.AssistanceAccess);
			// The export check and the email editor are enabled only when the loader's
			// capabilities include AssistanceAccess.
			exportCheck.Enabled = dataLoader.Capabilities.HasFlag(UserRights.AssistanceAccess);
			// This check is inverted: it is ticked when the UnitExcludeFromList flag is absent.
			deviceRightCheck.Checked = !user.Rights.HasFlag(UserRights.UnitExcludeFromList);

			// ActiveFrom fills the endDate/endTime editors. Its time part goes in as a TimeSpan,
			// or null when there is no date.
			activeFromCheck.Checked = endDateEdit.Enabled = endTimeEdit.Enabled = user.ActiveFrom.HasValue;
			endDateEdit.EditValue = user.ActiveFrom;
			endTimeEdit.EditValue = user.ActiveFrom.HasValue ? (TimeSpan?)user.ActiveFrom.Value.TimeOfDay : null;
			endDateEdit.Enabled = endTimeEdit.Enabled = user.ActiveFrom.HasValue;

			// ActiveTo fills the startDate/startTime editors in the same way.
			activeToCheck.Checked = startDateEdit.Enabled = startTimeEdit.Enabled = user.ActiveTo.HasValue;
			startDateEdit.EditValue = user.ActiveTo;
			startTimeEdit.EditValue = user.ActiveTo.HasValue ? (TimeSpan?)user.ActiveTo.Value.TimeOfDay : null;
			startDateEdit.Enabled = startTimeEdit.Enabled = user.ActiveTo.HasValue;

			emailEdit.Enabled = dataLoader.Capabilities.HasFlag(UserRights.AssistanceAccess);
			emailEdit.EditValue = email;

			flagsGroup.BeginUpdate();
			// The mapped checks are set only while the group is enabled; otherwise they are left
			// as they are.
			if (flagsGroup.Enabled)
			{
				foreach (KeyValuePair<CheckEdit, UserRights> pair in checkRightsMap)
				{
					pair.Key.Checked = user.Rights.HasFlag(pair.Value);
				}
			}
			flagsGroup.EndUpdate();

			// A user with no parent login is looked up under a resource string instead. First()
			// throws if GetUser returns no users.
			string parentLogin = string.IsNullOrEmpty(user.ParentLogin) ? StringResources.GetString(12177) : user.ParentLogin;
			userSerials = dataLoader.GetUser(new string[] { parentLogin }).First().Serials;
			// deviceGroups must be set before CreateDevice runs in the next statement.
			factory.deviceGroups = BuildElementMap();

			availableDeviceGrid.DataSource = user.Serials
				.Select(factory.CreateDevice)
				.OrderBy(DelegateCache.SharedInstance.GetDeviceId)
				.ToArray();

			// Distinct removes repeated values first, because ToDictionary throws on duplicate
			// keys. knownDevices must be filled before IsNewDevice filters the parent's serials
			// below.
			factory.knownDevices = user.Serials
				.Select(DelegateCache.SharedInstance.ClearSignBit)
				.Distinct()
				.ToDictionary(DelegateCache.SharedInstance.PassThroughId, DelegateCache.SharedInstance.PassThroughIdAlt);

			assignedGrid.DataSource = userSerials
				.Where(factory.IsNewDevice)
				.Select(factory.CreateDeviceLazy)
				.OrderBy(DelegateCache.SharedInstance.GetUnsignedDeviceId)
				.ToArray();

			weekScheduleButton.Tag = user.WeekSchedule;
			// Only serials passing IsPositive are kept. This list drives the last-position request
			// and the device file-list requests.
			SelectedUser.Serials = user.Serials.Where(DelegateCache.SharedInstance.IsPositive).ToArray();

			dataLoader.GetLastPositionAsync(SelectedUser.Serials.Select(DelegateCache.SharedInstance.CreateLastPosition))
				.ContinueWith(OnLastPositionsLoaded);

			LoadFileList((FileSource)fileSourceLookUp.EditValue);
			applyButton.Enabled = false;
		}

		/// <summary>
		/// Sends one request chosen by source: user files by login, device sources by the selected
		/// serials. Any other source sends nothing but still enables the lookup.
		/// </summary>
		private void LoadFileList(FileSource source)
		{
			UserItem user = SelectedUser;
			if (user == null)
			{
				fileSourceLookUp.Enabled = false;
				return;
			}

			switch (source)
			{
				case FileSource.User:
					dataLoader.GetFileListAsync(SelectedUser.Login).ContinueWith(OnFileListLoaded);
					break;
				case FileSource.Device:
				case FileSource.DeviceArchive:
				case FileSource.DeviceSettings:
				case FileSource.DeviceScripts:
					dataLoader.GetFileListAsync(SelectedUser.Serials, source).ContinueWith(OnMultiFileListLoaded);
					break;
			}

			fileSourceLookUp.Enabled = true;
		}

		/// <summary>
		/// Takes device nodes from the shell and pairs each with a serial. It groups them by
		/// serial, so each serial maps to one element even when several nodes share it.
		/// </summary>
		private Dictionary<int, GroupOrElementInfo> BuildElementMap()
		{
			GroupOrElementInfo[] nodes = shellProvider.GetElementNodes(ElementType.Device, default(Guid), true);
			return nodes
				.Where(DelegateCache.SharedInstance.IsGroupNode)
				.Select(PairWithSerial)
				.Where(DelegateCache.SharedInstance.HasSerial)
				.GroupBy(DelegateCache.SharedInstance.GetSerialValue)
				.ToDictionary(DelegateCache.SharedInstance.GetGroupKey, DelegateCache.SharedInstance.GetGroupFirstElement);
		}

		/// <summary>
		/// Runs on a thread-pool thread, because ContinueWith has no scheduler here. A fault shows
		/// a popup; otherwise Invoke builds the tree on the UI thread. A cancelled task is not
		/// faulted and goes on to BuildFileTree.
		/// </summary>
		private void OnFileListLoaded(Task<GetFileListResult> task)
		{
			FileListLoadState state = new FileListLoadState();
			state.Owner = this;
			state.FileListTask = task;
			if (state.FileListTask.IsFaulted)
			{
				shellProvider.ShowPopup(messageCaption, string.Format(StrCantReadFileList, state.FileListTask.Exception != null ? state.FileListTask.Exception.ToString() : StrInvalidResponse), false);
				return;
			}
			this.Invoke(new Action(state.BuildFileTree));
		}

		/// <summary>
		/// Same pattern as OnFileListLoaded, but for the per-serial dictionary of results.
		/// </summary>
		private void OnMultiFileListLoaded(Task<Dictionary<int, GetFileListResult>> task)
		{
			DeviceTreeLoader state = new DeviceTreeLoader();
			state.Owner = this;
			state.FileListsTask = task;
			if (state.FileListsTask.IsFaulted)
			{
				shellProvider.ShowPopup(messageCaption, string.Format(StrCantReadFileList, state.FileListsTask.Exception != null ? state.FileListsTask.Exception.ToString() : StrInvalidResponse), false);
				return;
			}
			this.Invoke(new Action(state.RebindDevices));
		}

		private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			FocusNodeState state = new FocusNodeState();
			state.Owner = this;
			TreeListNode node = e.Node;
			// Negative node Ids are skipped because node Ids index straight into the UserItem
			// array.
			if (node == null || e.Node.Id < 0)
			{
				return;
			}
			UserItem[] users = userTree.DataSource as UserItem[];
			if (users == null)
			{
				return;
			}
			state.User = users[e.Node.Id];
			if (state.User == null)
			{
				return;
			}
			ClearUserDetails();
			IsBusy = false;
			// The user whose login equals this resource string is not requested, so its details
			// stay cleared.
			if (state.User.Login != StringResources.GetString(12183))
			{
				dataLoader.GetUserAsync(new string[] { state.User.Login }).ContinueWith(state.OnUserLoaded);
			}
		}

		/// <summary>
		/// Keeps UserItem.Selected in step with focus: it clears the old node's entry before
		/// marking the new one.
		/// </summary>
		private void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
		{
			UserItem[] users = userTree.DataSource as UserItem[];
			if (users == null)
			{
				return;
			}
			TreeListNode oldNode = e.OldNode;
			if (oldNode != null && e.OldNode.Id >= 0)
			{
				users[e.OldNode.Id].Selected = false;
			}
			if (e.Node != null && e.Node.Id >= 0)
			{
				users[e.Node.Id].Selected = true;
			}
		}
	}
}
