using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace AutoGRAPHTacho.UI
{
    partial class LoadFromServer
    {
        /// <summary>The devices ticked for download, by the server loader they are fetched through.</summary>
        internal Dictionary<IServerLoader, List<ENode>> work => downloadNodes ?? new Dictionary<IServerLoader, List<ENode>>();

        /// <summary>The devices ticked for a request, by the server loader the request goes through.</summary>
        internal Dictionary<IServerLoader, List<ENode>> doDelete => requestNodes ?? new Dictionary<IServerLoader, List<ENode>>();

        /// <summary>The element tree (groups and devices) and the servers their files are asked of.</summary>
        internal void Init(ENode[] elements, IServerLoader[] loaders)
        {
            nodes = elements;
            serverLoaders = loaders;
            nodeIdsBySerial = elements.Where(n => n.Serial.HasValue)
                .GroupBy(n => n.Serial.Value)
                .ToDictionary(g => g.Key, g => g.First().ID);
            tree.DataSource = elements.ToList();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tree = new TreeList();
            this.nameColumn = new TreeListColumn();
            this.serialColumn = new TreeListColumn();
            this.filesColumn = new TreeListColumn();
            this.stateColumn = new TreeListColumn();
            this.downloadColumn = new TreeListColumn();
            this.requestColumn = new TreeListColumn();
            this.stateImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.images = new DevExpress.Utils.ImageCollection(this.components);
            this.imageList = new ImageList(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.labelControl3 = new LabelControl();
            this.SuspendLayout();
            // tree
            this.tree.Columns.AddRange(new TreeListColumn[] { this.nameColumn, this.serialColumn, this.filesColumn, this.stateColumn, this.downloadColumn, this.requestColumn });
            this.tree.KeyFieldName = "ID";
            this.tree.ParentFieldName = "ParentID";
            this.tree.Location = new System.Drawing.Point(12, 32);
            this.tree.Size = new System.Drawing.Size(560, 330);
            this.tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tree.Name = "tree";
            this.tree.RepositoryItems.Add(this.stateImageComboBox);
            this.tree.BeforeCollapse += new BeforeCollapseEventHandler(this.LoadFromServer_BeforeCollapse);
            this.tree.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.tree_GetCustomNodeCellEdit);
            this.tree.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.tree_CustomDrawNodeCell);
            this.tree.MouseMove += new MouseEventHandler(this.tree_MouseMove);
            // columns
            this.nameColumn.Caption = "Name";
            this.nameColumn.FieldName = "Name";
            this.nameColumn.Visible = true;
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.serialColumn.Caption = "Serial number";
            this.serialColumn.FieldName = "Serial";
            this.serialColumn.Visible = true;
            this.serialColumn.OptionsColumn.AllowEdit = false;
            this.filesColumn.Caption = "Last file";
            this.filesColumn.FieldName = "LastFile";
            this.filesColumn.Visible = true;
            this.filesColumn.OptionsColumn.AllowEdit = false;
            this.stateColumn.Caption = "State";
            this.stateColumn.FieldName = "State";
            this.stateColumn.ColumnEdit = this.stateImageComboBox;
            this.stateColumn.Visible = true;
            this.stateColumn.OptionsColumn.AllowEdit = false;
            this.downloadColumn.Caption = "Download";
            this.downloadColumn.FieldName = "IsDownload";
            this.downloadColumn.Visible = true;
            this.requestColumn.Caption = "Request";
            this.requestColumn.FieldName = "IsRequest";
            this.requestColumn.Visible = true;
            // stateImageComboBox: the node states with their pictures
            this.stateImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Error", NodeState.Error, 0),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Ready", NodeState.Ready, 1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Unknown", NodeState.Unknown, 2) });
            this.stateImageComboBox.SmallImages = this.images;
            // images: error, ready, request not yet sent
            this.images.AddImage(new System.Drawing.Bitmap(16, 16));
            this.images.AddImage(new System.Drawing.Bitmap(16, 16));
            this.images.AddImage(new System.Drawing.Bitmap(16, 16));
            // labels
            this.labelControl1.Location = new System.Drawing.Point(12, 10);
            this.labelControl1.Text = "Devices";
            this.labelControl2.Location = new System.Drawing.Point(12, 372);
            this.labelControl2.Text = "Download: the device's files on the server";
            this.labelControl3.Location = new System.Drawing.Point(12, 390);
            this.labelControl3.Text = "Request: ask the device for new files";
            // buttons: stay off until every server has answered
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(416, 410);
            this.okButton.Text = "OK";
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Enabled = false;
            this.cancelButton.Location = new System.Drawing.Point(497, 410);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // LoadFromServer
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(584, 445);
            this.Controls.Add(this.tree);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "LoadFromServer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Files on the server";
            this.Load += new EventHandler(this.LoadFromServer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
