/*
 * Shows a grid of file-loading tasks taken from a provider and lets the user cancel them. Setting
 * FileLoadingTaskProvider wraps the value together with this control and binds the grid to that
 * wrapper. The grid's events then shape each row: CustomColumnSort lifts running tasks to the top,
 * CustomRowCellEdit picks a marquee bar or plain text for the status cell,
 * TaskHandlerCustomColumnDisplayText supplies the status text, and TaskHandlerCustomDrawCell
 * paints that text over the editor. The cancel button reaches the provider through an Action kept
 * in its Tag, so a provider must be set before cancelling.
 */
namespace RennoNo.UI.Module.Form {
    using Loading.LoadingTask;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using AGInterfaces;
    using AGInterfaces.UI;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;

    /// <summary>Форма диспетчера задач по скачиванию файлов с устройств.</summary>
    public partial class DownloadsQueueForm : ModuleControl {
        /// <summary>
        /// Created once with the control and handed out by CustomRowCellEdit for every status cell
        /// that should not animate, so those cells share one editor.
        /// </summary>
        private readonly RepositoryItem repositoryItemText = new RepositoryItemTextEdit();

        /// <summary>Поставщик задач по скачиванию файлов.</summary>
        private IFileLoadingTaskProvider fileLoadingTaskProvider;

        private IContainer components;
        private LayoutControl LayoutControl;
        private GridControl fileLoadingTaskGrid;
        private GridView fileLoadingTaskGridView;
        private GridColumn IdColumn;
        private GridColumn taskStatusColumn;
        private GridColumn taskMessageColumn;
        private GridColumn actionsColumn;
        private LayoutControlGroup LayoutControlGroup;
        private LayoutControlItem ItemForFileLoader;
        /// <summary>
        /// Holds the single cancel button, which also answers Shift+Delete; its ButtonClick goes to
        /// CellClick, and the constructor puts the cancel Action in its Tag.
        /// </summary>
        private RepositoryItemButtonEdit actionsColumnEditor;
        /// <summary>
        /// The column's default editor, with marquee speed 80; CustomRowCellEdit overrides it per
        /// row and keeps it only for statuses that should animate.
        /// </summary>
        private RepositoryItemMarqueeProgressBar taskStatusColumnEditor;

        /// <summary>Поставщик задач по скачиванию файлов.</summary>
        public IFileLoadingTaskProvider FileLoadingTaskProvider {
            // Returns the wrapper built in the setter, never the object that was assigned, and
            // null until the first non-null assignment.
            get => this.fileLoadingTaskProvider;
            set {
                if (value == null) { return; }
                // A null value is ignored and the previous provider stays in place. The provider
                // is wrapped together with this control, and the grid is bound to that wrapper
                // through the getter, not to the raw value.
                this.fileLoadingTaskProvider = new SynchronizedFileLoadingTaskProvider(value, this);
                // Each non-null assignment builds a new wrapper and rebinds the grid, so the rows
                // always come from the latest provider.
                this.fileLoadingTaskGrid.DataSource = this.FileLoadingTaskProvider;
            }
        }

        /// <summary>
        /// These strings are marked Translatable so the status captions can be replaced per
        /// language.
        /// </summary>
        [Translatable]
        public string str_TaskStatusReady = "Готово к запуску";
        [Translatable]
        public string str_TaskStatusRunning = "Выполняется";
        [Translatable]
        public string str_TaskStatusPaused = "Приостановлено";
        [Translatable]
        public string str_TaskStatusCompleted = "Завершено";
        [Translatable]
        public string str_TaskStatusCanceled = "Отменено";
        [Translatable]
        public string str_TaskStatusFailed = "Ошибка";

        /// <summary>Создаёт новый объект <see cref="DownloadsQueueForm"/>.</summary>
        public DownloadsQueueForm() {
            this.InitializeComponent();
            // This runs after InitializeComponent because the button is only created there.
            // CellClick reads this Tag back as Action<IFileLoadingTask> and passes it the focused
            // row.
            this.actionsColumnEditor.Buttons[0].Tag = new Action<IFileLoadingTask>(this.CancelTask);
        }

        /// <summary>Отмена задачи.</summary>
        /// <param name="task">Задача.</param>
        private void CancelTask(IFileLoadingTask task) => this.FileLoadingTaskProvider.Cancel(task);

