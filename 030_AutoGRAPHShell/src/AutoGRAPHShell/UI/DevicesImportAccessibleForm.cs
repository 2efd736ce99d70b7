/*
 * Lets the user pick devices to import in a dialog and starts the import on the owning form.
 * Loading fills a two-level checkable tree from a dictionary of groups, each holding device ids
 * mapped to an optional info string. Checking nodes enables or disables OK, and OK gathers the
 * checked device ids from node tags. Those ids go to the owner's RunImport, while SetProgress
 * moves the progress bar. The find panel filters the tree and expands the ancestors of matching
 * nodes.
 */
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class DevicesImportAccessibleForm : CustomImportForm
    {
        /// <summary>
        /// The outer key labels a top-level node. The inner map goes from device id to an info
        /// string, and a null string means the device starts checked.
        /// </summary>
        private readonly Dictionary<string, Dictionary<int, string>> serverDevicesDictionary;
        private IContainer components;
        private SimpleButton btCancelMainForm;
        private SimpleButton btOkMainForm;
        private ProgressBarControl progressBarMainForm;
        private TreeList treeListDevices;
        private TreeListColumn colDeviceName;
        private TreeListColumn colImportInfo;

        /// <summary>
        /// With error set to true, any call to this constructor fails to compile; it builds the
        /// controls but never assigns the device dictionary.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public DevicesImportAccessibleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The dictionary is stored here and read only later, when the Load event fills the tree.
        /// </summary>
        public DevicesImportAccessibleForm(TreeListNode parentNode, Dictionary<string, Dictionary<int, string>> serverDevicesDictionary)
        {
            this.serverDevicesDictionary = serverDevicesDictionary;
            ParentNode = parentNode;
            InitializeComponent();
        }

        private void OnUserActivate(object sender, EventArgs e)
        {
            UserActivate();
        }

        /// <summary>
        /// The filter mode is switched to Extended while nodes are appended and then restored, so
        /// the designer's Smart mode applies again afterwards. A device with info, such as id 5
        /// with a non-null string, shows that text in the second column and starts unchecked.
        /// </summary>
        private void UserActivate()
        {
            treeListDevices.BeginUpdate();
            var filterMode = treeListDevices.OptionsFilter.FilterMode;
            treeListDevices.OptionsFilter.FilterMode = FilterMode.Extended;
            foreach (var kv in serverDevicesDictionary)
            {
                var nodeOuter = treeListDevices.AppendNode(null, -1, CheckState.Checked);
                nodeOuter.SetValue(colDeviceName, kv.Key);
                foreach (var kv2 in kv.Value)
                {
                    var node = treeListDevices.AppendNode(null, nodeOuter);
                    node.SetValue(colDeviceName, kv2.Key);
                    if (kv2.Value == null)
                    {
                        node.Checked = true;
                    }
                    else
                    {
                        node.SetValue(colImportInfo, kv2.Value);
                        node.Checked = false;
                    }

                    // The int id is kept in the tag because OnOkMainForm casts the tag back to
                    // int.
                    node.Tag = kv2.Key;
                }
            }

            treeListDevices.OptionsFilter.FilterMode = filterMode;
            treeListDevices.EndUpdate();
        }

        // count nodes and enable ok
        private void OnNodeChecked(object sender, NodeEventArgs e)
        {
            // Only second-level device nodes are counted, so a group whose devices are all
            // unchecked leaves the count at 0 and OK disabled.
            var count = 0;
            foreach (TreeListNode outer in treeListDevices.Nodes)
            foreach (TreeListNode node in outer.Nodes)
                if (node.Checked)
                    count++;
            btOkMainForm.Enabled = count > 0;
        }

        private void OnOkMainForm(object sender, EventArgs e)
        {
            var ids = new List<int>();
            foreach (TreeListNode outer in treeListDevices.Nodes)
            foreach (TreeListNode node in outer.Nodes)
                if (node.Checked)
                    ids.Add((int) node.Tag);

            // The owner must be an ElementsForm, or the cast throws. The tree and OK are locked
            // while the import runs.
            if (ids.Count > 0)
            {
                treeListDevices.Enabled = false;
                btOkMainForm.Enabled = false;
                progressBarMainForm.Visible = true;
                ((ElementsForm) Owner).RunImport(this, ImportMode.Accessible, ids, null, ParentNode, true, false);
            }
            else
            {
                // Only reached when no device is checked, so OK just closes the dialog.
                Close();
            }
        }

        /// <summary>
        /// Prevent closing while we are downloading, otherwise there will be nowhere to show the progress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled while ThreadWorking is true, and CancelImport is called on the
            // owner at every closing attempt.
            e.Cancel = ThreadWorking;
            ((ElementsForm) Owner).CancelImport();
        }

        internal override void SetProgress(int value)
        {
            progressBarMainForm.Position = value;
            // Update repaints the bar right away instead of waiting for queued paint messages.
            progressBarMainForm.Update();
        }

        private void OnShown(object sender, EventArgs e)
        {
            Refresh();
        }

        private void OnCustomFilterNode(object sender, FilterNodeEventArgs e)
        {
            // With empty or whitespace find text the tree's own filtering stays in charge.
            var emptyfilter = string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText);
            if (emptyfilter) return;
            e.Handled = true;
            e.Node.Visible = e.IsFitDefaultFilter;
            if (e.IsFitDefaultFilter) EnsureVisibleParent(e.Node);
        }

        /// <summary>
        /// Expands the given node and then each ancestor in turn, recursing until it reaches the
        /// root's null parent.
        /// </summary>
        private static void EnsureVisibleParent(TreeListNode node)
        {
            if (node == null) return;
            if (!node.Expanded) node.Expanded = true;
            EnsureVisibleParent(node.ParentNode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btCancelMainForm = new SimpleButton();
            btOkMainForm = new SimpleButton();
            progressBarMainForm = new ProgressBarControl();
            treeListDevices = new TreeList();
            colDeviceName = new TreeListColumn();
            colImportInfo = new TreeListColumn();
            ((ISupportInitialize) progressBarMainForm.Properties).BeginInit();
            ((ISupportInitialize) treeListDevices).BeginInit();
            SuspendLayout();
            // 
            // btCancelMainForm
            // 
            btCancelMainForm.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btCancelMainForm.DialogResult = DialogResult.Cancel;
            btCancelMainForm.Location = new Point(305, 234);
            btCancelMainForm.Margin = new Padding(0);
            btCancelMainForm.Name = "btCancelMainForm";
            btCancelMainForm.Size = new Size(80, 23);
            btCancelMainForm.TabIndex = 3;
            btCancelMainForm.Text = "CANCEL";
            // 
            // btOkMainForm
            // 
            btOkMainForm.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btOkMainForm.Location = new Point(221, 234);
            btOkMainForm.Margin = new Padding(0, 0, 4, 0);
            btOkMainForm.Name = "btOkMainForm";
            btOkMainForm.Size = new Size(80, 23);
            btOkMainForm.TabIndex = 2;
            btOkMainForm.Text = "OK";
            btOkMainForm.Click += OnOkMainForm;
            // 
            // progressBarMainForm
            // 
            progressBarMainForm.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            progressBarMainForm.Location = new Point(9, 207);
            progressBarMainForm.Margin = new Padding(0, 0, 0, 9);
            progressBarMainForm.Name = "progressBarMainForm";
            progressBarMainForm.Properties.ShowTitle = true;
            progressBarMainForm.Size = new Size(376, 18);
            progressBarMainForm.TabIndex = 1;
            progressBarMainForm.Visible = false;
            // 
            // treeListDevices
            // 
            treeListDevices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeListDevices.Columns.AddRange(new[] {colDeviceName, colImportInfo});
            treeListDevices.Location = new Point(9, 9);
            treeListDevices.Margin = new Padding(0, 0, 0, 4);
            treeListDevices.Name = "treeListDevices";
            treeListDevices.OptionsBehavior.AllowRecursiveNodeChecking = true;
            treeListDevices.OptionsBehavior.Editable = false;
            treeListDevices.OptionsBehavior.EnableFiltering = true;
            treeListDevices.OptionsFilter.FilterMode = FilterMode.Smart;
            treeListDevices.OptionsFind.AllowFindPanel = true;
            treeListDevices.OptionsFind.AlwaysVisible = true;
            treeListDevices.OptionsFind.FindDelay = 100;
            treeListDevices.OptionsFind.ShowClearButton = false;
            treeListDevices.OptionsFind.ShowCloseButton = false;
            treeListDevices.OptionsFind.ShowFindButton = false;
            treeListDevices.OptionsMenu.EnableColumnMenu = false;
            treeListDevices.OptionsMenu.EnableFooterMenu = false;
            treeListDevices.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeListDevices.OptionsSelection.MultiSelect = true;
            treeListDevices.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            treeListDevices.OptionsView.ShowCheckBoxes = true;
            treeListDevices.OptionsView.ShowColumns = false;
            treeListDevices.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            treeListDevices.OptionsView.ShowHorzLines = false;
            treeListDevices.OptionsView.ShowIndicator = false;
            treeListDevices.OptionsView.ShowVertLines = false;
            treeListDevices.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Standard;
            treeListDevices.Size = new Size(376, 194);
            treeListDevices.TabIndex = 0;
            treeListDevices.AllowDrop = true;
            treeListDevices.AfterCheckNode += OnNodeChecked;
            treeListDevices.CustomDrawColumnHeader += OnCustomDrawColumnHeader;
            treeListDevices.FilterNode += OnCustomFilterNode;
            // 
            // colDeviceName
            // 
            colDeviceName.Caption = "Device";
            colDeviceName.FieldName = "Device";
            colDeviceName.MinWidth = 32;
            colDeviceName.Name = "colDeviceName";
            colDeviceName.Visible = true;
            colDeviceName.VisibleIndex = 0;
            colDeviceName.Width = 91;
            // 
            // colImportInfo
            // 
            colImportInfo.AppearanceCell.Options.UseTextOptions = true;
            colImportInfo.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colImportInfo.Caption = "ServerDate";
            colImportInfo.FieldName = "ServerDate";
            colImportInfo.Name = "colImportInfo";
            colImportInfo.Visible = true;
            colImportInfo.VisibleIndex = 1;
            // 
            // DevicesImportAccessibleForm
            // 
            AcceptButton = btOkMainForm;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancelMainForm;
            ClientSize = new Size(394, 266);
            Controls.Add(btCancelMainForm);
            Controls.Add(btOkMainForm);
            Controls.Add(progressBarMainForm);
            Controls.Add(treeListDevices);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DevicesImportAccessibleForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "AccessibleLogDownload";
            FormClosing += OnClosing;
            Load += OnUserActivate;
            Shown += OnShown;
            ((ISupportInitialize) progressBarMainForm.Properties).EndInit();
            ((ISupportInitialize) treeListDevices).EndInit();
            ResumeLayout(false);
        }
    }
}
