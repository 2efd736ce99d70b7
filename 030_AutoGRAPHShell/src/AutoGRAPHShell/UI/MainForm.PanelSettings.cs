/*
 * Handles the main form's menu clicks for schemes, language, right-to-left layout and panel
 * options, and keeps a most-recently-used list of scheme guids capped at five. Each panel option
 * handler copies its check item's state into panelsSettings and then calls the matching refresh
 * method. That refresh method syncs the check items and then calls the base implementation. Two
 * helpers compute a bar's horizontal or vertical position from a list of bar pairs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.Skins;

using AutoGRAPHShell.Classes.GlobalSettings;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Controls;
using USBDevices;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;


namespace AutoGRAPHShell.UI
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		#region Event Handling Methods

		/// <summary>
		/// Example: with [A,B,C,D,E] and guid D (index 3), the list becomes D, then A,B,C, then
		/// Skip(4).Take(1) gives E, so the result is [D,A,B,C,E]. A new guid X gives [X,A,B,C,D].
		/// </summary>
		internal override void AddSchemeToRecentlyUsedSchemes(Guid guid)
		{
			var list = new List<Guid>(5);

			//Determine the index of the guid in the currently used guids
			int index = RecentlyUsedSchemes.IndexOf(guid);
			//If the scheme is already the first one, nothing changes
			if (index == 0) return;

			if (index == -1)
			{
				//A new scheme goes first, followed by at most four of the previous ones
				list.Add(guid);
				list.AddRange(RecentlyUsedSchemes.Take(4));
			}
			else
			{
				//Move the scheme to the front and keep the order of the others, max 5 items
				list.Add(RecentlyUsedSchemes[index]);
				list.AddRange(RecentlyUsedSchemes.Take(index));
				list.AddRange(RecentlyUsedSchemes.Skip(index + 1).Take(5 - (index + 1)));
			}

			// The existing list object is refilled in place rather than replaced.
			RecentlyUsedSchemes.Clear();
			RecentlyUsedSchemes.AddRange(list);
		}

		private void OnSaveSchemeClick(object sender, ItemClickEventArgs e)
		{
			// The item's Tag must hold a SchemeSaveMode, or the cast throws. While saving, the
			// progress text reads as saving; afterwards Max is reset to 0 and the text returns to
			// ready.
			AppStartup.AppSettings.progressBar.Text = CommonFields.str_Saving;
			AppStartup.SaveCurrentScheme(AppStartup.AppSettings, (SchemeSaveMode)e.Item.Tag);
			AppStartup.AppSettings.progressBar.Max = 0;
			AppStartup.AppSettings.progressBar.Text = CommonFields.str_Ready;
		}

		private void OnDeleteSchemeClick(object sender, ItemClickEventArgs e)
		{
			// The scheme is deleted only when the user confirms with OK; Cancel or closing the box
			// leaves it untouched.
			if (XtraMessageBox.Show(CommonFields.str_DeleteSchemeQuestion, AppStartup.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel) ==
				DialogResult.OK)
				AppStartup.DeleteScheme(AppStartup.AppSettings.CurrentScheme);
		}

		private void OnAddLanguageClick(object sender, ItemClickEventArgs e)
		{
			// The dialog takes the form's current RightToLeft setting and is translated before it
			// is shown modally.
			AddLanguageForm form = new AddLanguageForm { RightToLeft = RightToLeft };
			TranslateExtendersUi.TranslateForm(form);
			form.ShowDialog(this);
		}

		private void OnToggleRightToLeftClick(object sender, ItemClickEventArgs e)
		{
			// Any value other than Yes, including Inherit, switches to Yes.
			RightToLeft = RightToLeft == RightToLeft.Yes ? RightToLeft.No : RightToLeft.Yes;
		}

		/// <summary>
		/// The Tag carries the AG wrapper object; items whose Tag is some other type are ignored by
		/// the conditional call.
		/// </summary>
		private void OnAgBarButtonClick(object sender, ItemClickEventArgs e)
		{
			(e.Item.Tag as AGBarButton)?.OnItemClick();
		}

		private void OnAgBarCheckClick(object sender, ItemClickEventArgs e)
		{
			(e.Item.Tag as AGBarCheck)?.
				OnCheckedChanged();
		}

		private void OnAgBarMenuPopup(object sender, EventArgs e)
		{
			(((BarItem)sender).Tag as AGBarMenu)?.OnPopup();
		}

		/// <summary>
		/// Layout is suspended while every panel is updated. Root panels are mirrored and also have
		/// their order reversed. Hidden and auto-hide panels only get the RightToLeft value.
		/// </summary>
		private void RefreshAllDockPanels(object sender, EventArgs e)
		{
			SuspendLayout();
			foreach (DockPanel item in dockManager.RootPanels)
			{
				DockPanelExtensions.SetRightToLeftRecursive(item, RightToLeft);
				DockPanelExtensions.ReverseDockPanelOrder(item);
			}

			foreach (DockPanel item in dockManager.HiddenPanels)
				DockPanelExtensions.SetRightToLeftRecursive(item, RightToLeft);

			foreach (AutoHideContainer item in dockManager.AutoHideContainers)
				for (int i = 0; i < item.Count; i++)
					DockPanelExtensions.SetRightToLeftRecursive(item[i], RightToLeft);
			ResumeLayout();
		}

		private void OnShowCaptionsClick(object sender, ItemClickEventArgs e)
		{
			// The same pattern repeats below: store the checked state in panelsSettings, then
			// refresh so the UI and base class apply it.
			panelsSettings.showCaptions =
				((BarCheckItem)e.Item).Checked;
			refreshShowCaptionsDragAndDrop();
		}

		private void OnDragAndDropClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.dragAndDrop =
				((BarCheckItem)e.Item).Checked;
			refreshShowCaptionsDragAndDrop();
		}

		private void OnAutoHidingClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.autoHiding =
				((BarCheckItem)e.Item).Checked;
			refreshAutoHiding();
		}

		private void OnHidingClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.hiding =
				((BarCheckItem)e.Item).Checked;
			refreshHiding();
		}

		private void OnShowControlBarsClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.showControlBars =
				((BarCheckItem)e.Item).Checked;
			refreshShowControlBars();
		}

		private void OnDragControlBarsClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.dragControlBars =
				((BarCheckItem)e.Item).Checked;
			refreshDragControlBars();
		}

		private void OnShowStatusBarClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.showStatusBar =
				((BarCheckItem)e.Item).Checked;
			refreshShowStatusBar();
		}

		#endregion

		#region Event Refreshers

		internal override void refreshShowCaptionsDragAndDrop()
		{
			// gridLinesItem reflects showCaptions and autoSyncItem reflects dragAndDrop.
			// Drag-and-drop can only be toggled while captions are shown.
			gridLinesItem.Checked = panelsSettings.showCaptions;
			autoSyncItem.Checked = panelsSettings.dragAndDrop;
			autoSyncItem.Enabled = panelsSettings.showCaptions;
			base.refreshShowCaptionsDragAndDrop();
		}

		internal override void refreshAutoHiding()
		{
			autoHidingCheckItem.Checked = panelsSettings.autoHiding;
			base.refreshAutoHiding();
		}

		internal override void refreshHiding()
		{
			hidingCheckItem.Checked = panelsSettings.hiding;
			base.refreshHiding();
		}

		internal override void refreshShowControlBars()
		{
			var b = showControlBarsCheckItem;
			var c = panelsSettings.showControlBars;
			var isVisible = c;
			b.Checked = c;
			var manager = barManager;
			// Every installed module's extended menu bar and the main control bar are shown or
			// hidden together inside one BeginUpdate/EndUpdate batch. Modules with no extended
			// menu are skipped.
			manager.BeginUpdate();
			foreach (Bar bar in AppStartup.AppSettings.installedModules.Select(v => v.extendedMenu).Where(v => v != null))
				bar.Visible = isVisible;
			controlBar.Visible = isVisible;
			manager.EndUpdate();
			base.refreshShowControlBars();
		}

		/// <summary>
		/// When the bar is found, the position is the Offset of the pair at that index plus the
		/// widths of that bar and every later one in the list. Example: offset 10 and widths 100
		/// and 50 from index 0 give 160. When the bar is not found, its own Offset is returned.
		/// </summary>
		int CalculateHorizontalPosition(Bar bar, List<Tuple<Bar, Bar>> list)
		{
			int index = FindBarIndex(bar, list);
			if (index >= 0)
			{
				int r = list[index].Item1.Offset;
				for (int i = index; i < list.Count; i++)
					r += list[i].Item1.Size.Width;
				return r;
			}
			return bar.Offset;
		}

		/// <summary>
		/// Same calculation as the horizontal case, summing heights instead of widths.
		/// </summary>
		int CalculateVerticalPosition(Bar bar, List<Tuple<Bar, Bar>> list)
		{
			int index = FindBarIndex(bar, list);
			if (index >= 0)
			{
				int r = list[index].Item1.Offset;
				for (int i = index; i < list.Count; i++)
					r += list[i].Item1.Size.Height;
				return r;
			}
			return bar.Offset;
		}

		#endregion
	}
}