        /// <summary>Загружает настройки формы из структуры.</summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Данные события.</param>
        private void LoadControlModuleSetting(object sender, ControlSettingsEventArgs e) { }

        /// <summary>Сохраняет настройки формы из структуры.</summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Данные события.</param>
        private void SaveControlModuleSetting(object sender, ControlSettingsEventArgs e) { }

        #region Grid
        #region Data processing

        /// <summary>
        /// This handler is called only for columns whose SortMode is Custom, which here is
        /// IdColumn.
        /// </summary>
        private void CustomColumnSort(object sender, CustomColumnSortEventArgs e) {
            // Hard casts: a row object that is not an IFileLoadingTask throws here rather than
            // falling back to the default order.
            var firstTask = (IFileLoadingTask)e.RowObject1;
            var secondTask = (IFileLoadingTask)e.RowObject2;
            // When either row is missing or both statuses match, the event is left unhandled and
            // the grid's own comparison applies. That comparison is the ascending Id order set in
            // InitializeComponent.
            if (firstTask == null || secondTask == null || firstTask.Status == secondTask.Status) { return; }
            // Running tasks always sort before tasks in any other status, which keeps active
            // downloads at the top.
            if (firstTask.Status == FileLoadingTaskStatus.Running) {
                // Example: a Running task against a Completed one gives -1, so the running row
                // comes first whatever their Ids are.
                e.Result = -1;
                e.Handled = true;
                return;
            }
            // Reached only when the first task is not Running. Example: Paused Id 2 against
            // Running Id 7 gives 1, so Id 7 goes first. If neither task is Running and their
            // statuses differ, the event stays unhandled and ascending Id decides.
            if (secondTask.Status == FileLoadingTaskStatus.Running) {
                e.Result = 1;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Chooses the status editor row by row. Every other column keeps the editor it was given
        /// in InitializeComponent.
        /// </summary>
        private void CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e) {
            if (e.Column != this.taskStatusColumn) { return; }
            // A row with no status falls back to the plain text editor before the cast, which
            // would fail on null.
            if (e.CellValue == null) {
                e.RepositoryItem = this.repositoryItemText;
                return;
            }
            // Example: a Paused status makes IsTaskProgress true and gets the text editor. A
            // status with a Ready bit makes HasFlag true and also gets the text editor.
            var taskStatus = (FileLoadingTaskStatus)e.CellValue;
            // The animated marquee bar is used only when the status has none of the Paused,
            // Stopped or Ready bits, so a Running task shows the bar. Paused, stopped and ready
            // tasks get a plain text editor instead. Stopped is tested with a bitwise AND, so any
            // shared bit counts.
            e.RepositoryItem = IsTaskProgress(taskStatus) || HasFlag(taskStatus) ? this.repositoryItemText : (RepositoryItem)this.taskStatusColumnEditor;
        }

        /// <summary>
        /// Draws every status cell by hand so the text stays visible on top of whichever editor
        /// CustomRowCellEdit picked.
        /// </summary>
        private void TaskHandlerCustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            if (e.Column != this.taskStatusColumn) { return; }
            // The default editor, such as the progress bar, is drawn first. The status text is
            // then painted over it, so running tasks show both.
            e.DefaultDraw();
            // Uses the cell appearance, which for this column centres the text horizontally, so
            // the text sits over the middle of the bar.
            e.Appearance.DrawString(e.Cache, e.DisplayText, e.Bounds);
            // Marks the cell as drawn so the grid does not paint it again and cover the text.
            e.Handled = true;
        }

        /// <summary>
        /// The DisplayText set here is also the text that TaskHandlerCustomDrawCell paints over the
        /// cell.
        /// </summary>
        private void TaskHandlerCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
            // A null value keeps the grid's default text. Otherwise the enum value is replaced
            // with the text from StatusDescription.
            if (e.Column != this.taskStatusColumn || e.Value == null) { return; }
            var taskStatus = (FileLoadingTaskStatus)e.Value;
            // Only the status column is mapped. The Id and Name columns keep their default text.
            e.DisplayText = StatusDescription(taskStatus);
        }
        #endregion

        #region Events
        /// <summary>
        /// The cancel button acts on the focused row. Buttons without an Action tag do nothing.
        /// </summary>
        private void CellClick(object sender, ButtonPressedEventArgs e) => (e.Button.Tag as Action<IFileLoadingTask>)?.Invoke((IFileLoadingTask)this.fileLoadingTaskGridView.GetFocusedRow());

