/*
 * Edits a weekly schedule as a grid of weekday rows, each holding an enable check, a localized day
 * name and an hour mask in Flags where bit n marks hour n. ApplySchedule binds the items to the
 * grid, and GetSchedule wraps that same bound array with the top check box state, so grid edits
 * change those item objects in place. A click toggles one hour, a left-button drag with Shift or
 * Control sets or clears hours, and hovering shows an hour hint. Draw paints the mask as 24 equal
 * cells, and CalculateHourColumnIndex maps cursor X back to an hour with a matching 24-way split.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace AutoGRAPHMonitor.UI
{
  public partial class ScheduleEditorControl : UserControl
  {
    /// <summary>
    /// Sets both the number of hour bits used in Flags and the number of cells the hours column is
    /// split into.
    /// </summary>
    private const int HoursInDay = 24;

    /// <summary>
    /// Monday-first order: item i of a schedule is shown as Days[i], and the array length sizes the
    /// default schedule.
    /// </summary>
    private readonly DayOfWeek[] Days = 
    { 
      DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday,
      DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday 
    };

    private readonly Brush BrushOff = new SolidBrush(Color.LightGray);

    private IContainer components = null;
    private GridControl schedule;
    private GridView scheduleView;
    private GridColumn selectColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheck;
    private GridColumn dayColumn;
    private GridColumn hoursColumn;
    private CheckEdit enabled;
    private DevExpress.Utils.ToolTipController toolTip;

    public ScheduleEditorControl()
    {
      InitializeComponent();
    }

    internal void ApplySchedule(RuleSettingSchedule data)
    {
      if (data == null)
      {
        // int.MaxValue sets bits 0 to 30, so all 24 hour bits are on while every day and the
        // schedule itself stay disabled.
        data = new RuleSettingSchedule(false, Enumerable.Range(0, Days.Length).Select(i => new RuleSettingScheduleItem(false, int.MaxValue)).ToArray()); // Задачи с 24 часовым расписанием выполняются постоянно
      }

      // Items longer than Days would index past Sunday, so a schedule holds at most seven items.
      for (int i = 0; i < data.Items.Length; i++)
      {
        data.Items[i].Day = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(Days[i]); // Проставляем локализованное название дней недели
      }

      schedule.DataSource = data.Items;
      // The grid's Enabled is set directly as well as through the check box handler, so both start
      // in step even if Checked keeps its value.
      enabled.Checked = schedule.Enabled = data.Enabled;
    }

    internal RuleSettingSchedule GetSchedule()
    {
      // Returns the bound array itself, with grid edits already applied; the cast gives null if
      // the data source is anything else.
      return new RuleSettingSchedule(enabled.Checked, schedule.DataSource as RuleSettingScheduleItem[]);
    }

    void OnEnabledChanged(object sender, EventArgs e)
    {
      schedule.Enabled = enabled.Checked;
    }

    /// <summary>
    /// Рисует состояние ячейки грида по переданным значениям
    /// </summary>
    private void Draw(RuleSettingScheduleItem day, Graphics graphics, Rectangle bounds)
    {
      Brush mainBrush;
      // Integer division leaves spare pixels on the right unpainted, e.g. width 475 gives 19 px
      // cells covering 456 px.
      var cellWidth = bounds.Width / HoursInDay;

      Brush OnBrush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds.Location, new Point(bounds.Left, bounds.Bottom), Color.LightGreen, Color.DarkGreen);
      var currentLeft = bounds.Left;

      for (int currentHour = 0; currentHour < HoursInDay; currentHour++)
      {
        // Tests bit currentHour, e.g. Flags 8 marks only hour 3 as on.
        mainBrush = ((day.Flags & (1 << currentHour)) != 0) ? OnBrush : BrushOff;
        graphics.FillRectangle(mainBrush, currentLeft + 1, bounds.Top + 1, cellWidth - 1, bounds.Height - 2); // Без левой границы, чтобы на следующий день рисовать со смещением
        currentLeft += cellWidth;
      }

      // The gradient depends on the cell bounds, so it is built and disposed per call, unlike the
      // shared off brush.
      OnBrush.Dispose();
    }

    private int CalculateHourColumnIndex(int rowHandle, Point cursorLocation)
    {
      GridCellInfo ci = ((GridViewInfo)(scheduleView.GetViewInfo() as GridViewInfo)).GetGridCellInfo(rowHandle, hoursColumn);

      var pos = cursorLocation.X - ci.Bounds.Left;
      // Example: visible width 477 gives (477 - 2) / 24 = 19 px per hour, so pos 100 maps to hour
      // 5.
      var cellWidth = (ci.Column.VisibleWidth - 2) / HoursInDay;

      // A cursor in the leftover right strip maps to the last drawn hour.
      return Math.Min(pos / cellWidth, HoursInDay - 1);
    }

    private void OnScheduleCellClicked(object sender, RowCellClickEventArgs e)
    {
      // Реагируем только по клику на ячейку с часами
      if (e.Column != hoursColumn || e.RowHandle < 0)
      {
        return;
      }

      var day = scheduleView.GetRow(e.RowHandle) as RuleSettingScheduleItem;
      var hour = CalculateHourColumnIndex(e.RowHandle, e.Location);

      // Clicking hour 5 flips bit 32, turning that hour on if it was off and off if it was on.
      day.Flags ^= 1 << hour; // Меняем состояние флага - считаем клик по часу переключателем между вкл и выкл состоянием часа
      scheduleView.RefreshRowCell(e.RowHandle, hoursColumn);
    }

    private void OnMouseMove(object sender, MouseEventArgs e)
    {
      var hitInfo = scheduleView.CalcHitInfo(e.Location);

      if (hitInfo.InRowCell && hitInfo.Column == hoursColumn)
      {
        if (hitInfo.RowHandle < 0)
        {
          toolTip.HideHint();
          return;
        }

        var hour = CalculateHourColumnIndex(hitInfo.RowHandle, e.Location);

        // With neither Shift nor Control held, the drag changes no bits and only redraws the cell;
        // Shift is tested first, so Shift with Control turns the hour on.
        if (e.Button.HasFlag(MouseButtons.Left))
        {
          var day = scheduleView.GetRow(hitInfo.RowHandle) as RuleSettingScheduleItem;

          if (ModifierKeys.HasFlag(Keys.Shift)) // Просто наводим на ячейку или быстро переключаем между вкл и выкл, наводясь мышью
          {
            day.Flags |= 1 << hour; // Включаем час
          }
          else if (ModifierKeys.HasFlag(Keys.Control))
          {
            day.Flags &= ~(1 << hour); // Выключаем час
          }

          scheduleView.RefreshRowCell(hitInfo.RowHandle, hoursColumn);
        }
        else
        {
          // The hint is placed in screen coordinates converted from the grid-relative cursor
          // position.
          toolTip.ShowHint(string.Format("$UI_Controls_ScheduleControl_Hour_Tip", hour), schedule.PointToScreen(e.Location));
        }
      }
      else
      {
        toolTip.HideHint();
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The tooltip controller is created with components as its container, so disposing
      // components releases it too.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.schedule = new DevExpress.XtraGrid.GridControl();
      this.scheduleView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.selectColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.repositoryItemCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.dayColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.hoursColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.enabled = new DevExpress.XtraEditors.CheckEdit();
      this.toolTip = new DevExpress.Utils.ToolTipController(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.schedule)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.scheduleView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheck)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.enabled.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // schedule
      // 
      this.schedule.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.schedule.Location = new System.Drawing.Point(0, 24);
      this.schedule.MainView = this.scheduleView;
      this.schedule.Name = "schedule";
      this.schedule.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheck});
      this.schedule.Size = new System.Drawing.Size(594, 233);
      this.schedule.TabIndex = 0;
      this.schedule.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.scheduleView});
      // 
      // scheduleView
      // 
      this.scheduleView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.selectColumn,
            this.dayColumn,
            this.hoursColumn});
      this.scheduleView.GridControl = this.schedule;
      this.scheduleView.Name = "scheduleView";
      this.scheduleView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.scheduleView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.scheduleView.OptionsView.ShowDetailButtons = false;
      this.scheduleView.OptionsView.ShowGroupPanel = false;
      this.scheduleView.OptionsView.ShowIndicator = false;
      this.scheduleView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.OnScheduleCellClicked);
      this.scheduleView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnDrawCell);
      this.scheduleView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
      // 
      // selectColumn
      // 
      this.selectColumn.Caption = "Выбрать";
      this.selectColumn.ColumnEdit = this.repositoryItemCheck;
      this.selectColumn.FieldName = "Enabled";
      this.selectColumn.Name = "selectColumn";
      this.selectColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.selectColumn.OptionsColumn.FixedWidth = true;
      this.selectColumn.Visible = true;
      this.selectColumn.VisibleIndex = 0;
      this.selectColumn.Width = 30;
      // 
      // repositoryItemCheck
      // 
      this.repositoryItemCheck.AutoHeight = false;
      this.repositoryItemCheck.Name = "repositoryItemCheck";
      // 
      // dayColumn
      // 
      this.dayColumn.Caption = "Day";
      this.dayColumn.FieldName = "Day";
      this.dayColumn.Name = "dayColumn";
      this.dayColumn.OptionsColumn.AllowEdit = false;
      this.dayColumn.OptionsColumn.AllowFocus = false;
      this.dayColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.dayColumn.OptionsColumn.ReadOnly = true;
      this.dayColumn.Visible = true;
      this.dayColumn.VisibleIndex = 1;
      this.dayColumn.Width = 85;
      // 
      // hoursColumn
      // 
      this.hoursColumn.Caption = "Часы";
      this.hoursColumn.FieldName = "Flags";
      this.hoursColumn.Name = "hoursColumn";
      this.hoursColumn.OptionsColumn.AllowEdit = false;
      this.hoursColumn.OptionsColumn.AllowFocus = false;
      this.hoursColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.hoursColumn.OptionsColumn.ReadOnly = true;
      this.hoursColumn.Visible = true;
      this.hoursColumn.VisibleIndex = 2;
      this.hoursColumn.Width = 477;
      // 
      // enabled
      // 
      this.enabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.enabled.Location = new System.Drawing.Point(3, 3);
      this.enabled.Name = "enabled";
      this.enabled.Properties.Caption = "Enabled";
      this.enabled.Size = new System.Drawing.Size(588, 19);
      this.enabled.TabIndex = 1;
      this.enabled.CheckedChanged += new System.EventHandler(this.OnEnabledChanged);
      // 
      // ScheduleEditorControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.enabled);
      this.Controls.Add(this.schedule);
      this.Name = "ScheduleEditorControl";
      this.Size = new System.Drawing.Size(594, 257);
      ((System.ComponentModel.ISupportInitialize)(this.schedule)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.scheduleView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheck)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.enabled.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
