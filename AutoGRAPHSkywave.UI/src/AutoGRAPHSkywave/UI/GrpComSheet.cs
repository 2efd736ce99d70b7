using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHSkywave.UI
{
    /// <summary>
    /// A device group's satellite messaging settings: the gateway's address, the station's login and the messages the
    /// group may send (added with their name, priority and text, removed as chosen in the list).
    /// </summary>
    public class GrpComSheet : ModuleControl
    {
        private readonly TextEdit txtGatewayUrl = new TextEdit { Name = "txtGatewayUrl" };
        private readonly TextEdit txtStationID = new TextEdit { Name = "txtStationID" };
        private readonly TextEdit txtStationPassword = new TextEdit { Name = "txtStationPassword" };
        private readonly GridControl gridMessages = new GridControl { Name = "gridMessages" };
        private readonly GridView gridViewMessages = new GridView();
        private readonly TextEdit txtMessageName = new TextEdit { Name = "txtMessageName" };
        private readonly SpinEdit txtPriority = new SpinEdit { Name = "txtPriority" };
        private readonly TextEdit txtContent = new TextEdit { Name = "txtContent" };
        private readonly SimpleButton btnAdd = new SimpleButton { Name = "btnAdd", Text = "Add" };
        private readonly SimpleButton btnRemove = new SimpleButton { Name = "btnRemove", Text = "Remove" };
        private readonly BindingList<MessageItem> messages = new BindingList<MessageItem>();

        public GrpComSheet()
        {
            gridViewMessages.GridControl = gridMessages;
            gridMessages.MainView = gridViewMessages;
            gridViewMessages.Columns.AddRange(new[] { "Name", "Priority", "Content" }.Select((field, i) =>
                new DevExpress.XtraGrid.Columns.GridColumn { FieldName = field, Caption = field, Visible = true, VisibleIndex = i }).ToArray());
            gridMessages.DataSource = messages;
            btnAdd.Click += (s, e) => messages.Add(new MessageItem { Name = txtMessageName.Text, Priority = (int)txtPriority.Value, Content = txtContent.Text });
            btnRemove.Click += (s, e) =>
            {
                foreach (int row in gridViewMessages.GetSelectedRows().OrderByDescending(r => r))
                    messages.RemoveAt(row);
            };
            int top = 0;
            foreach (var row in new[] { Row("Gateway address", txtGatewayUrl), Row("Station ID", txtStationID), Row("Station password", txtStationPassword) })
            {
                row.Top = top;
                top += 24;
            }
            gridMessages.SetBounds(0, top, 460, 120);
            txtMessageName.SetBounds(0, top + 124, 120, 20);
            txtPriority.SetBounds(124, top + 124, 50, 20);
            txtContent.SetBounds(178, top + 124, 200, 20);
            btnAdd.SetBounds(382, top + 124, 38, 20);
            btnRemove.SetBounds(0, top + 148, 80, 20);
            Controls.AddRange(new Control[] { gridMessages, txtMessageName, txtPriority, txtContent, btnAdd, btnRemove });
            Size = new System.Drawing.Size(464, 260);
            Text = "Satellite messaging";
            GetControlSettings += (s, e) =>
            {
                var settings = e.SettingsObject as GrpComSettings;
                if (settings == null)
                    return;
                txtGatewayUrl.Text = settings.GatewayUrl;
                txtStationID.Text = settings.StationID;
                txtStationPassword.Text = settings.StationPassword;
                messages.Clear();
                foreach (var message in settings.Messages ?? new MessageItem[0])
                    messages.Add(message);
            };
            SetControlSettings += (s, e) =>
            {
                var settings = e.SettingsObject as GrpComSettings;
                if (settings == null)
                    return;
                settings.GatewayUrl = txtGatewayUrl.Text;
                settings.StationID = txtStationID.Text;
                settings.StationPassword = txtStationPassword.Text;
                settings.Messages = messages.ToArray();
            };
        }

        private Control Row(string caption, TextEdit editor)
        {
            var row = new Panel { Height = 22, Width = 460 };
            var label = new LabelControl { Text = caption };
            label.SetBounds(0, 3, 120, 18);
            editor.SetBounds(124, 0, 336, 20);
            row.Controls.Add(label);
            row.Controls.Add(editor);
            Controls.Add(row);
            return row;
        }
    }
}
