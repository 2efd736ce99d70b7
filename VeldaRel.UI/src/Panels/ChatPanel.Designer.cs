using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;

namespace VeldaRel.UI.Panels
{
	partial class ChatPanel
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.labelDevice = new LabelControl();
			this.richEditControl = new RichEditControl();
			this.memoEditMessage = new MemoEdit();
			this.panelButtons = new PanelControl();
			this.simpleButtonSend = new SimpleButton();
			this.simpleButtonFile = new SimpleButton();
			this.simpleButtonHistory = new SimpleButton();
			this.labelStatus = new LabelControl();
			this.openFileDialog = new OpenFileDialog();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelDevice
			// 
			this.labelDevice.Dock = DockStyle.Top;
			this.labelDevice.Name = "labelDevice";
			this.labelDevice.Size = new System.Drawing.Size(300, 16);
			// 
			// richEditControl
			// 
			this.richEditControl.ActiveViewType = RichEditViewType.Simple;
			this.richEditControl.Dock = DockStyle.Fill;
			this.richEditControl.Name = "richEditControl";
			this.richEditControl.ReadOnly = true;
			this.richEditControl.Options.HorizontalRuler.Visibility = RichEditRulerVisibility.Hidden;
			this.richEditControl.Options.VerticalRuler.Visibility = RichEditRulerVisibility.Hidden;
			this.richEditControl.Options.HorizontalScrollbar.Visibility = RichEditScrollbarVisibility.Hidden;
			// 
			// memoEditMessage
			// 
			this.memoEditMessage.Dock = DockStyle.Bottom;
			this.memoEditMessage.Name = "memoEditMessage";
			this.memoEditMessage.Size = new System.Drawing.Size(300, 60);
			this.memoEditMessage.KeyDown += new KeyEventHandler(this.MemoEditMessageKeyDown);
			// 
			// simpleButtonSend
			// 
			this.simpleButtonSend.Dock = DockStyle.Right;
			this.simpleButtonSend.Name = "simpleButtonSend";
			this.simpleButtonSend.Size = new System.Drawing.Size(80, 24);
			this.simpleButtonSend.Text = "Send";
			this.simpleButtonSend.Click += new System.EventHandler(this.SimpleButtonSendClick);
			// 
			// simpleButtonFile
			// 
			this.simpleButtonFile.Dock = DockStyle.Left;
			this.simpleButtonFile.Name = "simpleButtonFile";
			this.simpleButtonFile.Size = new System.Drawing.Size(80, 24);
			this.simpleButtonFile.Text = "File...";
			this.simpleButtonFile.Click += new System.EventHandler(this.SimpleButtonFileClick);
			// 
			// simpleButtonHistory
			// 
			this.simpleButtonHistory.Dock = DockStyle.Left;
			this.simpleButtonHistory.Name = "simpleButtonHistory";
			this.simpleButtonHistory.Size = new System.Drawing.Size(80, 24);
			this.simpleButtonHistory.Text = "History";
			this.simpleButtonHistory.Click += new System.EventHandler(this.SimpleButtonHistoryClick);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.simpleButtonHistory);
			this.panelButtons.Controls.Add(this.simpleButtonFile);
			this.panelButtons.Controls.Add(this.simpleButtonSend);
			this.panelButtons.Dock = DockStyle.Bottom;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(300, 24);
			// 
			// labelStatus
			// 
			this.labelStatus.Dock = DockStyle.Bottom;
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(300, 16);
			// 
			// ChatPanel
			// 
			this.Controls.Add(this.richEditControl);
			this.Controls.Add(this.labelDevice);
			this.Controls.Add(this.memoEditMessage);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.labelStatus);
			this.Name = "ChatPanel";
			this.Size = new System.Drawing.Size(300, 360);
			this.Text = "Messages";
			this.panelButtons.ResumeLayout(true);
			this.ResumeLayout(false);
		}

		private LabelControl labelDevice;
		private RichEditControl richEditControl;
		private MemoEdit memoEditMessage;
		private PanelControl panelButtons;
		private SimpleButton simpleButtonSend;
		private SimpleButton simpleButtonFile;
		private SimpleButton simpleButtonHistory;
		private LabelControl labelStatus;
		private OpenFileDialog openFileDialog;
	}
}
