/*
 * Shows a chosen tachograph file and downloads files from a server. For a file it works out
 * activities per day and binds them to fy, then fills the header labels and hy from the parsed
 * data when validation passed. Downloads start from a module implementing IServerInfo: the
 * LoadFromServer dialog picks work per loader, and each loader fetches its files asynchronously
 * behind its own progress popup, with completion sent back to the UI thread through Invoke.
 * MonitorFileList polls on its caller's thread every five seconds until fa is set, which
 * StopServerRequest or a polling error does.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHTacho.UI;
using DataLoader;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Tacho;
using Tachograph;

namespace AutoGRAPHTacho.UI
{
	/// <summary>
	/// Main panel with grid view files
	/// </summary>
	public partial class MainPanel : ModuleControl
	{
		/// <summary>
		/// Event handling loading files to grid
		/// </summary>
		private void DFileInfoSelected(DFileInfo fileInfo, bool keepFilter)
		{
			// Everything is cleared first, so a null file or a file without From leaves nothing
			// from the previous file on screen.
			fy.DataSource = null;
			fy.Enabled = false;
			hy.DataSource = null;
			ht.Text = hu.Text = hv.Text = hw.Text = "";

			// Passing null to both handlers clears the current filter and place data.
			if (fileInfo == null || fileInfo.From == null)
			{
				UpdateDataGridFilterChanged(null);
				OnPlacesLoaded(null, false);
				return;
			}

			// Each calculated day is wrapped in a DFileItemDay, so fy receives one row per day.
			var calculated = Tacho.ExtendersPublic.CalculateActivities(fileInfo.From);

			var dfis = calculated.Select(i => new DFileItemDay(i)).ToArray();

			fy.DataSource = dfis;

			// With keepFilter true, the current filter and places stay as they are. Otherwise the
			// activities of all days, flattened, become the new set.
			if (keepFilter == false)
			{
				var items = dfis.SelectMany(i => i.Activities).ToArray();

				OnPlacesLoaded(items, true);
				UpdateDataGridFilterChanged(items);
			}

			// Only the Ok state fills the detail labels and hy. The two invalid states set only
			// the hx text.
			switch (fileInfo.From.IsValid)
			{
				case DDDValidation.Ok:
					hx.Text = str_StateOK;

					var src = fileInfo.From;

					// Each label falls back to str_NoDataItem when its source value is missing or
					// empty.
					ht.Text = (src.ICC != null && string.IsNullOrEmpty(src.ICC.CardApprovalNumber) == false) ? src.ICC.CardApprovalNumber : str_NoDataItem;
					hu.Text = (string.IsNullOrEmpty(src.DriverName) == false) ? src.DriverName : str_NoDataItem;
					hv.Text = (src.DrivingLicense != null) ? src.DrivingLicense.IssuedNation + "/" + src.DrivingLicense.Number : str_NoDataItem;

					// "d" is the short date pattern of the current culture.
					hw.Text = (src.CurrentUsages == null || src.CurrentUsages.OpenTime == null) ? str_NoDataItem : src.CurrentUsages.OpenTime.Value.ToString("d");

					// Null place records are dropped and the rest are sorted by DT. A missing list
					// gives an empty array, not null.
					hy.DataSource = (src.Places == null || src.Places.Items == null) ? new PlaceItem[0] :
									 src.Places.Items.Where(i => i != null).Select(i => new PlaceItem(i)).OrderBy(i => i.DT).ToArray();

					break;
				case DDDValidation.InvalidSignature:
					hx.Text = str_StateInvalidSign;
					break;
				case DDDValidation.InvalidStructure:
					hx.Text = str_StateInvalidStructure;
					break;
			}

			fy.Enabled = true;
		}

		/// <summary>
		/// Event handling through click on item update filtered data grid
		/// </summary>
		private void DayRelatedFilterClick(object sender, ItemClickEventArgs e)
		{
			// The cast gives null when nothing is bound, for example after a null file was
			// selected.
			var data = fy.DataSource as DFileItemDay[];

			if (data == null)
				return;

			// When fx is not down, the activities of all days are used. When it is down, only the
			// focused day's items are used, passed with false.
			if (fx.Down == false)
			{
				var value = data.SelectMany(i => i.Activities).ToArray();

				OnPlacesLoaded(value, true);
				UpdateDataGridFilterChanged(value);
			}
			else
			{
				var interestingDataSet = fz.GetFocusedRow() as DFileItemDay;

				if (interestingDataSet == null)
					return;

				OnPlacesLoaded(interestingDataSet.From.Items, false);
				UpdateDataGridFilterChanged(interestingDataSet.From.Items);
			}
		}

		/// <summary>
		/// Event handling through click start loading files from server
		/// </summary>
		private void StartLoadingFiles(object sender, ItemClickEventArgs e)
		{
			// Guid.Empty means no module implements IServerInfo.
			Guid moduleId = eq.GetModulesGuidArray(i => i is IServerInfo).FirstOrDefault();

			if (moduleId == Guid.Empty)
			{
				XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, str_NoModule);
				return;
			}

			var serverEnvironment = eq.GetModuleInfo(moduleId).module as IServerInfo;

			if (serverEnvironment == null)
			{
				XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, str_NoModule);
				return;
			}

			// A missing module, a module that is not IServerInfo and an empty loader list all show
			// the same str_NoModule message.
			var loaders = serverEnvironment.GetLoaders().ToArray();

			if (loaders.Any() == false)
			{
				XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, str_NoModule);
				return;
			}

			var hierarchy = eq.GetElementNodes(ElementType.Vehicle, Guid.Empty, true);

			var frm = new LoadFromServer(eq);

			eq.TranslateForm(frm);

			// Create turns hierarchy nodes into dialog items, and nodes it maps to null are
			// dropped.
			frm.Init(hierarchy.Select(Create).Where(i => i != null).ToArray(), loaders);

			if (frm.ShowDialog() != DialogResult.OK)
				return;

			// DownloadFiles only starts asynchronous work, so the deletion below begins before the
			// downloads finish.
			if (frm.work.Any() == true)
			{
				DownloadFiles(frm.work);
			}

			if (frm.doDelete.Any() == true)
			{
				DeleteFile(frm.doDelete);
			}
		}

		/// <summary>
		/// Downloading selected files from server
		/// </summary>
		/// <param name="work">dictionary from server loaders</param>
		private void DownloadFiles(Dictionary<IServerLoader, List<ENode>> work)
		{
			foreach (var item in work)
			{
				// Each loader gets its own popup and its own download.
				var progressExecute = eq.CreateAsyncPopup();

				var configuration = item.Key.GetServerInfo();

				var selectedFileOnServer = item.Value.SelectMany(i => i.GetServerFileItems()).ToArray();

				// Each item is tagged with its index, so 0 to n-1 in order. The cast throws if an
				// item is not a GetFileItem.
				for (var i = 0; i != selectedFileOnServer.Length; i++)
				{
					((DataLoader.GetFileItem)selectedFileOnServer[i]).Tag = i;
				}

				// Size is shown in kilobytes. For example, files of 2048, 1024 and 1024 bytes give
				// 4096 / 1024.0 = 4, formatted with appCostFormat in the invariant culture.
				progressExecute.Show(configuration.Host + ConstantStorage.appMainPort + configuration.Port,
					string.Format(str_Downloading, selectedFileOnServer.Length,
									(selectedFileOnServer.Sum(i => i.Size) / 1024.0).ToString(ConstantStorage.appCostFormat, CultureInfo.InvariantCulture)),
					hl.Caption);

				var dataLoader = LoaderHelper.CreateDataLoader(configuration, eq.ProxyProvider);

				dataLoader.GetFileAsync(selectedFileOnServer, (fileName, currentProgress, total, overallProgress, state1) =>
					{
						progressExecute.Value = (int)state1;
						return !progressExecute.CancelRequested;
					}).ContinueWith((t) =>
					{
						progressExecute.Value = 0;
						// The continuation may run off the UI thread, so test is called through
						// Invoke.
						Invoke(new Action(() => test(t, progressExecute)));
					});

				// The popup maximum is the number of files.
				progressExecute.Maximum = selectedFileOnServer.Length;
				progressExecute.Value = 0;
			}
		}

		/// <summary>
		/// Polls the file list of the selected nodes until the request is closed
		/// </summary>
		/// <param name="loader">server data loader</param>
		/// <param name="nodes">selected nodes</param>
		private void MonitorFileList(DddLoader loader, ENode[] nodes)
		{
			// Reset stops an earlier Set from ending the loop at once.
			fa.Reset();

			TimeSpan stop = TimeSpan.FromSeconds(5);

			var allSelectedItems = nodes.Select(i => i.Serial.Value).ToArray();

			// The five-second timeout sets the polling interval, and the loop ends as soon as fa
			// is set.
			while (fa.WaitOne(stop) == false)
			{
				try
				{
					var requestResult = loader.GetFileList(allSelectedItems, FileSource.Tacho);

					// Only serials with at least one file are kept.
					var converted = requestResult.Where(i => i.Value.Any()).ToDictionary(i => i.Key, i => i.Value.ToArray());

					bool result = requestResult.Values.SelectMany(i => i).Any(i => i.ErrorNumber != 0);

					// The message depends only on whether any serial returned files.
					if (converted.Any() == true)
					{
						Invoke(new Action(() => MessageBox.Show(
							ConstantStorage.appNoErrorUserMessage)));
					}
					else
					{
						Invoke(new Action(() => MessageBox.Show(ConstantStorage.appErrorUserMessage)));
					}
				}
				catch (Exception e)
				{
					// An error shows its message and sets fa, so the loop exits at the next wait.
					Invoke(new Action(() =>
						{
							XtraMessageBox.Show(DevExpress.LookAndFeel.UserLookAndFeel.Default, e.Message);
							fa.Set();
						}));
				}
			}
		}

		private void StopServerRequest()
		{
			// When ez is null, nothing is running and nothing is signalled.
			if (ez == null)
				return;

			fa.Set();
			Thread.Sleep(0);
		}

		private void OnCancelLoadingByButton(object sender, ItemClickEventArgs e)
		{
			StopServerRequest();
			// After stopping, hk and hl are hidden.
			hk.Visibility = hl.Visibility = BarItemVisibility.Never;
		}

		private bool Proxy_StatusEvent(string arg1, int arg2, int arg3, int arg4, object arg5, IAsyncProgressPopup arg6)
		{
			// This follows the download callback pattern: arg5 becomes the popup value, and the
			// callback returns false once cancel is requested.
			arg6.Value = (int)arg5;
			return !arg6.CancelRequested;
		}
	}
}
