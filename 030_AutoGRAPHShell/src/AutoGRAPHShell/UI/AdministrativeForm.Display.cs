/*
 * Handles the administrative form's display: closing out background work, showing the chosen
 * module or an error view in the footer panel, drawing security-level frames in the module tree,
 * and fitting icons and pens to the skin. Focus changes in the tree call refreshContent. A 300 ms
 * timer, once it ticks, stops itself, shows primaryEntry and records it as lastSelectedModule.
 * FocusedRowPens, NormalRowPens and RowBackColors are shared by level index between skin setup and
 * cell drawing.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;
using System.Collections.Concurrent;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

using TKCommon.SystemConfiguration;

using AutoGRAPHShell.Classes.GlobalSettings;

using AGInterfaces.Classes;
using AGInterfaces.Extenders;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI
{
    public partial class AdministrativeForm : CustomSetupForm
    {
        /// <summary>
        /// If the busy flag was set, it is cleared and settings are synced; a true result from
        /// SyncAndSaveSettings ends the handler at once, skipping the reset below and any pending
        /// close.
        /// </summary>
        private void HandleWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsBusy)
            {
                IsBusy = false;

                if (SyncAndSaveSettings())
                {
                    return;
                }
            }

            // DataSource must hold a SortedSet<AdministrativeEntry> here, or the cast throws.
            SortedSet<AdministrativeEntry> groupLabels = (SortedSet<AdministrativeEntry>)ElementLookUpEditor.DataSource;
            // The set is detached, its entries changed, then attached again, so the editor binds
            // afresh to the changed entries.
            ElementLookUpEditor.DataSource = null;

            foreach (AdministrativeEntry group in groupLabels) { group.initialisation = false; }
            ElementLookUpEditor.DataSource = groupLabels;

            AppStartup.AppSettings.progressBar.Max = 0;
            AppStartup.AppSettings.progressBar.Text = CommonFields.str_Ready;

            // The close comes last, after the editor and progress bar are reset.
            if (IsExitRequested)
            {
                Close();
            }
        }


        private void HandleFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            refreshContent();
        }

        private void HandleFocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            refreshContent();
        }



        /// <summary>
        /// The timer is made once; a later call stops and restarts it, so each call pushes the tick
        /// back. Calls at 0 ms and 200 ms give a single tick at about 500 ms.
        /// </summary>
        private void StartRefreshTimer()
        {
            if (refreshTimer == null)
            {
                refreshTimer = new Timer();
                refreshTimer.Interval = 300;
                refreshTimer.Tick += OnRefreshTick;
            }
            else
            {
                refreshTimer.Stop();
            }

            refreshTimer.Start();
        }

        /// <summary>
        /// The timer is unhooked and dropped, so the next StartRefreshTimer builds a new one.
        /// </summary>
        private void StopRefreshTimer()
        {
            if (refreshTimer != null)
            {
                refreshTimer.Stop();
                refreshTimer.Tick -= OnRefreshTick;
                refreshTimer = null;
            }
        }

        private void OnRefreshTick(object sender, EventArgs e)
        {
            // Stopping first makes the tick run once per start.
            StopRefreshTimer();

            DisplayModule(primaryEntry);
            lastSelectedModule = primaryEntry;
            LoadingPanel.Visible = false;
        }

        /// <summary>
        /// A null task shows the header and hides an emptied footer. Otherwise the footer shows the
        /// task's control, or an error view built from the message the task holds.
        /// </summary>
        private void DisplayModule(ModuleLoadState task)
        {
            if (task == null)
            {
                HeaderLabel.Visible = true;
                FooterPanel.Visible = false;
                ClearFooterPanel();
                return;
            }

            ClearFooterPanel();
            ModuleControl moduleControl = task.moduleControl;

            try
            {
                if (moduleControl != null)
                {
                    FooterPanel.Controls.Add(moduleControl);
                }
                else
                {
                    ShowModuleError(task.idExceptionMessage, task.exceptionStackTrace);
                }
            }
            catch (Exception exception)
            {
                moduleControl.Dispose();
                task.moduleControl = null;
                FooterPanel.Controls.Remove(moduleControl);

                ShowModuleError(exception.Message, exception.StackTrace);

                task.idExceptionMessage = exception.Message;
                task.exceptionStackTrace = exception.StackTrace;
            }

            FooterPanel.Visible = true;
            HeaderLabel.Visible = false;
        }

        /// <summary>
        /// Disposing a child control removes it from FooterPanel.Controls, so the loop runs
        /// backwards to keep the remaining indices valid.
        /// </summary>
        private void ClearFooterPanel()
        {
            // The module controls are kept by their tasks; only the error views are made anew each time.
            for (int i = FooterPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (!(FooterPanel.Controls[i] is ModuleControl))
                {
                    FooterPanel.Controls[i].Dispose();
                }
            }

            // Clear detaches the ModuleControl children left by the loop without disposing them.
            FooterPanel.Controls.Clear();
        }


        /// <summary>
        /// Past the first two columns, columns come in groups of three and the third of each group
        /// holds the SecurityLevel. For AbsoluteIndex 7, the group is (7-2)/3 = 1, the level column
        /// is 2+1*3+2 = 7 and the position is (7-2)%3 = 2, giving a right border. For index 5 the
        /// position is 0, giving a left border.
        /// </summary>
        private void DrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.CellValue == null)
            {
                return;
            }

            if (e.Column == this.NameColumn || e.Column == this.LevelColumn)
            {
                return;
            }

            Rectangle _bounds = e.Bounds;
            if (_bounds.IsEmpty || (e.Graphics == null)) return;

            TreeList _treeList = (TreeList)sender;

            Int32 _columnIndex = (e.Column.AbsoluteIndex - 2) / 3;

            object _levelValue = e.Node.GetValue((object)_treeList.Columns[2 + _columnIndex * 3 + 2]);
            if (!(_levelValue is SecurityLevel)) return;

            // The level is used as an index into the pen and colour arrays, so it must lie within
            // their bounds.
            Int32 _level = (Int32)(SecurityLevel)_levelValue;

            // -1 when no column is focused or one of the first two is, so no group counts as
            // focused.
            Int32 _focusedColumnIndex = (_treeList.FocusedColumn != null && _treeList.FocusedColumn.AbsoluteIndex >= 2) ? (_treeList.FocusedColumn.AbsoluteIndex - 2) / 3 : -1;
            Pen _columnPen = (e.Node.Focused && _columnIndex == _focusedColumnIndex) ? FocusedRowPens[_level] : NormalRowPens[_level];

            Int32 _right = _bounds.Right - 1;
            Int32 _bottom = _bounds.Bottom - 1;

            switch ((e.Column.AbsoluteIndex - 2) % 3)
            {
                case 0:
                    e.Graphics.DrawLine(_columnPen, _bounds.Left, _bounds.Top, _bounds.Left, _bottom);
                    break;
                case 2:
                    e.Graphics.DrawLine(_columnPen, _right, _bounds.Top, _right, _bottom);
                    break;
            }

            // Top and bottom lines on every cell, with outer sides on the first and last cell,
            // make each group of three look like one framed box.
            e.Graphics.DrawLine(_columnPen, _bounds.Left, _bounds.Top, _right, _bounds.Top);
            e.Graphics.DrawLine(_columnPen, _bounds.Left, _bottom, _right, _bottom);

            e.Appearance.BackColor = RowBackColors[_level];
        }



        

        private void ApplySkinColors(UserLookAndFeel lookAndFeel)
        {
            var gridSkin = DevExpress.Skins.GridSkins.GetSkin(lookAndFeel);

            Color _foreColor = gridSkin[DevExpress.Skins.GridSkins.SkinGridRow].Color.ForeColor;
            Color _backColor = gridSkin[DevExpress.Skins.GridSkins.SkinGridRow].Color.BackColor;

            // A row fore colour other than white makes the common skin's window colours take over.
            if (_foreColor != Color.White)
            {
                Skin _currentSkin = CommonSkins.GetSkin(lookAndFeel);

                _foreColor = _currentSkin.Colors[CommonColors.WindowText];
                _backColor = _currentSkin.Colors[CommonColors.Window];
            }

            // Offset 0 for a light background, where every RGB channel is at least 128, and 2 for
            // a dark one. A background of (240,240,240) gives the user icon 6, and (30,30,30)
            // gives 8.
            Int32 _imageOffset = (_backColor.R >= 128 && _backColor.G >= 128 && _backColor.B >= 128) ? 0 : 2;

            StatusUserItem.ImageIndex = 6 + _imageOffset;
            StatusRoleItem.ImageIndex = 10 + _imageOffset;
            StatusTimeItem.ImageIndex = 14 + _imageOffset;
            StatusElementItem.ImageIndex = 18 + _imageOffset;
            StatusSheetItem.ImageIndex = 22 + _imageOffset;
            StatusModuleItem.ImageIndex = 26 + _imageOffset;

            // Indicator items come in pairs, 6/7, 10/11 and so on up to 26/27, each shifted by the
            // same offset.
            IndicatorEditor.Items[0].ImageIndex = 6 + _imageOffset;
            IndicatorEditor.Items[1].ImageIndex = 7 + _imageOffset;
            IndicatorEditor.Items[2].ImageIndex = 10 + _imageOffset;
            IndicatorEditor.Items[3].ImageIndex = 11 + _imageOffset;
            IndicatorEditor.Items[4].ImageIndex = 14 + _imageOffset;
            IndicatorEditor.Items[5].ImageIndex = 15 + _imageOffset;
            IndicatorEditor.Items[6].ImageIndex = 18 + _imageOffset;
            IndicatorEditor.Items[7].ImageIndex = 19 + _imageOffset;
            IndicatorEditor.Items[8].ImageIndex = 22 + _imageOffset;
            IndicatorEditor.Items[9].ImageIndex = 23 + _imageOffset;
            IndicatorEditor.Items[10].ImageIndex = 26 + _imageOffset;
            IndicatorEditor.Items[11].ImageIndex = 27 + _imageOffset;

            // Only the focused pens for levels 0 to 2 follow the skin, each blended with 50 toward
            // red, orange or lime.
            FocusedRowPens[0].Color = _foreColor.mixedColor(Color.Red, 50);
            FocusedRowPens[1].Color = _foreColor.mixedColor(Color.Orange, 50);
            FocusedRowPens[2].Color = _foreColor.mixedColor(Color.Lime, 50);
        }

        /// <summary>
        /// The event is cancelled unless a node and a column are focused and that cell holds a
        /// value.
        /// </summary>
        private void ValidateFocusedCell(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeListNode selectedNode = moduleTree.FocusedNode;

            if (selectedNode != null && moduleTree.FocusedColumn != null && selectedNode.GetValue(moduleTree.FocusedColumn) != null)
            {
                return;
            }

            e.Cancel = true;
            return;
        }

        private void UpdateHoverCursor(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = moduleTree.CalcHitInfo(e.Location);

            // The hand cursor shows only over non-empty cells edited with StateEditor or
            // SecurityLevelEditor.
            if (hitInfo != null && hitInfo.Node != null && hitInfo.Column != null
                && (hitInfo.Column.ColumnEdit == StateEditor || hitInfo.Column.ColumnEdit == SecurityLevelEditor)
                && hitInfo.Node.GetValue(hitInfo.Column) != null)
            {
                moduleTree.Cursor = Cursors.Hand;
                return;
            }

            moduleTree.Cursor = Cursors.Default;
        }
    }
}
