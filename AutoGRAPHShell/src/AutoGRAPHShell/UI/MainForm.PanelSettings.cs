/*
 * Manages the main form's panel and toolbar settings. Each check-item handler copies the clicked
 * item's Checked state into panelsSettings and calls the matching refresh method. That method
 * syncs the menu items back from panelsSettings, applies the setting to bars or the status bar,
 * then calls the base implementation. refreshDragControlBars also finds toolbar bars in one dock
 * row or column that touch or overlap. After the bar manager's update ends, it moves each
 * following bar to start where its predecessor ends, using FindLastPairIndex and the offset
 * helpers to predict where a chain of pending moves ends.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI
{
	/// <summary>
	/// main form for autograph shell
	/// </summary>
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		/// <summary>
		/// Forwards the click to the AGBarCheck kept in the item's Tag; items whose Tag is
		/// something else or null do nothing.
		/// </summary>
		private void OnCheckItemClick(object sender, ItemClickEventArgs e)
		{
			AGBarCheck iCheck = e.Item.Tag as AGBarCheck;
			if (iCheck != null)
				iCheck.OnCheckedChanged();
		}

		private void OnMenuPopup(object sender, EventArgs e)
		{
			// The sender is cast straight to BarItem, so a sender of any other type throws here;
			// only the Tag lookup tolerates a mismatch.
			AGBarMenu iPopup = ((BarItem)sender).Tag as AGBarMenu;
			if (iPopup != null)
				iPopup.OnPopup();
		}

		/// <summary>
		/// Reapplies the form's RightToLeft to the controls in every dock panel between
		/// SuspendLayout and ResumeLayout. Only root panels also get their layout refreshed; hidden
		/// and auto-hidden panels only get the direction.
		/// </summary>
		private void RefreshDockPanels(object sender, EventArgs e)
		{
			SuspendLayout();
			foreach (DockPanel panel in dockManager.RootPanels)
			{
				DockingExtensions.ApplyRightToLeftToControls(panel, RightToLeft);
				DockingExtensions.RefreshDockPanelLayout(panel);
			}
			// Correct hidden dockpanel
			foreach (DockPanel panel in dockManager.HiddenPanels)
			{
				DockingExtensions.ApplyRightToLeftToControls(panel, RightToLeft);
			}
			// Correct autohidecontainer
			foreach (AutoHideContainer container in dockManager.AutoHideContainers)
			{
				for (int i = 0; i < container.Count; i++)
				{
					DockingExtensions.ApplyRightToLeftToControls(container[i], RightToLeft);
				}
			}
			ResumeLayout();
		}

		private void OnShowCaptionsClick(object sender, ItemClickEventArgs e)
		{
			// All the settings handlers follow this shape: store the new state, then let the
			// refresh method push it back to the UI.
			panelsSettings.showCaptions = ((BarCheckItem)e.Item).Checked;
			refreshShowCaptionsDragAndDrop();
		}

		private void OnDragAndDropClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.dragAndDrop = ((BarCheckItem)e.Item).Checked;
			refreshShowCaptionsDragAndDrop();
		}

		private void OnAutoHidingClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.autoHiding = ((BarCheckItem)e.Item).Checked;
			refreshAutoHiding();
		}

		private void OnHidingClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.hiding = ((BarCheckItem)e.Item).Checked;
			refreshHiding();
		}

		private void OnShowControlBarsClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.showControlBars = ((BarCheckItem)e.Item).Checked;
			refreshShowControlBars();
		}

		private void OnDragControlBarsClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.dragControlBars = ((BarCheckItem)e.Item).Checked;
			refreshDragControlBars();
		}

		private void OnShowStatusBarClick(object sender, ItemClickEventArgs e)
		{
			panelsSettings.showStatusBar = ((BarCheckItem)e.Item).Checked;
			refreshShowStatusBar();
		}

		internal override void refreshShowCaptionsDragAndDrop()
		{
			autoRefreshItem.Checked = panelsSettings.showCaptions;
			dragAndDropItem.Checked = panelsSettings.dragAndDrop;
			// Drag and drop can only be toggled while captions are shown, though its stored
			// setting is kept when disabled.
			dragAndDropItem.Enabled = panelsSettings.showCaptions;
			base.refreshShowCaptionsDragAndDrop();
		}

		internal override void refreshAutoHiding()
		{
			autoHidingItem.Checked = panelsSettings.autoHiding;
			base.refreshAutoHiding();
		}

		internal override void refreshHiding()
		{
			hidingItem.Checked = panelsSettings.hiding;
			base.refreshHiding();
		}

		internal override void refreshShowControlBars()
		{
			BarCheckItem mi = showControlBarsItem;
			bool c;
			bool cValue = c = panelsSettings.showControlBars;
			mi.Checked = cValue;

			CustomBarManager bm = barManager;
			// Batches the visibility changes to every module toolbar and the control bar until
			// EndUpdate.
			bm.BeginUpdate();

			// Toolbar-Bars
			foreach (Bar m in AppState.ModuleRegistry.installedModules.Select(module => (module as AutoGRAPHShell.UI.Classes.InstalledModule)?.ShellBar).Where(bar => bar != null))
				m.Visible = c;

			// Control-Bars
			controlBar.Visible = c;

			bm.EndUpdate();

			base.refreshShowControlBars();
		}

		/// <summary>
		/// Walks movedBars backwards from its last entry while each pair's second bar is the
		/// current bar, stepping to that pair's first bar. It returns the index where that chain
		/// starts, or -1. Example: [(A,B),(B,C)] with C gives 0, with B gives -1, because only
		/// chains ending at the list's last pair are found.
		/// </summary>
		private int FindLastPairIndex(Bar bar, List<Tuple<Bar, Bar>> movedBars)
		{
			// Initial previous-index
			var prevIndex = -1;

			// Get iteration-bar
			var iterBar = bar;
			for (var iPrev = movedBars.Count - 1; iPrev >= 0; iPrev--)
			{
				// Keep previous-index
				if (iterBar == movedBars[iPrev].Item2)
				{
					iterBar = movedBars[prevIndex = iPrev].Item1;
				}
				else
				{
					// Already moved, prev-index fixed
					break;
				}
			}

			return prevIndex;
		}

		/// <summary>
		/// Predicts a bar's left offset after pending moves: the chain's first bar offset plus the
		/// widths of the first bars from the chain start to the list end. Example: A at 0, widths
		/// A=100 and B=80, list [(A,B),(B,C)], bar C gives 180; otherwise the bar's own Offset.
		/// </summary>
		private int ComputeHorizontalOffset(Bar bar, List<Tuple<Bar, Bar>> movedBars)
		{
			// Get prev-index
			var prevIndex = FindLastPairIndex(bar, movedBars);
			if (prevIndex >= 0)
			{
				// Get offset of previous bar
				var prevOffset = movedBars[prevIndex].Item1.Offset;

				// Get right of previous bars
				for (var iPrev = prevIndex; iPrev < movedBars.Count; iPrev++)
					prevOffset += movedBars[iPrev].Item1.Size.Width;

				return prevOffset;
			}

			return bar.Offset;
		}

		/// <summary>
		/// Same prediction as the horizontal case, summing heights instead of widths.
		/// </summary>
		private int ComputeVerticalOffset(Bar bar, List<Tuple<Bar, Bar>> movedBars)
		{
			// Get prev-index
			var prevIndex = FindLastPairIndex(bar, movedBars);
			if (prevIndex >= 0)
			{
				// Get topset of previous bar
				var prevOffset = movedBars[prevIndex].Item1.Offset;

				// Get after of previous bar
				for (var iPrev = prevIndex; iPrev < movedBars.Count; iPrev++)
					prevOffset += movedBars[iPrev].Item1.Size.Height;

				return prevOffset;
			}

			return bar.Offset;
		}

		internal override void refreshDragControlBars()
		{
			BarCheckItem mi = dragControlBarsItem;
			bool e;
			// The setting only drives DrawDragBorder; the overlap pass below runs on every call
			// either way.
			bool eValue = e = panelsSettings.dragControlBars;
			mi.Checked = eValue;

			// Lock update
			CustomBarManager bm = barManager;
			bm.BeginUpdate();

			// Get all toolbar-bars
			var bars = AppState.ModuleRegistry.installedModules.Select(module => (module as AutoGRAPHShell.UI.Classes.InstalledModule)?.ShellBar).Where(toolBar => toolBar != null).ToList();

			// Append control-bar
			bars.Add(controlBar);

			// Moved-bars
			var movedBarsLeft = new List<Tuple<Bar, Bar>>();
			// Each pair (first, second) means second must be placed right after first. Pairs are
			// added in row or column order, so a chain stays consecutive at the list's end, as
			// FindLastPairIndex needs.
			var movedBarsTop = new List<Tuple<Bar, Bar>>();

			// Get bars grouped by dock-style
			foreach (var gBarByDock in bars.GroupBy(bar => bar.DockStyle))
			{
				// Get dock-style
				var dockStyle = gBarByDock.Key;
				// Floating or other dock styles match no case, so those bars are neither checked
				// nor moved.
				switch (dockStyle)
				{
					// Horz-Bars
					case BarDockStyle.Bottom:
					// Within each DockRow the bars are ordered by DockCol. The predicted right
					// edge of each bar is compared with the next bar's current Offset, and
					// touching counts: 180 + 60 against an Offset of 240 adds a pair.
					case BarDockStyle.Top:
						// Get grouped rows
						foreach (var gBarByDockRow in gBarByDock.GroupBy(bar => bar.DockRow))
						{
							// Get ordered bars
							var barsByDockRow = gBarByDockRow.OrderBy(bar => bar.DockCol).ToArray();

							// Perform moving from left to right
							for (var iCol = 0; iCol + 1 < barsByDockRow.Length; iCol++)
							{
								// Get current bar
								var currentBar = barsByDockRow[iCol];

								// Get current offset
								var currentOffsetLeft = ComputeHorizontalOffset(currentBar, movedBarsLeft);

								// Get next bar
								var nextBar = barsByDockRow[iCol + 1];

								// Does the current bar reach into the next bar
								if (currentOffsetLeft + currentBar.Size.Width >= nextBar.Offset)
									movedBarsLeft.Add(new Tuple<Bar, Bar>(currentBar, nextBar));
							}
						}
						break;

					// Vert-Bars
					case BarDockStyle.Left:
					// Mirrors the horizontal pass per DockCol, ordered by DockRow and using
					// heights.
					case BarDockStyle.Right:
						// Get grouped cols
						foreach (var gBarByDockCol in gBarByDock.GroupBy(bar => bar.DockCol))
						{
							// Get ordered bars
							var barsByDockCol = gBarByDockCol.OrderBy(bar => bar.DockRow).ToArray();

							// Perform moving from top to bottom
							for (var iRow = 0; iRow + 1 < barsByDockCol.Length; iRow++)
							{
								// Get current bar
								var currentBar = barsByDockCol[iRow];

								// Get current offset
								var currentOffsetTop = ComputeVerticalOffset(currentBar, movedBarsTop);

								// Get next bar
								var nextBar = barsByDockCol[iRow + 1];

								// Does the current bar reach into the next bar
								if (currentOffsetTop + currentBar.Size.Height >= nextBar.Offset)
									movedBarsTop.Add(new Tuple<Bar, Bar>(currentBar, nextBar));
							}
						}
						break;
				}
			}

			// Update bars
			foreach (var movedBar in bars)
				movedBar.OptionsBar.DrawDragBorder = eValue;

			// Unlock update
			bm.EndUpdate();

			// Perform move-operations towards left for horz-bars
			foreach (var (firstBar, secondBar) in movedBarsLeft)
				secondBar.Offset = firstBar.Offset + firstBar.Size.Width;

			// Perform move-operations towards top for vert-bars
			foreach (var (firstBar, secondBar) in movedBarsTop)
				secondBar.Offset = firstBar.Offset + firstBar.Size.Height;

			// The offset moves run after EndUpdate, in list order, so an earlier pair sets
			// firstBar.Offset before the next pair in its chain reads it.
			base.refreshDragControlBars();
		}

		internal override void refreshShowStatusBar()
		{
			fullScreenItem.Checked = panelsSettings.showStatusBar;
			// The status bar's visibility and fullScreenItem's check mark both follow
			// showStatusBar.
			statusBar.Visible = panelsSettings.showStatusBar;
			base.refreshShowStatusBar();
		}
	}
}
