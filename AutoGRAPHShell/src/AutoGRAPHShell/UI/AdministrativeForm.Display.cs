/*
 * Handles the display side of the administrative form. When the background worker completes, it
 * either goes on to save the security settings or clears the modified flags on the role entries
 * and resets the shared progress bar; a pending close happens after that reset. It hosts the
 * selected module's control in the bottom panel, or an error control in its place. It custom-draws
 * tree list cells in groups of three columns that start at absolute index 2, outlining each group
 * in colors set by that group's security level, and it maps skin colors to image indices and pens.
 * A 300 ms timer delays refreshes, and editing and the hand cursor are limited to cells that hold
 * a value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
  public partial class AdministrativeForm: CustomSetupForm
  {
    /// <summary>
    /// On the first completion while isBusy is set, the flag is cleared and a true result from
    /// SaveSecuritySettings returns early. The role reset and any close then wait for a later
    /// completion.
    /// </summary>
    private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if(this.isBusy)
      {
        this.isBusy = false;
        if(this.SaveSecuritySettings())
        {
          return;
        }
      }

      // Detaching the set and attaching it again after clearing IsModified makes the lookup bind
      // once more to the updated entries.
      SortedSet<RoleEntry> chs = (SortedSet<RoleEntry>)lookUpEdit.DataSource;
      lookUpEdit.DataSource = null;
      foreach(RoleEntry i in chs)
      {
        i.IsModified = false;
      }

      lookUpEdit.DataSource = chs;
      AppState.AppSettings.progressBar.Max = 0;
      AppState.AppSettings.progressBar.Text =
        AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_Ready;
      // When isClosing is set, the form closes only after the roles and progress bar have been
      // reset.
      if(this.isClosing)
      {
        this.Close();
      }
    }

    private void OnFocusedNodeChanged(
      object sender, FocusedNodeChangedEventArgs e)
    {
      this.UpdateFocusedCellInfo();
    }

    private void OnFocusedColumnChanged(
      object sender, FocusedColumnChangedEventArgs e)
    {
      this.UpdateFocusedCellInfo();
    }

    /// <summary>
    /// Each call made while the timer exists stops and restarts it, which pushes the next
    /// OnRefreshTimerTick back a full 300 ms.
    /// </summary>
    private void StartRefreshTimer()
    {
      if(this.refreshTimer == null)
      {
        this.refreshTimer = new Timer();
        this.refreshTimer.Interval = 300;
        this.refreshTimer.Tick += this.OnRefreshTimerTick;
        this.refreshTimer.Start();
        return;
      }

      this.refreshTimer.Stop();
      this.refreshTimer.Start();
    }

    /// <summary>
    /// Dropping the reference means the next StartRefreshTimer builds a new timer with its handler
    /// attached.
    /// </summary>
    private void StopRefreshTimer()
    {
      if(this.refreshTimer == null)
      {
        return;
      }

      this.refreshTimer.Stop();
      this.refreshTimer.Tick -= this.OnRefreshTimerTick;
      this.refreshTimer = null;
    }

    private void ShowModuleControl(ModuleEntry entry)
    {
      // A null entry leaves the bottom panel emptied and hidden, with the loading label shown.
      if(entry == null)
      {
        this.loadingLabel.Visible = true;
        this.bottomPanel.Visible = false;
        this.ClearBottomPanel();
        return;
      }

      this.ClearBottomPanel();
      ModuleControl control = entry.Module;
      // If adding fails, the control is disposed and removed, Module is cleared, and the error
      // text replaces ModuleName and ModuleTypeName. If Module then stays null, a later call for
      // the same entry shows that stored error through the else branch.
      try
      {
        if(control != null)
        {
          this.bottomPanel.Controls.Add(control);
        }
        else
        {
          this.ShowException(entry.ModuleName, entry.ModuleTypeName);
        }
      }
      catch(Exception exception)
      {
        control.Dispose();
        entry.Module = null;
        this.bottomPanel.Controls.Remove(control);
        this.ShowException(exception.Message, exception.StackTrace);
        entry.ModuleName = exception.Message;
        entry.ModuleTypeName = exception.StackTrace;
      }

      this.bottomPanel.Visible = true;
      this.loadingLabel.Visible = false;
    }

    private void ClearBottomPanel()
    {
      // Disposing a child control removes it from the collection, so walking backwards keeps the
      // indices valid. Only ExceptionControl children are disposed; module controls are only
      // removed, so they can be added again.
      for(int i = this.bottomPanel.Controls.Count - 1; i >= 0; i--)
      {
        ExceptionControl old = this.bottomPanel.Controls[i] as ExceptionControl;
        if(old != null)
        {
          old.Dispose();
        }
      }

      this.bottomPanel.Controls.Clear();
    }

    private void ShowException(string title, string text)
    {
      ExceptionControl exceptionControl = new ExceptionControl();
      TranslateExtendersUi.TranslateForm(exceptionControl);
      exceptionControl.summaryMemo.Text = (title);
      exceptionControl.detailsMemo.Text = (text);

      // The bounds cover the padded client area before Fill docking applies.
      exceptionControl.Bounds = new Rectangle(bottomPanel.Padding.Left,
        bottomPanel.Padding.Top, bottomPanel.Width - bottomPanel.Padding.Horizontal,
        bottomPanel.Height - bottomPanel.Padding.Vertical);

      exceptionControl.Dock = (DockStyle.Fill);
      exceptionControl.RightToLeft = RightToLeft;

      bottomPanel.Controls.Add(exceptionControl);
    }

    private void OnCustomDrawNodeCell(
      object sender, CustomDrawNodeCellEventArgs e)
    {
      object cellValue = e.CellValue;
      if(cellValue == null)
      {
        return;
      }

      if(e.Column == nameColumn || e.Column == levelColumn)
      {
        return;
      }

      Rectangle bounds = e.Bounds;
      if(bounds.IsEmpty || e.Graphics == null)
      {
        return;
      }

      TreeList list = (TreeList)sender;
      // Worked example: column 6 falls in group (6-2)/3 = 1. It reads its level from column 2+3+2
      // = 7 and has position (6-2)%3 = 1, a middle cell that draws only its top and bottom lines.
      int group = (e.Column.AbsoluteIndex - 2) / 3;
      object levelValue = e.Node.GetValue(
        list.Columns[2 + (group * 3) + 2]);

      if(!(levelValue is SecurityLevel))
      {
        return;
      }

      int level = (int)(SecurityLevel)levelValue;
      // Focus outside the grouped columns gives -1, so every cell uses the glow pen.
      int focusedGroup = list.FocusedColumn != null && list.FocusedColumn.AbsoluteIndex >= 2 ?
        ((list.FocusedColumn.AbsoluteIndex - 2) / 3) : -1;

      Pen pen = e.Node.Focused && group == focusedGroup ?
        BorderPens[level] :
        GlowPens[level];

      // Subtracting one keeps the right and bottom lines inside the cell.
      int right = bounds.Right - 1;
      int bottom = bounds.Bottom - 1;
      int position = (e.Column.AbsoluteIndex - 2) % 3;
      if(position == 0)
      {
        e.Graphics
          .DrawLine(pen, bounds.Left, bounds.Top, bounds.Left, bottom);
      }
      else if(position == 2)
      {
        e.Graphics
          .DrawLine(pen, right, bounds.Top, right, bottom);
      }

      e.Graphics
        .DrawLine(pen, bounds.Left, bounds.Top, right, bounds.Top);
      e.Graphics
        .DrawLine(pen, bounds.Left, bottom, right, bottom);
      // The level value indexes BorderPens, GlowPens and FillColors directly, so each array needs
      // an entry for every level that occurs.
      e.Appearance.BackColor = FillColors[level];
    }

    private void ApplySkinColors(UserLookAndFeel lookAndFeel)
    {
      Skin skin = GridSkins.GetSkin(lookAndFeel);
      Color foreColor =
        skin[GridSkins.SkinGridRow].Color.ForeColor;
      Color backColor =
        skin[GridSkins.SkinGridRow].Color.BackColor;
      // Grid row colors are kept only when their fore color is white; any other fore color
      // switches to the common skin's window colors.
      if(foreColor != Color.White)
      {
        Skin commonSkin = CommonSkins.GetSkin(lookAndFeel);
        foreColor = commonSkin.Colors[CommonColors.WindowText];
        backColor = commonSkin.Colors[CommonColors.Window];
      }

      // Example: a back color of (240,240,240) gives 0, so syncStatusItem uses image 6; a dark
      // back color gives 2, so it uses image 8.
      int index = backColor.R >= 128 &&
        backColor.G >= 128 && backColor.B >= 128 ? 0 : 2;

      syncStatusItem.ImageIndex = 6 + index;
      progressStatusItem.ImageIndex = 10 + index;
      moduleCountItem.ImageIndex = 14 + index;
      exportStatusItem.ImageIndex = 18 + index;
      filterItem.ImageIndex = 22 + index;
      countItem.ImageIndex = 26 + index;
      buttonImages.Items[0].ImageIndex = 6 + index;
      buttonImages.Items[1].ImageIndex = 7 + index;
      buttonImages.Items[2].ImageIndex = 10 + index;
      buttonImages.Items[3].ImageIndex = 11 + index;
      buttonImages.Items[4].ImageIndex = 14 + index;
      buttonImages.Items[5].ImageIndex = 15 + index;
      buttonImages.Items[6].ImageIndex = 18 + index;
      buttonImages.Items[7].ImageIndex = 19 + index;
      buttonImages.Items[8].ImageIndex = 22 + index;
      buttonImages.Items[9].ImageIndex = 23 + index;
      buttonImages.Items[10].ImageIndex = 26 + index;
      buttonImages.Items[11].ImageIndex = 27 + index;
      // The pens for levels 0 to 2 mix the skin's text color with red, orange and lime, so the
      // borders follow the skin.
      BorderPens[0].Color = AGInterfaces.Extenders.ColorExtenders
        .mixedColor(foreColor, Color.Red, 50);
      BorderPens[1].Color = AGInterfaces.Extenders.ColorExtenders
        .mixedColor(foreColor, Color.Orange, 50);
      BorderPens[2].Color = AGInterfaces.Extenders.ColorExtenders
        .mixedColor(foreColor, Color.Lime, 50);
    }

    /// <summary>
    /// The editor opens only when a focused node and a focused column exist and the cell's value is
    /// not null; otherwise the event is cancelled.
    /// </summary>
    private void OnEditorShowing(object sender, CancelEventArgs e)
    {
      TreeListNode node = treeList.FocusedNode;
      if(node != null)
      {
        if(this.treeList.FocusedColumn != null)
        {
          if(this.treeList.FocusedNode.GetValue(
            this.treeList.FocusedColumn) != null)
          {
            return;
          }
        }
      }

      e.Cancel = true;
    }

    private void UpdateCursorOnMouseMove(
      object sender, MouseEventArgs e)
    {
      // The hand cursor shows only over non-empty cells whose editor is levelColumnEditor or
      // levelEditor; everywhere else the default cursor is restored.
      TreeListHitInfo hitInfo = this.treeList.CalcHitInfo(e.Location);
      if(hitInfo != null && hitInfo.Node != null && hitInfo.Column != null)
      {
        if(hitInfo.Column.ColumnEdit == levelColumnEditor ||
          hitInfo.Column.ColumnEdit == levelEditor)
        {
          if(hitInfo.Node.GetValue(hitInfo.Column) != null)
          {
            this.treeList.Cursor = Cursors.Hand;
            return;
          }
        }
      }

      this.treeList.Cursor = Cursors.Default;
    }
  }
}
