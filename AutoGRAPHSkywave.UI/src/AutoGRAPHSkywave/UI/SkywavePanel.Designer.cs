using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System.ComponentModel;
using System.Windows.Forms;

namespace AutoGRAPHSkywave.UI
{
    public partial class SkywavePanel
    {
        /// <summary>
        /// The panel's controls (written: neither part holds its designer file): the message tab (the group's name and
        /// vehicle number, the message kind, delivery report, message number, repeats and delay, the send button) and the
        /// log tab (the messages sent, refused ones marked).
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            layoutControl = new LayoutControl();
            layoutControlGroupRoot = new LayoutControlGroup();
            tabbedControlGroup = new TabbedControlGroup();
            layoutControlGroupMsg = new LayoutControlGroup();
            layoutControlGroupLog = new LayoutControlGroup();
            btnSend = new SimpleButton();
            chkDeliveryReport = new CheckEdit();
            cmbTypeMessage = new LookUpEdit();
            txtElementName = new TextEdit();
            txtVehicleID = new TextEdit();
            buttonEdit = new ButtonEdit();
            simpleButton = new SimpleButton();
            txtFrequency = new SpinEdit();
            txtDelay = new SpinEdit();
            txtMessageID = new SpinEdit();
            logGridView = new GridControl();
            gridViewLogs = new GridView();
            gridColumn1 = new GridColumn();
            gridColumn2 = new GridColumn();
            gridColumn3 = new GridColumn();
            gridColumn4 = new GridColumn();
            gridColumn5 = new GridColumn();
            repositoryItemCheckEdit = new RepositoryItemCheckEdit();
            ldsLogs = new BindingSource(components);
            layoutControlItemSend = new LayoutControlItem();
            layoutControlItemDeliveryReport = new LayoutControlItem();
            layoutControlItemTypeMessage = new LayoutControlItem();
            layoutControlItemLogGrid = new LayoutControlItem();
            layoutControlItemElementName = new LayoutControlItem();
            layoutControlItemVehicleID = new LayoutControlItem();
            layoutControlItemButtonEdit = new LayoutControlItem();
            layoutControlItemSimpleButton = new LayoutControlItem();
            layoutControlItemFrequency = new LayoutControlItem();
            layoutControlItemDelay = new LayoutControlItem();
            layoutControlItemMessageID = new LayoutControlItem();
            SuspendLayout();

            btnSend.Name = "btnSend";
            btnSend.Text = "Send";
            btnSend.Click += Send_Click;
            chkDeliveryReport.Name = "chkDeliveryReport";
            chkDeliveryReport.Properties.Caption = "Delivery report";
            cmbTypeMessage.Name = "cmbTypeMessage";
            cmbTypeMessage.Properties.DisplayMember = "Name";
            cmbTypeMessage.Properties.ValueMember = "ID";
            txtElementName.Name = "txtElementName";
            txtElementName.Properties.ReadOnly = true;
            txtVehicleID.Name = "txtVehicleID";
            txtVehicleID.Properties.ReadOnly = true;
            buttonEdit.Name = "buttonEdit";
            simpleButton.Name = "simpleButton";
            txtFrequency.Name = "txtFrequency";
            txtDelay.Name = "txtDelay";
            txtMessageID.Name = "txtMessageID";

            gridColumn1.Caption = "Time";
            gridColumn1.FieldName = "DT";
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn2.Caption = "Delivery report";
            gridColumn2.FieldName = "IsDelivery";
            gridColumn2.ColumnEdit = repositoryItemCheckEdit;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 1;
            gridColumn3.Caption = "Message";
            gridColumn3.FieldName = "MsgType";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 2;
            gridColumn4.Caption = "Vehicle";
            gridColumn4.FieldName = "DeviceName";
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 3;
            gridColumn5.Caption = "Result";
            gridColumn5.FieldName = "Result";
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 4;
            repositoryItemCheckEdit.EditValueChanged += chkEditor_EditValueChanged;
            gridViewLogs.Columns.AddRange(new[] { gridColumn1, gridColumn2, gridColumn3, gridColumn4, gridColumn5 });
            gridViewLogs.GridControl = logGridView;
            gridViewLogs.OptionsBehavior.Editable = false;
            gridViewLogs.CustomDrawCell += gridViewLogs_CustomDrawCell;
            logGridView.MainView = gridViewLogs;
            logGridView.RepositoryItems.Add(repositoryItemCheckEdit);
            logGridView.DataSource = ldsLogs;
            logGridView.Name = "logGridView";

            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Name = "layoutControl";
            layoutControl.Root = layoutControlGroupRoot;
            foreach (Control control in new Control[] { txtElementName, txtVehicleID, cmbTypeMessage, chkDeliveryReport, txtMessageID, txtFrequency, txtDelay, buttonEdit, simpleButton, btnSend, logGridView })
                layoutControl.Controls.Add(control);
            Place(layoutControlItemElementName, txtElementName, "Group", 0);
            Place(layoutControlItemVehicleID, txtVehicleID, "Vehicle ID", 1);
            Place(layoutControlItemTypeMessage, cmbTypeMessage, "Message", 2);
            Place(layoutControlItemDeliveryReport, chkDeliveryReport, null, 3);
            Place(layoutControlItemMessageID, txtMessageID, "Message ID", 4);
            Place(layoutControlItemFrequency, txtFrequency, "Frequency", 5);
            Place(layoutControlItemDelay, txtDelay, "Delay", 6);
            Place(layoutControlItemButtonEdit, buttonEdit, null, 7);
            Place(layoutControlItemSimpleButton, simpleButton, null, 8);
            Place(layoutControlItemSend, btnSend, null, 9);
            layoutControlItemLogGrid.Control = logGridView;
            layoutControlItemLogGrid.TextVisible = false;
            layoutControlGroupMsg.Text = "Message";
            layoutControlGroupMsg.Enabled = false;
            layoutControlGroupMsg.Items.AddRange(new BaseLayoutItem[] { layoutControlItemElementName, layoutControlItemVehicleID, layoutControlItemTypeMessage,
                layoutControlItemDeliveryReport, layoutControlItemMessageID, layoutControlItemFrequency, layoutControlItemDelay,
                layoutControlItemButtonEdit, layoutControlItemSimpleButton, layoutControlItemSend });
            layoutControlGroupLog.Text = "Log";
            layoutControlGroupLog.Items.AddRange(new BaseLayoutItem[] { layoutControlItemLogGrid });
            tabbedControlGroup.TabPages.AddRange(new BaseLayoutItem[] { layoutControlGroupMsg, layoutControlGroupLog });
            layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] { tabbedControlGroup });

            Controls.Add(layoutControl);
            Name = "SkywavePanel";
            Text = "Satellite messaging";
            Size = new System.Drawing.Size(500, 400);
            Load += SkywavePanel_Load;
            ResumeLayout(false);
        }

        private static void Place(LayoutControlItem item, Control control, string text, int row)
        {
            item.Control = control;
            item.Text = text;
            item.TextVisible = text != null;
            item.Location = new System.Drawing.Point(0, row * 26);
            item.Size = new System.Drawing.Size(480, 26);
        }
    }
}
