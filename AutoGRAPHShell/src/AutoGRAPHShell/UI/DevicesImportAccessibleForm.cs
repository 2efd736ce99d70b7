/*
 * Shows a checkable two-level tree of devices, builds the list of chosen device keys and hands it
 * to the owning ElementsForm to import in Accessible mode. The constructor stores the parent
 * library node and a dictionary of categories to devices, and Form_Load builds the tree from it.
 * Each check change recounts checked devices to enable or disable the Include button. While the
 * import runs, the tree and button are locked and the progress bar is driven through SetProgress.
 * Closing is refused while ThreadWorking is set, and each close attempt asks the owner to cancel
 * the import.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;


namespace AutoGRAPHShell.UI
{
    /// <summary>Форма импорта устройств прибора из файла через сервер для включения в доступ</summary>
    public partial class DevicesImportAccessibleForm : CustomImportForm
    {
        /// <summary>Словарь, задающий дерево устройств</summary>
        private readonly Dictionary<string, Dictionary<int, string>> _serverDevicesDictionary;

        /// <summary>Требуется при реализации интерфейса IContainer</summary>
        private IContainer components;

        /// <summary>Кнопка "Отмена"</summary>
        private DevExpress.XtraEditors.SimpleButton buttonCancel;

        /// <summary>Кнопка "Включить"</summary>
        private DevExpress.XtraEditors.SimpleButton buttonInclude;

        /// <summary>Progress bar</summary>
        private DevExpress.XtraEditors.ProgressBarControl progressBar;

        /// <summary>Дерево устройств</summary>
        private TreeList treeList;

        /// <summary>Столбец наименования</summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnDeviceName;

        /// <summary>Столбец состояния доступа</summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnAccessStatus;

        /// <summary>
        /// The attribute's error flag makes any call from code a compile-time error; this
        /// constructor only builds the controls and leaves ParentNode and the dictionary unset.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public DevicesImportAccessibleForm()
        {
            InitializeComponent();
        }

        /// <summary><para>Конструктор, сохраняющий узел верхнего уровня библиотеки и данные дерева устройств</para></summary>
        /// <param name="parentNode"><para>Родительский узел библиотеки</para></param>
        /// <param name="serverDevicesDictionary"><para>Словарь, задающий дерево устройств</para></param>
        public DevicesImportAccessibleForm(TreeListNode parentNode, Dictionary<string, Dictionary<int, string>> serverDevicesDictionary)
        {
            InitializeComponent();
            // ParentNode is later passed to ElementsForm.Import as the target node.
            ParentNode = parentNode;
            _serverDevicesDictionary = serverDevicesDictionary;
        }

        #region Загрузка формы

        /// <summary><para>Событие загрузки формы</para></summary>
        private void Form_Load(object sender, EventArgs e)
        {
            LoadNodes();
        }

        /// <summary>Заполнение дерева устройств</summary>
        private void LoadNodes()
        {
            // отключение фильтра
            treeList.BeginUpdate();
            // The filter mode is set to Standard only while nodes are appended, and the previous
            // mode is restored before EndUpdate.
            var previousFilterMode = treeList.OptionsFilter.FilterMode;
            treeList.OptionsFilter.FilterMode = FilterMode.Standard;

            foreach (var device in _serverDevicesDictionary)
            {
                // Parent id -1 appends a root category node that starts checked; its devices
                // become its children below.
                var category = treeList.AppendNode(null, -1, CheckState.Checked);
                category.SetValue(ColumnDeviceName, device.Key);
                foreach (var subDevice in device.Value)
                {
                    TreeListNode subelement = treeList.AppendNode(null, category);
                    subelement.SetValue(ColumnDeviceName, subDevice.Key);
                    // A device with a status text starts unchecked and shows that text; one with
                    // null starts checked. For example, {"A": {5: null, 7: "x"}} gives category A
                    // with 5 checked and 7 unchecked showing "x".
                    if (subDevice.Value != null)
                    {
                        subelement.SetValue(ColumnAccessStatus, subDevice.Value);
                        subelement.Checked = false;
                    }
                    else
                        subelement.Checked = true;
                    // The int key stored in Tag is what buttonOK_Click casts back and sends to the
                    // import.
                    subelement.Tag = subDevice.Key;
                }
            }

            // возвращаем старый мод фильтра
            treeList.OptionsFilter.FilterMode = previousFilterMode;
            treeList.EndUpdate();
        }

        #endregion Загрузка формы

        #region Обработчики событий

        /// <summary>Включение / выключение кнопки в зависимости от пометки</summary>
        private void node_AfterCheckNode(object sender, NodeEventArgs e)
        {
            int node_checked_cnt = 0;

            // Only second-level device nodes are counted; category checkboxes do not enable the
            // button on their own.
            foreach (TreeListNode node_in in treeList.Nodes)
            {
                foreach (TreeListNode node_sub in node_in.Nodes)
                {
                    if (node_sub.Checked)
                    {
                        node_checked_cnt++;
                    }
                }
            }
            buttonInclude.Enabled = node_checked_cnt > 0;
        }

        /// <summary>Кнопка "Включить"</summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            var sn = new List<int>();

            foreach (TreeListNode node_in in treeList.Nodes)
            {
                foreach (TreeListNode node_sub in node_in.Nodes)
                {
                    if (node_sub.Checked)
                    {
                        // Only device nodes carry an int Tag, so this cast relies on visiting the
                        // second level alone.
                        sn.Add((int)node_sub.Tag);
                    }
                }
            }
            if (sn.Count > 0)
            {
                // The tree and button are locked so the selection cannot change while the owner
                // imports.
                treeList.Enabled = false;
                progressBar.Visible = true;
                buttonInclude.Enabled = false;
                ((ElementsForm)Owner).Import(this, ImportMode.Accessible, sn, null, ParentNode, true, false);
            }
            else
            {
                // With no device checked the form closes without starting an import.
                Close();
            }
        }

        /// <summary>Событие закрытия формы (отмена импорта)</summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A running import keeps the form open, but cancellation is requested either way.
            e.Cancel = ThreadWorking;
            ((ElementsForm)Owner).CancelImport();
        }

        /// <summary><para>Отображение прогресса операции</para></summary>
        internal override void SetProgress(int i)
        {
            progressBar.Position = i;
            // Update repaints the bar at once, so progress shows even while the message loop is
            // busy.
            progressBar.Update();
        }

        private void DevicesImportAccessibleForm_Shown(object sender, EventArgs e)
        {
            this.Refresh();
        }

        #endregion Обработчики событий

        #region Фильтрация

        /// <summary>Фильтрация</summary>
        private void treeList_FilterNode(object sender, FilterNodeEventArgs e)
        {
            // With an empty or whitespace find text the tree's default filtering is left in place.
            if (string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText))
            {
                return;
            }
            e.Handled = true;
            // A matching node is shown, and its chain up to the root is expanded so the match can
            // be seen.
            e.Node.Visible = e.IsFitDefaultFilter;

            if (e.IsFitDefaultFilter)
            {
                OnNodeVisible(e.Node);
            }
        }

        /// <summary>Делает видимыми родительские вершины у видимого узла</summary>
        private static void OnNodeVisible(TreeListNode node)
        {
            // Recursion ends at the root, where ParentNode is null; each node on the way,
            // including the matching node itself, is expanded.
            if (node == null)
            {
                return;
            }
            if (!node.Expanded)
            {
                node.Expanded = true;
            }
            OnNodeVisible(node.ParentNode);
        }

        #endregion Фильтрация

        /// <summary>Освобождение ресурсов</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, созданный конструктором форм

        /// <summary>
        /// Wires the Load, Shown, FormClosing, AfterCheckNode, FilterNode and Include click
        /// handlers; the Cancel button is the form's CancelButton with DialogResult.Cancel, so
        /// Escape or a click closes the form through Form_FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonInclude = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.ColumnDeviceName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ColumnAccessStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((ISupportInitialize)(this.treeList)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(305, 234);
            this.buttonCancel.Margin = new Padding(0);
            this.buttonCancel.Name = StringDecoder.DecodeString("", 60920);
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = StringDecoder.DecodeString("", 59243);
            // 
            // buttonInclude
            // 
            this.buttonInclude.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonInclude.Location = new System.Drawing.Point(221, 234);
            this.buttonInclude.Margin = new Padding(0, 0, 4, 0);
            this.buttonInclude.Name = StringDecoder.DecodeString("", 59669);
            this.buttonInclude.Size = new System.Drawing.Size(80, 23);
            this.buttonInclude.TabIndex = 2;
            this.buttonInclude.Text = StringDecoder.DecodeString("", 58403);
            this.buttonInclude.Click += new EventHandler(this.buttonOK_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar.Location = new System.Drawing.Point(9, 207);
            this.progressBar.Margin = new Padding(0, 0, 0, 9);
            this.progressBar.Name = StringDecoder.DecodeString("", 57531);
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Size = new System.Drawing.Size(376, 18);
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // treeList
            // 
            this.treeList.AllowDrop = true;
            this.treeList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ColumnDeviceName,
            this.ColumnAccessStatus});
            this.treeList.Location = new System.Drawing.Point(9, 9);
            this.treeList.Margin = new Padding(0, 0, 0, 4);
            this.treeList.Name = StringDecoder.DecodeString("", 62087);
            this.treeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsBehavior.EnableFiltering = true;
            this.treeList.OptionsFilter.FilterMode = FilterMode.Smart;
            this.treeList.OptionsFind.AllowFindPanel = true;
            this.treeList.OptionsFind.AlwaysVisible = true;
            this.treeList.OptionsFind.FindDelay = 100;
            this.treeList.OptionsFind.ShowClearButton = false;
            this.treeList.OptionsFind.ShowCloseButton = false;
            this.treeList.OptionsFind.ShowFindButton = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsSelection.MultiSelect = true;
            this.treeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            this.treeList.OptionsView.ShowCheckBoxes = true;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Standard;
            this.treeList.Size = new System.Drawing.Size(376, 194);
            this.treeList.TabIndex = 0;
            this.treeList.AfterCheckNode += new NodeEventHandler(this.node_AfterCheckNode);
            this.treeList.CustomDrawColumnHeader += new CustomDrawColumnHeaderEventHandler(this.treeList_CustomDrawColumnHeader);
            this.treeList.FilterNode += new FilterNodeEventHandler(this.treeList_FilterNode);
            // 
            // ColumnDeviceName
            // 
            this.ColumnDeviceName.Caption = StringDecoder.DecodeString("", 62079);
            this.ColumnDeviceName.FieldName = StringDecoder.DecodeString("", 57945);
            this.ColumnDeviceName.MinWidth = 32;
            this.ColumnDeviceName.Name = StringDecoder.DecodeString("", 62973);
            this.ColumnDeviceName.Visible = true;
            this.ColumnDeviceName.VisibleIndex = 0;
            this.ColumnDeviceName.Width = 91;
            // 
            // ColumnAccessStatus
            // 
            this.ColumnAccessStatus.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnAccessStatus.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.ColumnAccessStatus.Caption = StringDecoder.DecodeString("", 58798);
            this.ColumnAccessStatus.FieldName = StringDecoder.DecodeString("", 58798);
            this.ColumnAccessStatus.Name = StringDecoder.DecodeString("", 59024);
            this.ColumnAccessStatus.Visible = true;
            this.ColumnAccessStatus.VisibleIndex = 1;
            // 
            // DevicesImportAccessibleForm
            // 
            this.AcceptButton = this.buttonInclude;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 266);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonInclude);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.treeList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringDecoder.DecodeString("", 58456);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringDecoder.DecodeString("", 62877);
            this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new EventHandler(this.Form_Load);
            this.Shown += new EventHandler(this.DevicesImportAccessibleForm_Shown);
            ((ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((ISupportInitialize)(this.treeList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Код, созданный конструктором форм
    }
}
