namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.Tasks
{
  partial class GrpComOptTaskBeginning
  {
    /// <summary> 
    /// Обязательная переменная конструктора.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Код, автоматически созданный конструктором компонентов

    /// <summary> 
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
      this._mainLayout = new DevExpress.XtraLayout.LayoutControl();
      this._captionTimePanel = new DevExpress.XtraEditors.PanelControl();
      this._captionBeginningTime = new DevExpress.XtraEditors.LabelControl();
      this._beginningTime = new DevExpress.XtraEditors.TimeSpanEdit();
      this._scrollablePanel = new DevExpress.XtraEditors.PanelControl();
      this._scPanel = new DevExpress.XtraEditors.XtraScrollableControl();
      this.TasksBeginningGroup = new DevExpress.XtraLayout.LayoutControlGroup();
      this.taskWindowLayout = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
      ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._mainLayout)).BeginInit();
      this._mainLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._captionTimePanel)).BeginInit();
      this._captionTimePanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._beginningTime.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._scrollablePanel)).BeginInit();
      this._scrollablePanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.TasksBeginningGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.taskWindowLayout)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
      this.SuspendLayout();
      // 
      // _mainLayout
      // 
      this._mainLayout.Controls.Add(this._captionTimePanel);
      this._mainLayout.Controls.Add(this._scrollablePanel);
      this._mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this._mainLayout.Location = new System.Drawing.Point(0, 0);
      this._mainLayout.Name = "_mainLayout";
      this._mainLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(698, 369, 632, 532);
      this._mainLayout.Root = this.TasksBeginningGroup;
      this._mainLayout.Size = new System.Drawing.Size(623, 490);
      this._mainLayout.TabIndex = 1;
      // 
      // _captionTimePanel
      // 
      this._captionTimePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this._captionTimePanel.Controls.Add(this._captionBeginningTime);
      this._captionTimePanel.Controls.Add(this._beginningTime);
      this._captionTimePanel.Location = new System.Drawing.Point(2, 2);
      this._captionTimePanel.Name = "_captionTimePanel";
      this._captionTimePanel.Size = new System.Drawing.Size(619, 28);
      this._captionTimePanel.TabIndex = 0;
      // 
      // _captionBeginningTime
      // 
      this._captionBeginningTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._captionBeginningTime.Appearance.Options.UseTextOptions = true;
      this._captionBeginningTime.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this._captionBeginningTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this._captionBeginningTime.Location = new System.Drawing.Point(5, 7);
      this._captionBeginningTime.Name = "_captionBeginningTime";
      this._captionBeginningTime.Size = new System.Drawing.Size(516, 13);
      this._captionBeginningTime.TabIndex = 1;
      this._captionBeginningTime.Text = "Время начала:";
      // 
      // _beginningTime
      // 
      this._beginningTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this._beginningTime.EditValue = System.TimeSpan.Parse("00:00:00");
      this._beginningTime.Location = new System.Drawing.Point(527, 4);
      this._beginningTime.Name = "_beginningTime";
      this._beginningTime.Properties.Appearance.Options.UseTextOptions = true;
      this._beginningTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this._beginningTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this._beginningTime.Properties.Mask.EditMask = "HH:mm:ss";
      this._beginningTime.Size = new System.Drawing.Size(87, 20);
      this._beginningTime.TabIndex = 0;
      // 
      // _scrollablePanel
      // 
      this._scrollablePanel.Controls.Add(this._scPanel);
      this._scrollablePanel.Location = new System.Drawing.Point(2, 34);
      this._scrollablePanel.Name = "_scrollablePanel";
      this._scrollablePanel.Size = new System.Drawing.Size(619, 454);
      this._scrollablePanel.TabIndex = 4;
      // 
      // _scPanel
      // 
      this._scPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._scPanel.Location = new System.Drawing.Point(2, 2);
      this._scPanel.Name = "_scPanel";
      this._scPanel.Size = new System.Drawing.Size(615, 450);
      this._scPanel.TabIndex = 1;
      // 
      // TasksBeginningGroup
      // 
      this.TasksBeginningGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.TasksBeginningGroup.GroupBordersVisible = false;
      this.TasksBeginningGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.taskWindowLayout});
      this.TasksBeginningGroup.Name = "TasksBeginningGroup";
      this.TasksBeginningGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.TasksBeginningGroup.Size = new System.Drawing.Size(623, 490);
      this.TasksBeginningGroup.TextVisible = false;
      // 
      // taskWindowLayout
      // 
      this.taskWindowLayout.AppearanceGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.taskWindowLayout.AppearanceGroup.Options.UseFont = true;
      this.taskWindowLayout.ExpandButtonVisible = true;
      this.taskWindowLayout.ExpandOnDoubleClick = true;
      this.taskWindowLayout.GroupBordersVisible = false;
      this.taskWindowLayout.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
      this.taskWindowLayout.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem2});
      this.taskWindowLayout.Location = new System.Drawing.Point(0, 0);
      this.taskWindowLayout.Name = "taskWindowLayout";
      this.taskWindowLayout.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
      this.taskWindowLayout.Size = new System.Drawing.Size(623, 490);
      this.taskWindowLayout.Text = "Начало задачи";
      // 
      // layoutControlItem4
      // 
      this.layoutControlItem4.Control = this._scrollablePanel;
      this.layoutControlItem4.Location = new System.Drawing.Point(0, 32);
      this.layoutControlItem4.Name = "layoutControlItem4";
      this.layoutControlItem4.Size = new System.Drawing.Size(623, 458);
      this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem4.TextVisible = false;
      // 
      // layoutControlItem2
      // 
      this.layoutControlItem2.Control = this._captionTimePanel;
      this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem2.MaxSize = new System.Drawing.Size(0, 32);
      this.layoutControlItem2.MinSize = new System.Drawing.Size(5, 32);
      this.layoutControlItem2.Name = "layoutControlItem2";
      this.layoutControlItem2.Size = new System.Drawing.Size(623, 32);
      this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem2.TextVisible = false;
      // 
      // GrpComOptTaskBeginning
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._mainLayout);
      this.Name = "GrpComOptTaskBeginning";
      this.Size = new System.Drawing.Size(623, 490);
      this.Text = "Начало задачи";
      ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._mainLayout)).EndInit();
      this._mainLayout.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._captionTimePanel)).EndInit();
      this._captionTimePanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._beginningTime.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._scrollablePanel)).EndInit();
      this._scrollablePanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.TasksBeginningGroup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.taskWindowLayout)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraLayout.LayoutControl _mainLayout;
    private DevExpress.XtraEditors.PanelControl _captionTimePanel;
    private DevExpress.XtraEditors.LabelControl _captionBeginningTime;
    private DevExpress.XtraEditors.TimeSpanEdit _beginningTime;
    private DevExpress.XtraEditors.PanelControl _scrollablePanel;
    private DevExpress.XtraEditors.XtraScrollableControl _scPanel;
    private DevExpress.XtraLayout.LayoutControlGroup TasksBeginningGroup;
    private DevExpress.XtraLayout.LayoutControlGroup taskWindowLayout;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
  }
}
