using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;

namespace AutoGRAPHMsgManager.UI
{
    /// <summary>
    /// The message manager's panel: a message to users composed (recipients' logins, text, important, modal, how long it is
    /// shown), previewed as the users will see it, and sent through the loader of each server the module handed it.
    /// </summary>
    public class MsgManagementPanel : ModuleControl
    {
        private readonly AGInterfaces.UI.IAutoGRAPHShell shell;
        private readonly List<IDataLoader> loaders = new List<IDataLoader>();

        private TextEdit teUsers;
        private RichEditControl reText;
        private CheckEdit ceImportant;
        private CheckEdit ceModal;
        private SpinEdit seDuration;
        private SimpleButton btnPreview;
        private SimpleButton btnSend;
        private LabelControl lcStatus;

        [Translatable]
        public string str_NoUsers = "Enter the logins of the users the message is for";
        [Translatable]
        public string str_EmptyMessage = "The message is empty";
        [Translatable]
        public string str_Sending = "Sending...";
        [Translatable]
        public string str_Sent = "The message was sent";
        [Translatable]
        public string str_NotSent = "Not sent";

        public MsgManagementPanel(AGInterfaces.UI.IAutoGRAPHShell shell)
        {
            this.shell = shell;
            InitializeComponent();
        }

        /// <summary>Whether the panel was started with the loaders of its servers.</summary>
        public bool Loaded { get; private set; }

        public IDataLoader GetLoader(string host) => loaders.FirstOrDefault(l => l.Host == host);

        public void AddLoader(IDataLoader loader) => loaders.Add(loader);

        public void RemoveLoader(IDataLoader loader)
        {
            loaders.Remove(loader);
            btnSend.Enabled = loaders.Count > 0;
        }

        /// <summary>Starts the panel on the loaders it has: a message can be sent once there is one.</summary>
        public void Start()
        {
            Loaded = loaders.Count > 0;
            btnSend.Enabled = Loaded;
        }

        /// <summary>The message as composed, the text as RTF.</summary>
        private Msg ComposedMessage() => new Msg
        {
            Text = reText.RtfText,
            Important = ceImportant.Checked,
            Modal = ceModal.Checked,
            Duration = TimeSpan.FromSeconds((double)seDuration.Value),
        };

        private void btnPreview_Click(object sender, EventArgs e)
        {
            MsgBoxPreview.GetInstance(ComposedMessage()).ShowPreview();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string[] users = teUsers.Text.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (users.Length == 0)
            {
                lcStatus.Text = str_NoUsers;
                return;
            }
            if (string.IsNullOrWhiteSpace(reText.Text))
            {
                lcStatus.Text = str_EmptyMessage;
                return;
            }
            Msg msg = ComposedMessage();
            var message = new ServerMessage { Text = msg.Text, Important = msg.Important, Modal = msg.Modal, Duration = msg.Duration };
            var sends = loaders.ToArray().Select(loader => new { loader, task = loader.SendUserMessageAsync(users, message) }).ToArray();
            btnSend.Enabled = false;
            lcStatus.Text = str_Sending;
            Task.Factory.ContinueWhenAll(sends.Select(s => s.task).ToArray(), delegate
            {
                var failures = sends.Where(s => s.task.IsFaulted)
                    .Select(s => s.loader.Host + ":" + s.loader.Port + ": " + s.task.Exception.GetBaseException().Message).ToArray();
                lcStatus.Text = failures.Length == 0 ? str_Sent : str_NotSent + Environment.NewLine + string.Join(Environment.NewLine, failures);
                btnSend.Enabled = loaders.Count > 0;
            }, System.Threading.CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void InitializeComponent()
        {
            teUsers = new TextEdit();
            reText = new RichEditControl();
            ceImportant = new CheckEdit();
            ceModal = new CheckEdit();
            seDuration = new SpinEdit();
            btnPreview = new SimpleButton();
            btnSend = new SimpleButton();
            lcStatus = new LabelControl();
            var options = new FlowLayoutPanel();
            SuspendLayout();
            // 
            // teUsers
            // 
            teUsers.Dock = DockStyle.Top;
            teUsers.Name = "teUsers";
            teUsers.TabIndex = 0;
            // 
            // reText
            // 
            reText.Dock = DockStyle.Fill;
            reText.Name = "reText";
            reText.TabIndex = 1;
            // 
            // ceImportant
            // 
            ceImportant.Name = "ceImportant";
            ceImportant.Properties.Caption = "Important";
            ceImportant.TabIndex = 2;
            // 
            // ceModal
            // 
            ceModal.Name = "ceModal";
            ceModal.Properties.Caption = "Modal";
            ceModal.TabIndex = 3;
            // 
            // seDuration
            // 
            seDuration.Name = "seDuration";
            seDuration.Properties.MaxValue = 3600;
            seDuration.TabIndex = 4;
            seDuration.Value = 10;
            // 
            // btnPreview
            // 
            btnPreview.Name = "btnPreview";
            btnPreview.TabIndex = 5;
            btnPreview.Text = "Preview";
            btnPreview.Click += btnPreview_Click;
            // 
            // btnSend
            // 
            btnSend.Enabled = false;
            btnSend.Name = "btnSend";
            btnSend.TabIndex = 6;
            btnSend.Text = "Send";
            btnSend.Click += btnSend_Click;
            // 
            // options
            // 
            options.AutoSize = true;
            options.Controls.AddRange(new Control[] { ceImportant, ceModal, seDuration, btnPreview, btnSend });
            options.Dock = DockStyle.Bottom;
            // 
            // lcStatus
            // 
            lcStatus.Dock = DockStyle.Bottom;
            lcStatus.Name = "lcStatus";
            // 
            // MsgManagementPanel
            // 
            Controls.Add(reText);
            Controls.Add(teUsers);
            Controls.Add(options);
            Controls.Add(lcStatus);
            Name = "MsgManagementPanel";
            Text = "Messages";
            Size = new System.Drawing.Size(460, 360);
            ResumeLayout(false);
        }
    }
}
