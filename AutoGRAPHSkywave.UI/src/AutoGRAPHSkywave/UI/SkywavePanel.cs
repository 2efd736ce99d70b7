/*
 * A panel that sends a message request for one selected element and keeps a log of each attempt in
 * a grid backed by a list saved as XML in the temp folder. ApplyGroup must run first: it stores
 * the shell and element, keeps the vehicle ID in txtVehicleID.Tag and the settings in
 * cmbTypeMessage.Tag, and Send_Click and UpdateLogFile read these back later. Send_Click disables
 * the button and packs the spin-box values into a GroupMessageContext. sendMessage then renders
 * the request XML on a background task and passes it to SendProtocol. The continuation,
 * UpdateLogFile, parses the reply and appends a LogItem through AddMessageLog, which moves to the
 * UI thread, refreshes the grid and rewrites the file that LoadLog reads on first load.
 */
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AutoGRAPHSkywave.UI
{
    public partial class SkywavePanel : AGInterfaces.UI.ModuleControl
    {
        /// <summary>
        /// Passed to SendProtocol as its first argument, separately from the StationID that
        /// sendMessage writes into the XML from the settings.
        /// </summary>
        private readonly string StationID = "IYY129";
        /// <summary>
        /// Set by ApplyGroup and read again in the send continuation to fill DeviceID and
        /// DeviceName for each log row.
        /// </summary>
        GroupOrElementInfo element;
        /// <summary>
        /// The leading backslash is needed because the name is appended to Path.GetTempPath().
        /// LoadLog and AddMessageLog build the same path, so the file written is the one read back.
        /// </summary>
        const string logFileName = "\\Skywave.log";
        /// <summary>
        /// Stays null until ApplyGroup runs, and chkEditor_EditValueChanged depends on it.
        /// </summary>
        IAutoGRAPHShell _shell;

        private IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroupRoot;
        private TabbedControlGroup tabbedControlGroup;
        private LayoutControlGroup layoutControlGroupMsg;
        private SimpleButton btnSend;
        private CheckEdit chkDeliveryReport;
        private LookUpEdit cmbTypeMessage;
        private LayoutControlItem layoutControlItemSend;
        private LayoutControlItem layoutControlItemDeliveryReport;
        private LayoutControlItem layoutControlItemTypeMessage;
        private LayoutControlGroup layoutControlGroupLog;
        private GridControl logGridView;
        private GridView gridViewLogs;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit;
        private GridColumn gridColumn3;
        private LayoutControlItem layoutControlItemLogGrid;
        private GridColumn gridColumn4;
        private TextEdit txtElementName;
        private LayoutControlItem layoutControlItemElementName;
        private TextEdit txtVehicleID;
        private LayoutControlItem layoutControlItemVehicleID;
        private ButtonEdit buttonEdit;
        private SimpleButton simpleButton;
        private LayoutControlItem layoutControlItemButtonEdit;
        private LayoutControlItem layoutControlItemSimpleButton;
        private BindingSource ldsLogs;
        private SpinEdit txtFrequency;
        private SpinEdit txtDelay;
        private SpinEdit txtMessageID;
        private LayoutControlItem layoutControlItemFrequency;
        private LayoutControlItem layoutControlItemDelay;
        private LayoutControlItem layoutControlItemMessageID;
        private GridColumn gridColumn5;

        public SkywavePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null element disables the message group and clears the lookup, then returns before the
        /// other fields are touched. Otherwise Messages must hold at least one item, because
        /// First() throws on an empty sequence.
        /// </summary>
        internal void ApplyGroup(IAutoGRAPHShell shell, GroupOrElementInfo element, int vID, GrpComSettings messageSeetings)
        {
            _shell = shell;
            this.element = element;
            if (element == null)
            {
                layoutControlGroupMsg.Enabled = false;
                this.cmbTypeMessage.Properties.DataSource = null;
                return;
            }
            this.txtElementName.Text = element.FullName;
            this.txtVehicleID.Text = vID.ToString();
            // The Tag keeps the vehicle ID as an int, so Send_Click can unbox it instead of
            // parsing the text box.
            this.txtVehicleID.Tag = vID;
            // The whole settings object is kept here so that it reaches GroupMessageContext and
            // the name lookups in UpdateLogFile.
            this.cmbTypeMessage.Tag = messageSeetings;
            this.cmbTypeMessage.Properties.DataSource = messageSeetings.Messages;
            this.cmbTypeMessage.EditValue = messageSeetings.Messages.First().ID;
            this.layoutControlGroupMsg.Enabled = true;
        }
        private void Send_Click(object sender, EventArgs e)
        {
            // UpdateLogFile turns the button back on once the send task finishes, which blocks a
            // second click while a send is in progress.
            btnSend.Enabled = false;
            if (this.cmbTypeMessage.Properties.DataSource is MessageItem[] messages)
            {
                // EditValue holds the selected item's ID as a Guid, because ApplyGroup seeds it
                // with a MessageItem ID.
                var message = messages.FirstOrDefault(x => x.ID == (Guid)this.cmbTypeMessage.EditValue);

                if (message != null)
                {
                    // The spin boxes map by position: MessageID goes to LastIndex, Delay to
                    // PendingCount and Frequency to RetryCount. sendMessage maps them back to
                    // attribute names. The send and its continuation run off the UI thread, which
                    // is why UpdateLogFile and AddMessageLog marshal through Invoke.
                    Task.Factory.StartNew(state => sendMessage(state), new GroupMessageContext(this.cmbTypeMessage.Tag as GrpComSettings, message, element, (int)this.txtVehicleID.Tag)
                    {
                        IsEnabled = this.chkDeliveryReport.Checked,
                        LastIndex = (int)this.txtMessageID.Value,
                        PendingCount = (int)this.txtDelay.Value,
                        RetryCount = (int)this.txtFrequency.Value,
                    }).ContinueWith(t =>
                    {
                        //로그파일 원장에 적재
                        UpdateLogFile(t);
                    });
                }
            }
        }
        /// <summary>
        /// An empty string means the reply read as a StatusReport with at least one ForwardMessage.
        /// An empty ForwardMessage array throws at index 0 and falls through to the Fault attempt.
        /// A reply that parses as neither type also gives an empty string.
        /// </summary>
        string GetResult(string x)
        {
            //응답 결과 파싱
            try
            {
                var srp = new XmlSerializer(typeof(StatusReport)).Deserialize(new StringReader(x)) as StatusReport;
                var fms = srp.ForwardMessage[0];
                return "";
            }
            catch
            {
                try
                {
                    var f = new XmlSerializer(typeof(Fault)).Deserialize(new StringReader(x)) as Fault;
                    // For example, a FaultCode of 12 with the message "busy" gives "RCODE : 12,
                    // MSG : busy".
                    return $"RCODE : {f.FaultCode}, MSG : {f.FaultMessage}";
                }
                catch { return ""; }
            }
        }
        void UpdateLogFile(Task<Tuple<GroupMessageContext, string>> t)
        {
            // A faulted send re-enables btnSend and shows the error instead of reading t.Result.
            Invoke(new Action(() => btnSend.Enabled = true));
            if (t.IsFaulted)
            {
                XtraMessageBox.Show(t.Exception.GetBaseException().Message);
                return;
            }
            // A non-empty result only comes from a Fault reply. An empty result leads to the
            // StatusReport branch below.
            var Result = GetResult(t.Result.Item2);

            if (!string.IsNullOrEmpty(Result))
            {
                // The message type is taken from the send context, so a selection changed during
                // the send does not affect the log.
                var failedTypeId = (Guid)t.Result.Item1.Message.ID;
                // A failed row carries the local time, since there is no server status to read.
                // Its isOK is false, so gridViewLogs_CustomDrawCell paints it pink. The name
                // lookup throws if the sent ID is not in the current settings' Messages.
                AddMessageLog(new LogItem
                {
                    DeviceID = element.GUID,
                    DeviceName = element.Name,
                    DT = DateTime.Now,
                    IsDelivery = t.Result.Item1.IsEnabled,
                    MsgType = (this.cmbTypeMessage.Tag as GrpComSettings).Messages.First(x => x.ID == failedTypeId).Name,
                    MsgTypeID = failedTypeId,
                    Result = Result,
                    isOK = false,
                });
                XtraMessageBox.Show(Result);
                return;
            }

            // The reply is deserialized a second time to get the status. Any failure here,
            // including a reply with no ForwardMessage, shows a message box and adds no row.
            try
            {
                var srp = new XmlSerializer(typeof(StatusReport)).Deserialize(new StringReader(t.Result.Item2)) as StatusReport;
                var fms = srp.ForwardMessage.FirstOrDefault();
                var messageTypeId = (Guid)t.Result.Item1.Message.ID;
                AddMessageLog(new LogItem
                {
                    DeviceID = element.GUID,
                    DeviceName = element.Name,
                    DT = fms.Status.DateTime,//서버 시간
                    IsDelivery = t.Result.Item1.IsEnabled,
                    msg = fms,
                    MsgType = (this.cmbTypeMessage.Tag as GrpComSettings).Messages.First(x => x.ID == messageTypeId).Name,
                    MsgTypeID = messageTypeId,
                    isOK = true,
                });
            }
            catch (Exception ex) { XtraMessageBox.Show("Update 오류 " + ex.Message); }
        }
        /// <summary>
        /// Calls from a worker thread re-enter this method on the UI thread. The list behind
        /// ldsLogs must already be a List&lt;LogItem&gt;, which LoadLog ensures. The whole list is
        /// serialized on every add, so the file always holds the full history.
        /// </summary>
        void AddMessageLog(LogItem item)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => AddMessageLog(item)));
                return;
            }
            (ldsLogs.DataSource as List<LogItem>).Add(item);

            logGridView.RefreshDataSource();
            // The XML is built in memory first, and WriteAllBytes then replaces the file's
            // previous contents in one call.
            MemoryStream ms = new MemoryStream();
            new XmlSerializer(typeof(List<LogItem>), new Type[] { typeof(LogItem) }).Serialize(ms, ldsLogs.DataSource as List<LogItem>);
            File.WriteAllBytes(Path.GetTempPath() + logFileName, ms.ToArray());
        }
        private void SkywavePanel_Load(object sender, EventArgs e)
        {
            // This skips file access in the designer. Unsubscribing afterwards makes LoadLog run
            // only once even if Load is raised again.
            if (DesignMode) return;

            this.Load -= SkywavePanel_Load;
            LoadLog();
        }
        //적재된 통신로그 가지고오기
        private void LoadLog()
        {
            // Any read or parse failure, such as a missing file on first run or a corrupt file,
            // falls back to an empty list, so AddMessageLog always has a list to add to.
            try
            {
                ldsLogs.DataSource = new XmlSerializer(typeof(List<LogItem>), new Type[] { typeof(LogItem) }).Deserialize(new MemoryStream(File.ReadAllBytes(Path.GetTempPath() + logFileName))) as List<LogItem>;
            }
            catch
            {
                ldsLogs.DataSource = new List<LogItem>();
            }
        }
        /// <summary>
        /// This runs on the task thread. Category 0 maps to ship, 1 to aircraft and any other value
        /// to mar_epirb. Priority 0 maps to distress, 2 to safety and any other value to urgent.
        /// </summary>
        Tuple<GroupMessageContext, string> sendMessage(object x)
        {
            var args = x as GroupMessageContext;
            StringBuilder sb = new StringBuilder();
            
            sb.AppendLine("<sendSettings>");
            sb.AppendLine("<url>" + args.Settings.GatewayUrl + "</url>");
            // SecurityElement.Escape turns characters such as < and & in the password into
            // entities, so they cannot break the XML.
            sb.AppendFormat("<StationID>{0}</StationID><StationPassword>{1}</StationPassword>" + Environment.NewLine, args.Settings.StationID, SecurityElement.Escape(args.Settings.StationPassword));

            var m0 = args.Message.Category == 0 ? "ship" : (args.Message.Category == 1 ? "aircraft" : "mar_epirb");
            var t = args.Message.Priority == 0 ? "distress" : (args.Message.Priority == 2 ? "safety" : "urgent");
            var extra = "";
            // A zero value omits the attribute, so 0 in a spin box means the gateway default. For
            // example, MessageID 5 with other fields at 0 gives "MessageID="5" ".
            if (args.LastIndex != 0) extra += $"MessageID=\"{args.LastIndex}\" ";
            if (args.RetryCount != 0) extra += $"Frequency=\"{args.RetryCount}\" ";
            if (args.PendingCount != 0) extra += $"DELAY=\"{args.PendingCount}\" ";

            // The sendSetting tag is left open here. The next line adds the m1 attribute and the
            // closing bracket, so these two calls must stay in this order.
            sb.AppendFormat("<sendSetting m0=\"{0}\" t=\"{1}\" {2}" + Environment.NewLine, m0, t, extra);
            
            sb.AppendFormat("m1=\"{0}\">" + Environment.NewLine, args.Position);
            // The alert code is written only for categories other than 1 and 2, that is, only for
            // the ship case.
            if (args.Message.Category != 1 && args.Message.Category != 2) sb.AppendFormat("<m5>{0}</m5>" + Environment.NewLine, args.Message.AlertCode);

            sb.AppendFormat("<m6c>{0}</m6c>" + Environment.NewLine, SecurityElement.Escape(args.Message.Content), args.Message.InfoType);
            sb.AppendFormat("<m6t>{0}</m6t>" + Environment.NewLine, args.Message.InfoType);
            
            // The m7 element is added only when the delivery report box was checked at send time.
            if (args.IsEnabled) sb.AppendLine("<m7>3</m7>>");
            sb.AppendLine("</sendSetting>");
            sb.AppendLine("</sendSettings>");
            
            // The context is returned together with the reply, so the continuation logs against
            // the values used for this send and not against the current controls.
            return new Tuple<GroupMessageContext, string>(args, SendProtocol(StationID, sb.ToString()));
        }

        private void chkEditor_EditValueChanged(object sender, EventArgs e)
        {
            // The handler takes the first module that implements IServerInfo and asks it for the
            // current element's servers. It then matches the first host to a loader by host name
            // and port. It returns early when there is no such module, when the result is null or
            // when there are no server items.
            var modules = _shell.GetModulesGuidArray((AGInterfaces.IAutoGRAPHModule _module) => _module is AGInterfaces.UI.IServerInfo);
            Guid moduleGUID = Enumerable.FirstOrDefault<Guid>(modules);
            if (moduleGUID == Guid.Empty) return;
            var module = _shell.GetModuleInfo(moduleGUID).module as AGInterfaces.UI.IServerInfo;

            GetServersFromNodesResult result = (_shell.GetModuleInfo(moduleGUID).module as AGInterfaces.UI.IServerInfo).GetServersFromNodes(new GroupOrElementInfo[] { element }, null);

            if (result == null)
                return;

            var serverItems = result.ServerItems ?? new Dictionary<HostEndPoint, ServerDeviceItem[]>();
            if (!serverItems.Any()) return;
            var host = serverItems.Keys.First();
            var serverLoader = module.GetLoaders().FirstOrDefault(_serverLoader =>
            {
                var serverHost = _serverLoader.GetServerInfo();
                return serverHost.Host == host.hostName && serverHost.Port == host.port;
            });            
        }

        private void gridViewLogs_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var item = gridViewLogs.GetRow(e.RowHandle) as LogItem;
            // The focused row is left alone so that its highlight stays visible. Other failed rows
            // get a pink background.
            if (e.RowHandle == gridViewLogs.FocusedRowHandle || item == null) return;
            if (!item.isOK) e.Appearance.BackColor = Color.LightPink;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed before the base control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
