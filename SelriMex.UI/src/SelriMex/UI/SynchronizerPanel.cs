/*
 * Shows a running log of coloured text lines in a read-only grid, with a bottom toolbar holding
 * start, cancel, clear, a progress bar and a filter toggle. The owner assigns PrimaryAction and
 * SecondaryAction, calls ApplyBusyState around its work, and sends batches through LoadMessages.
 * LoadMessages appends to syncMessages, the list the grid is bound to. The grid's event handlers
 * read that same list: they blank or tint the time cell per row, and they hide yellow lines unless
 * barCheckItem1 is checked.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
namespace SelriMex.UI;

public class SynchronizerPanel : AGInterfaces.UI.ModuleControl
{
	/// <summary>
	/// Swapped into the time cell of rows that have no message, so nothing is drawn there.
	/// </summary>
	private readonly DevExpress.XtraEditors.Repository.RepositoryItem emptyItem
		= new DevExpress.XtraEditors.Repository.RepositoryItem();
	/// <summary>
	/// The filter handler indexes this list directly by ListSourceRow, so it must stay the grid's
	/// data source with rows in display order.
	/// </summary>
	private readonly List<SyncMessage> syncMessages = new List<SyncMessage>();

	#region UI

	public SynchronizerPanel()
	{
		/* 設計工具提供的程式碼 */
		InitializeComponent();

		// The grid is bound to this same list, so every change to it must be followed by
		// RefreshDataSource.
		this.gridControl1.DataSource = syncMessages;
	}

	/// <summary>
	/// The owner calls this with true to lock the toolbar into its running layout and with false to
	/// return it to idle.
	/// </summary>
	internal void ApplyBusyState(bool busy)
	{
		// Progress resets to zero only when entering the busy state; when leaving it, the bar is
		// hidden but keeps its last value.
		if (busy)
		{
			this.barEditItemProgress.EditValue = 0;
		}

		this.barEditItemProgress.Visibility = busy
			? DevExpress.XtraBars.BarItemVisibility.Always
			: DevExpress.XtraBars.BarItemVisibility.Never;
		// Start and cancel are never enabled at the same time.
		barButtonItem1.Enabled = !busy;
		barButtonItem2.Enabled = busy;
		// AppStarting shows the busy pointer while the log stays scrollable.
		gridControl1.Cursor =
			busy ? System.Windows.Forms.Cursors.AppStarting : System.Windows.Forms.Cursors.Default;
	}

	internal void LoadMessages(int progress, ColoredText messages)
	{
		// A null Lines is treated the same as an empty one: nothing is appended, no scroll happens
		// and clear is not enabled.
		if (messages.Lines?.Any() == true)
		{
			var now = DateTime.Now;
			// Every line of one batch shares the same timestamp and colour.
			syncMessages.AddRange(messages.Lines.Select(i => new SyncMessage(now, i, messages.TextColor)));

			// Trim only once the list passes 10000 rows, then drop the oldest down to the newest
			// 5000. Example: 10003 rows removes 5003 from index 0, leaving 5000, so trimming runs
			// in batches and not on every call.
			if (syncMessages.Count > 5000 + 5000)
			{
				var lim = syncMessages.Count - 5000;
				if (lim > 0)
				{
					syncMessages.RemoveRange(0, lim);
				}
			}

			gridControl1.RefreshDataSource();
			// Jumping to the last row is skipped while a cell is being edited, so the user's place
			// is kept.
			if (!dataGridView1.IsEditing)
			{
				dataGridView1.MoveLastVisible();
			}

			// Clear is enabled once rows exist, which matches its initial disabled state in the
			// designer.
			barButtonItem3.Enabled = true;
		}

		// Progress is updated even when the batch has no lines.
		this.barEditItemProgress.EditValue = progress;
		// Refresh repaints the progress item immediately instead of waiting for the next paint.
		barEditItemProgress.Refresh();
	}

	private void barButtonItem1_ItemClick(object? sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (PrimaryAction != null)
		{
			PrimaryAction();
		}
	}
	/// <summary>
	/// The owner sets this to the start action. A null value makes the button do nothing.
	/// </summary>
	internal Action? PrimaryAction;

	private void barButtonItem2_ItemClick(object? sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		if (SecondaryAction != null)
		{
			SecondaryAction();
		}
	}
	/// <summary>
	/// The owner sets this to the cancel action. It is reachable only while ApplyBusyState(true)
	/// has enabled the button.
	/// </summary>
	internal Action? SecondaryAction;

	private void barButtonItem3_ItemClick(object? sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		syncMessages.Clear();
		gridControl1.RefreshDataSource();
		// Clear stays disabled until LoadMessages adds lines again.
		barButtonItem3.Enabled = false;
	}

	#endregion

	#region 原画面日志

	private void DataGridView1_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
	{
		// Only the time column gets a per-row editor; every other column keeps its ColumnEdit.
		if (e.Column != gridColumnTime)
		{
			return;
		}

		var view = (DevExpress.XtraGrid.Views.Base.ColumnView)sender;
		// The as cast yields null for any row that is not a SyncMessage, and that null falls
		// through to emptyItem.
		var row = view.GetRow(e.RowHandle) as SyncMessage;

		// Rows with a null or empty message get a blank editor, so no time is drawn for them.
		e.RepositoryItem = row != null && !string.IsNullOrEmpty(row.message)
			? repositoryItemTime : emptyItem;
	}

	private void DataGridView1_CustomDrawCell(object? sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
	{
		if (e.Column != gridColumnTime)
		{
			return;
		}

		var view = (DevExpress.XtraGrid.Views.Base.ColumnView)sender!;
		var row = view.GetRow(e.RowHandle) as SyncMessage;

		// Color.Empty means the line has no colour, so the cell keeps the default background.
		if (row != null && row.color != Color.Empty)
		{
			// Alpha 50 turns the row colour into a light tint behind the time cell only.
			e.Appearance.BackColor = Color.FromArgb(50, row.color);
			// Clearing the second background colour stops a gradient from mixing with the tint.
			e.Appearance.BackColor2 = Color.Transparent;
		}
	}

	private void dataGridView1_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
	{
		var flag = barCheckItem1.Checked;

		if (!flag)
		{
			var view = (DevExpress.XtraGrid.Views.Base.ColumnView)sender;
			// ListSourceRow indexes the bound list, which is syncMessages itself.
			var row = syncMessages[e.ListSourceRow] as SyncMessage;

			// Only lines tinted exactly Color.Yellow are hidden while the toggle is off; every
			// other colour stays visible.
			if (row != null && row.color == Color.Yellow)
			{
				e.Visible = false;
				// Handled tells the grid to use this Visible value instead of its own filtering;
				// rows left unhandled stay visible by default.
				e.Handled = true;
			}
		}
	}

	private void barCheckItem1_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		// The grid reruns CustomRowFilter on refresh, so toggling the check item shows or hides
		// the yellow lines.
		gridControl1.RefreshDataSource();
	}

	#endregion

	#region Unmanaged

	protected override void Dispose(bool disposing)
	{
		// The components container owns the bar manager and the binding source created in
		// InitializeComponent.
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	#endregion

	#region Designer

	//需要設計工具支持的方法。
	//請勿使用程式碼編輯器修改它。
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynchronizerPanel));
		components = new System.ComponentModel.Container();
		bs = new System.Windows.Forms.BindingSource(components);
		barManager1 = new DevExpress.XtraBars.BarManager(components);
		bar1 = new DevExpress.XtraBars.Bar();
		barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
		barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
		barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
		barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
		barEditItemProgress = new DevExpress.XtraBars.BarEditItem();
		repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
		barDockControlTop = new DevExpress.XtraBars.BarDockControl();
		barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
		barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
		barDockControlRight = new DevExpress.XtraBars.BarDockControl();
		gridControl1 = new DevExpress.XtraGrid.GridControl();
		dataGridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
		gridColumnTime = new DevExpress.XtraGrid.Columns.GridColumn();
		repositoryItemTime = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
		gridColumnMessage = new DevExpress.XtraGrid.Columns.GridColumn();
		repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
		((System.ComponentModel.ISupportInitialize)bs).BeginInit();
		((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar1).BeginInit();
		((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
		((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemTime).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit1).BeginInit();
		SuspendLayout();
		// 
		// barManager1
		// 
		barManager1.AllowShowToolbarsPopup = false;
		barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
		barManager1.DockControls.Add(barDockControlTop);
		barManager1.DockControls.Add(barDockControlBottom);
		barManager1.DockControls.Add(barDockControlLeft);
		barManager1.DockControls.Add(barDockControlRight);
		barManager1.Form = this;
		barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonItem1, barButtonItem2, barButtonItem3, barEditItemProgress, barCheckItem1 });
		barManager1.MaxItemId = 18;
		barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemProgressBar1 });
		// 
		// bar1
		// 
		bar1.BarName = "工具";
		bar1.DockCol = 0;
		bar1.DockRow = 0;
		bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
		bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItem1), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem2), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem3, true), new DevExpress.XtraBars.LinkPersistInfo(barEditItemProgress), new DevExpress.XtraBars.LinkPersistInfo(barCheckItem1, true) });
		bar1.OptionsBar.AllowQuickCustomization = false;
		bar1.OptionsBar.DisableClose = true;
		bar1.OptionsBar.DisableCustomization = true;
		bar1.OptionsBar.DrawDragBorder = false;
		bar1.OptionsBar.UseWholeRow = true;
		bar1.Text = "工具";
		// 
		// barButtonItem3
		// 
		barButtonItem3.Caption = "清空日志";
		barButtonItem3.Enabled = false;
		barButtonItem3.Glyph = (System.Drawing.Image)resources.GetObject("barButtonItem3.Glyph");
		barButtonItem3.Hint = "清空日志";
		barButtonItem3.Id = 17;
		barButtonItem3.Name = "barButtonItem3";
		barButtonItem3.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
		barButtonItem3.ItemClick += barButtonItem3_ItemClick;
		// 
		// barButtonItem1
		// 
		barButtonItem1.Caption = "开始合并";
		barButtonItem1.Glyph = (System.Drawing.Image)resources.GetObject("barButtonItem1.Glyph");
		barButtonItem1.Hint = "开始合并";
		barButtonItem1.Id = 12;
		barButtonItem1.Name = "barButtonItem1";
		barButtonItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
		barButtonItem1.ItemClick += barButtonItem1_ItemClick;
		// 
		// barCheckItem1
		// 
		barCheckItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
		barCheckItem1.Caption = "筛选警告日志";
		barCheckItem1.Hint = "查看警告日志";
		barCheckItem1.Id = 16;
		barCheckItem1.Name = "barCheckItem1";
		barCheckItem1.CheckedChanged += barCheckItem1_CheckedChanged;
		// 
		// barButtonItem2
		// 
		barButtonItem2.Caption = "取消合并";
		barButtonItem2.Enabled = false;
		barButtonItem2.Glyph = (System.Drawing.Image)resources.GetObject("barButtonItem2.Glyph");
		barButtonItem2.Hint = "取消合并";
		barButtonItem2.Id = 11;
		barButtonItem2.Name = "barButtonItem2";
		barButtonItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
		barButtonItem2.ItemClick += barButtonItem2_ItemClick;
		// 
		// barEditItemProgress
		// 
		barEditItemProgress.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
		barEditItemProgress.Edit = repositoryItemProgressBar1;
		barEditItemProgress.EditValue = 0;
		barEditItemProgress.EditWidth = 99;
		barEditItemProgress.Id = 8;
		barEditItemProgress.Name = "barEditItemProgress";
		barEditItemProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		// 
		// repositoryItemProgressBar1
		// 
		repositoryItemProgressBar1.Name = "progressBar1";
		repositoryItemProgressBar1.ShowTitle = true;
		// 
		// barDockControlTop
		// 
		barDockControlTop.CausesValidation = false;
		barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
		barDockControlTop.Location = new System.Drawing.Point(0, 0);
		barDockControlTop.Size = new System.Drawing.Size(536, 0);
		// 
		// barDockControlBottom
		// 
		barDockControlBottom.CausesValidation = false;
		barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		barDockControlBottom.Location = new System.Drawing.Point(0, 156);
		barDockControlBottom.Size = new System.Drawing.Size(536, 31);
		// 
		// barDockControlLeft
		// 
		barDockControlLeft.CausesValidation = false;
		barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
		barDockControlLeft.Location = new System.Drawing.Point(0, 0);
		barDockControlLeft.Size = new System.Drawing.Size(0, 156);
		// 
		// barDockControlRight
		// 
		barDockControlRight.CausesValidation = false;
		barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
		barDockControlRight.Location = new System.Drawing.Point(536, 0);
		barDockControlRight.Size = new System.Drawing.Size(0, 156);
		// 
		// gridControl1
		// 
		gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		gridControl1.Location = new System.Drawing.Point(0, 0);
		gridControl1.MainView = dataGridView1;
		gridControl1.MenuManager = barManager1;
		gridControl1.Name = "gridControl1";
		gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemTime, repositoryItemMemoEdit1 });
		gridControl1.Size = new System.Drawing.Size(536, 156);
		gridControl1.TabIndex = 19;
		gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { dataGridView1 });
		// 
		// dataGridView1
		// 
		dataGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumnTime, gridColumnMessage });
		dataGridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		dataGridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
		dataGridView1.GridControl = gridControl1;
		dataGridView1.Name = "dataGridView1";
		dataGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
		dataGridView1.OptionsBehavior.FocusLeaveOnTab = true;
		dataGridView1.OptionsBehavior.ReadOnly = true;
		dataGridView1.OptionsCustomization.AllowColumnMoving = false;
		dataGridView1.OptionsCustomization.AllowFilter = false;
		dataGridView1.OptionsCustomization.AllowGroup = false;
		dataGridView1.OptionsCustomization.AllowQuickHideColumns = false;
		dataGridView1.OptionsCustomization.AllowSort = false;
		dataGridView1.OptionsMenu.EnableColumnMenu = false;
		dataGridView1.OptionsMenu.EnableFooterMenu = false;
		dataGridView1.OptionsMenu.EnableGroupPanelMenu = false;
		dataGridView1.OptionsMenu.ShowAutoFilterRowItem = false;
		dataGridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
		dataGridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
		dataGridView1.OptionsNavigation.UseTabKey = false;
		dataGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
		dataGridView1.OptionsSelection.MultiSelect = true;
		dataGridView1.OptionsView.RowAutoHeight = true;
		dataGridView1.OptionsView.ShowGroupPanel = false;
		dataGridView1.OptionsView.ShowIndicator = false;
		dataGridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
		dataGridView1.CustomDrawCell += DataGridView1_CustomDrawCell;
		dataGridView1.CustomRowCellEdit += DataGridView1_CustomRowCellEdit;
		dataGridView1.CustomRowFilter += dataGridView1_CustomRowFilter;
		// 
		// gridColumnTime
		// 
		gridColumnTime.AppearanceCell.Options.UseTextOptions = true;
		gridColumnTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		gridColumnTime.AppearanceHeader.Options.UseTextOptions = true;
		gridColumnTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		gridColumnTime.Caption = "时间";
		gridColumnTime.ColumnEdit = repositoryItemTime;
		gridColumnTime.FieldName = "time";
		gridColumnTime.Name = "gridColumnTime";
		gridColumnTime.OptionsColumn.AllowMove = false;
		gridColumnTime.OptionsColumn.AllowSize = false;
		gridColumnTime.OptionsColumn.FixedWidth = true;
		gridColumnTime.Visible = true;
		gridColumnTime.VisibleIndex = 0;
		gridColumnTime.Width = 60;
		// 
		// repositoryItemTime
		// 
		repositoryItemTime.AutoHeight = false;
		repositoryItemTime.Name = "repositoryItemTime";
		// 
		// gridColumnMessage
		// 
		gridColumnMessage.AppearanceHeader.Options.UseTextOptions = true;
		gridColumnMessage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		gridColumnMessage.Caption = "合并日志";
		gridColumnMessage.ColumnEdit = repositoryItemMemoEdit1;
		gridColumnMessage.FieldName = "message";
		gridColumnMessage.Name = "gridColumnMessage";
		gridColumnMessage.OptionsColumn.AllowMove = false;
		gridColumnMessage.Visible = true;
		gridColumnMessage.VisibleIndex = 1;
		gridColumnMessage.Width = 476;
		// 
		// repositoryItemMemoEdit1
		// 
		repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
		repositoryItemMemoEdit1.ScrollBars = System.Windows.Forms.ScrollBars.None;
		// 
		// MainTabSynchronizer
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(gridControl1);
		Controls.Add(barDockControlLeft);
		Controls.Add(barDockControlRight);
		Controls.Add(barDockControlBottom);
		Controls.Add(barDockControlTop);
		Name = "MainTabSynchronizer";
		Size = new System.Drawing.Size(536, 187);
		Text = "更新文件";
		((System.ComponentModel.ISupportInitialize)bs).EndInit();
		((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemProgressBar1).EndInit();
		((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
		((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemTime).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemMemoEdit1).EndInit();
		ResumeLayout(false);
		PerformLayout();

	}

	private System.ComponentModel.IContainer components;
	private DevExpress.XtraBars.BarManager barManager1;
	private DevExpress.XtraBars.Bar bar1;
	private DevExpress.XtraBars.BarDockControl barDockControlTop;
	private DevExpress.XtraBars.BarDockControl barDockControlBottom;
	private DevExpress.XtraBars.BarDockControl barDockControlLeft;
	private DevExpress.XtraBars.BarDockControl barDockControlRight;
	private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
	/// <summary>
	/// This is the clear button, disabled in the designer until LoadMessages adds rows.
	/// </summary>
	private DevExpress.XtraBars.BarButtonItem barButtonItem3;
	private DevExpress.XtraGrid.GridControl gridControl1;
	private DevExpress.XtraGrid.Views.Grid.GridView dataGridView1;
	private DevExpress.XtraBars.BarButtonItem barButtonItem1;
	private DevExpress.XtraGrid.Columns.GridColumn gridColumnTime;
	private DevExpress.XtraGrid.Columns.GridColumn gridColumnMessage;
	private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTime;
	private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
	private DevExpress.XtraBars.BarButtonItem barButtonItem2;
	private DevExpress.XtraBars.BarCheckItem barCheckItem1;
	/// <summary>
	/// This item is hidden in the designer and shown only by ApplyBusyState(true); LoadMessages
	/// writes its value.
	/// </summary>
	private DevExpress.XtraBars.BarEditItem barEditItemProgress;

	#endregion
}
