using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;

namespace VeldaRel.UI.Panels
{
	/// <summary>
	/// The messaging panel: the messages and files exchanged with the device chosen in the shell, the text to send to
	/// it, and buttons to send the text or a file and to open the whole history. A message the device read gets its
	/// read mark; one the chat could not send stays in the input with the reason shown under it.
	/// </summary>
	public partial class ChatPanel : ModuleControl
	{
		[Translatable]
		public string str_Readed = "Read";
		[Translatable]
		public string str_NotSent = "Not sent";
		[Translatable]
		public string str_EmptyMessage = "Type a message to send";
		[Translatable]
		public string str_NoDevice = "No device chosen";

		readonly Chat chat;
		readonly AGInterfaces.UI.IAutoGRAPHShell shell;
		DeviceInfo device;

		public ChatPanel(Chat chat, AGInterfaces.UI.IAutoGRAPHShell shell)
		{
			InitializeComponent();
			this.chat	= chat;
			this.shell	= shell;
			// The chat raises its events from its poll timer's thread; they are handed on to this panel's.
			chat.SynchronizingObject = this;
			chat.MessageAdding	+= OnMessageAdding;
			chat.FileAdding		+= OnFileAdding;
			chat.MessageReaded	+= OnMessageReaded;
			chat.Error			+= OnError;
		}

		/// <summary>
		/// Shows the chosen device's chat: its last day of history and what the last poll found for it; the chat starts
		/// polling once it has a server to ask.
		/// </summary>
		public void LoadServer()
		{
			device = chat.GetSelectedDevice();
			richEditControl.Text	= string.Empty;
			labelStatus.Text		= string.Empty;
			labelDevice.Text		= device == null ? str_NoDevice : device.Name + " (" + device.Serial + ")";
			if(!chat.IsWorking && chat.IsLoadersExists()) chat.Start();
			chat.LoadLastHistory(device);
			chat.ShowIncomingMessages();
			EnableButtons(device != null && chat.IsConnectedToCurrHost());
		}

		public void DisableButtons()
		{
			EnableButtons(false);
		}

		void EnableButtons(bool enabled)
		{
			simpleButtonSend.Enabled	= enabled;
			simpleButtonFile.Enabled	= enabled;
			simpleButtonHistory.Enabled	= enabled;
		}

		void OnMessageAdding(object sender, MessageEventArgs e)
		{
			FormatRtf.AddMessage(richEditControl.Document, e.Sender, e.Time, e.Message, e.IsSent, e.Id);
		}

		void OnFileAdding(object sender, FileEventArgs e)
		{
			FormatRtf.AddLinks(richEditControl.Document, e.Sender, e.Time, e.File, e.IsSent);
		}

		void OnMessageReaded(object sender, ReadedMessageEventArgs e)
		{
			FormatRtf.SetReadedImage(richEditControl, e.Id, e.Time, str_Readed);
		}

		void OnError(object sender, ErrorEventArgs e)
		{
			labelStatus.Text = e.Error + (string.IsNullOrEmpty(e.Message) ? string.Empty : ": " + e.Message);
		}

		void SimpleButtonSendClick(object sender, EventArgs e)
		{
			var text = memoEditMessage.Text;
			if(string.IsNullOrWhiteSpace(text))
			{
				labelStatus.Text = str_EmptyMessage;
				return;
			}
			labelStatus.Text = string.Empty;
			if(!chat.SendMessage(text))
			{
				// The text stays for another try; the chat's error, already shown, is marked as a send that failed.
				labelStatus.Text = str_NotSent + " - " + labelStatus.Text;
				return;
			}
			memoEditMessage.Text = string.Empty;
		}

		void SimpleButtonFileClick(object sender, EventArgs e)
		{
			if(openFileDialog.ShowDialog(this) != DialogResult.OK) return;
			labelStatus.Text = string.Empty;
			if(!chat.SendFileToCurrDevice(openFileDialog.FileName))
				labelStatus.Text = str_NotSent + " - " + labelStatus.Text;
		}

		void SimpleButtonHistoryClick(object sender, EventArgs e)
		{
			if(device == null) return;
			using(var viewer = new HistoryViewer(chat) { DeviceId = device.Serial })
			{
				viewer.ClearHistory += delegate { richEditControl.Text = string.Empty; };
				chat.LoadAllHistory(viewer);
				viewer.ShowDialog(this);
			}
		}

		void MemoEditMessageKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+Enter sends; Enter alone starts a new line of the message.
			if(e.KeyCode != Keys.Enter || !e.Control) return;
			e.SuppressKeyPress = true;
			SimpleButtonSendClick(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				chat.MessageAdding	-= OnMessageAdding;
				chat.FileAdding		-= OnFileAdding;
				chat.MessageReaded	-= OnMessageReaded;
				chat.Error			-= OnError;
				components?.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