        /// <summary>Задача находится в статусе <see cref="FileLoadingTaskStatus.Paused"/>.</summary>
        /// <param name="e">Статус задачи.</param>
        /// <returns>Признак.</returns>
        private static bool IsTaskProgress(FileLoadingTaskStatus e) => e.HasFlag(FileLoadingTaskStatus.Paused);
        /// <summary>Задача остановлена или готова к запуску.</summary>
        /// <param name="e">Статус задачи.</param>
        private static bool HasFlag(FileLoadingTaskStatus e) => (e & FileLoadingTaskStatus.Stopped) != 0 || e.HasFlag(FileLoadingTaskStatus.Ready);
        #endregion
        #endregion

        /// <inheritdoc cref="System.ComponentModel.Component.Dispose(bool)"/>
        protected override void Dispose(bool disposing) {
            // Disposes the designer container only on an explicit dispose and only when it exists.
            if (disposing && (this.components != null) ) {
                this.components.Dispose();
            }
            // Always runs, so the base control still releases its own resources, including the
            // child layout control and the grid inside it.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadsQueueForm));
            this.LayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.fileLoadingTaskGrid = new DevExpress.XtraGrid.GridControl();
            this.fileLoadingTaskGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.IdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.taskMessageColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.taskStatusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.actionsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.LayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ItemForFileLoader = new DevExpress.XtraLayout.LayoutControlItem();
            this.taskStatusColumnEditor = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.actionsColumnEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl)).BeginInit();
            this.LayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileLoadingTaskGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileLoadingTaskGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileLoader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskStatusColumnEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsColumnEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // LayoutControl
            // 
            this.LayoutControl.AllowCustomization = false;
            this.LayoutControl.Controls.Add(this.fileLoadingTaskGrid);
            this.LayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutControl.Location = new System.Drawing.Point(0, 0);
            this.LayoutControl.Name = "LayoutControl";
            this.LayoutControl.Root = this.LayoutControlGroup;
            this.LayoutControl.Size = new System.Drawing.Size(351, 329);
            this.LayoutControl.TabIndex = 0;
            // 
            // fileLoadingTaskGrid
            // 
            this.fileLoadingTaskGrid.Location = new System.Drawing.Point(2, 2);
            this.fileLoadingTaskGrid.MainView = this.fileLoadingTaskGridView;
            this.fileLoadingTaskGrid.Name = "fileLoadingTaskGrid";
            this.fileLoadingTaskGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.actionsColumnEditor,
            this.taskStatusColumnEditor});
            this.fileLoadingTaskGrid.Size = new System.Drawing.Size(347, 325);
            this.fileLoadingTaskGrid.TabIndex = 4;
            this.fileLoadingTaskGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.fileLoadingTaskGridView});
            // 
            // fileLoadingTaskGridView
            // 
            this.fileLoadingTaskGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.IdColumn,
            this.taskMessageColumn,
            this.taskStatusColumn,
            this.actionsColumn});
            this.fileLoadingTaskGridView.GridControl = this.fileLoadingTaskGrid;
            this.fileLoadingTaskGridView.Name = "fileLoadingTaskGridView";
            this.fileLoadingTaskGridView.OptionsCustomization.AllowColumnMoving = false;
            this.fileLoadingTaskGridView.OptionsCustomization.AllowFilter = false;
            this.fileLoadingTaskGridView.OptionsCustomization.AllowGroup = false;
            this.fileLoadingTaskGridView.OptionsCustomization.AllowSort = false;
            this.fileLoadingTaskGridView.OptionsFind.AllowFindPanel = false;
            this.fileLoadingTaskGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.fileLoadingTaskGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.fileLoadingTaskGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.fileLoadingTaskGridView.OptionsSelection.InvertSelection = true;
            this.fileLoadingTaskGridView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.fileLoadingTaskGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.fileLoadingTaskGridView.OptionsView.ShowGroupPanel = false;
            this.fileLoadingTaskGridView.OptionsView.ShowIndicator = false;
            this.fileLoadingTaskGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.IdColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.fileLoadingTaskGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.TaskHandlerCustomDrawCell);
            this.fileLoadingTaskGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.CustomRowCellEdit);
            this.fileLoadingTaskGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.CustomColumnSort);
            this.fileLoadingTaskGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.TaskHandlerCustomColumnDisplayText);
            // 
            // IdColumn
            // 
            this.IdColumn.Caption = "Id";
            this.IdColumn.FieldName = "Id";
            this.IdColumn.Name = "IdColumn";
            this.IdColumn.OptionsColumn.AllowFocus = false;
            this.IdColumn.OptionsColumn.AllowShowHide = false;
            this.IdColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.IdColumn.Visible = true;
            this.IdColumn.VisibleIndex = 0;
            this.IdColumn.Width = 57;
            // 
            // taskMessageColumn
            // 
            this.taskMessageColumn.Caption = "statusDescription";
            this.taskMessageColumn.FieldName = "Name";
            this.taskMessageColumn.Name = "taskError";
            this.taskMessageColumn.OptionsColumn.AllowShowHide = false;
            this.taskMessageColumn.Visible = true;
            this.taskMessageColumn.VisibleIndex = 1;
            this.taskMessageColumn.Width = 106;
            // 
            // taskStatusColumn
            // 
            this.taskStatusColumn.AppearanceCell.Options.UseTextOptions = true;
            this.taskStatusColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.taskStatusColumn.Caption = "Status";
            this.taskStatusColumn.ColumnEdit = this.taskStatusColumnEditor;
            this.taskStatusColumn.FieldName = "Status";
            this.taskStatusColumn.Name = "taskStatus";
            this.taskStatusColumn.OptionsColumn.AllowEdit = false;
            this.taskStatusColumn.OptionsColumn.AllowFocus = false;
            this.taskStatusColumn.OptionsColumn.AllowShowHide = false;
            this.taskStatusColumn.Visible = true;
            this.taskStatusColumn.VisibleIndex = 2;
            this.taskStatusColumn.Width = 96;
            // 
            // actionsColumn
            // 
            this.actionsColumn.ColumnEdit = this.actionsColumnEditor;
            this.actionsColumn.Name = "actionsColumn";
            this.actionsColumn.OptionsColumn.AllowShowHide = false;
            this.actionsColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.actionsColumn.OptionsColumn.ShowCaption = false;
            this.actionsColumn.Visible = true;
            this.actionsColumn.VisibleIndex = 3;
            this.actionsColumn.Width = 70;
            // 
            // LayoutControlGroup
            // 
            this.LayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.LayoutControlGroup.GroupBordersVisible = false;
            this.LayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForFileLoader});
            this.LayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlGroup.Name = "LayoutControlGroup";
            this.LayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.LayoutControlGroup.Size = new System.Drawing.Size(351, 329);
            this.LayoutControlGroup.Text = "ItemForFileLoader";
            this.LayoutControlGroup.TextVisible = false;
            // 
            // ItemForFileLoader
            // 
            this.ItemForFileLoader.Control = this.fileLoadingTaskGrid;
            this.ItemForFileLoader.Location = new System.Drawing.Point(0, 0);
            this.ItemForFileLoader.Name = "ItemForFileLoader";
            this.ItemForFileLoader.Size = new System.Drawing.Size(351, 329);
            this.ItemForFileLoader.Text = "ItemForFileLoader";
            this.ItemForFileLoader.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForFileLoader.TextVisible = false;
            // 
            // taskStatusColumnEditor
            // 
            this.taskStatusColumnEditor.MarqueeAnimationSpeed = 80;
            this.taskStatusColumnEditor.Name = "taskStatusColumnEditor";
            // 
            // actionsColumnEditor
            // 
            this.actionsColumnEditor.AutoHeight = false;
            this.actionsColumnEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("actionsColumnEditor.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Delete), serializableAppearanceObject1, "", null, null, true)});
            this.actionsColumnEditor.Name = "actionsColumnEditor";
            this.actionsColumnEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.actionsColumnEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.CellClick);
            // 
            // DownloadsQueueForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LayoutControl);
            this.DefaultVisible = false;
            this.Name = "DownloadsQueueForm";
            this.Size = new System.Drawing.Size(351, 329);
            this.Text = "Очередь загрузки файлов";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.LoadControlModuleSetting);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.SaveControlModuleSetting);
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControl)).EndInit();
            this.LayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileLoadingTaskGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileLoadingTaskGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForFileLoader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskStatusColumnEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionsColumnEditor)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
