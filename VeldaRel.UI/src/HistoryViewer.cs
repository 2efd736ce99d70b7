/*
 * A modal WinForms dialog that shows one chat history as read-only rich text and lets the user
 * wipe it. The caller sets DeviceId and then calls Start, which appends the device number to the
 * title and renders every message through the FormatRtf helpers, choosing the author and direction
 * by the message's runtime type. The button asks for confirmation, removes the stored history
 * through Chat, empties the control, raises ClearHistory and closes the form. The view is scrolled
 * to the end after rendering and again on every resize.
 */
namespace VeldaRel.UI
{
    using AGInterfaces;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.API.Native;
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    /// <summary>
    /// История чата.
    /// </summary>
    public class HistoryViewer : XtraForm
    {
        /// <summary>
        /// Чат.
        /// </summary>
        private readonly Chat chat;

        /// <summary>
        /// ChatHistory истории чата.
        /// </summary>
        private ChatHistory chatHistory;

        /// <summary>
        /// Событие очистки истории чата.
        /// </summary>
        private EventHandler clearHistory;

        /// <summary>
        /// Номер устройства.
        /// </summary>
        public int DeviceId;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Controls built by InitializeComponent; the rich edit control shows the rendered history,
        /// and the single button runs ButtonClearClick.
        /// </summary>
        private RichEditControl richEditControl;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Ok;
        private LayoutControl Layout;
        private LayoutControlGroup Root;
        private LayoutControlItem layoutControlItem_HistoryPanel;
        private LayoutControlItem layoutControlItem_OkButton;
        private EmptySpaceItem emptySpaceItem_Padding;

        /// <summary>
        /// Событие очистки истории чата.
        /// </summary>
        public event EventHandler ClearHistory
        {
            // Lock-free subscribe: the combined delegate is written only if the field still holds
            // the one read before combining, otherwise the loop retries with the newer value, so a
            // concurrent add or remove is not lost.
            add
            {
                EventHandler prevHandler;
                EventHandler newHandler = this.clearHistory;
                do
                {
                    prevHandler = newHandler;
                    EventHandler val = prevHandler + value;
                    newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.clearHistory, val, prevHandler);
                }
                while ((object)newHandler != (object)prevHandler);
            }
            // Same retry loop as add; removing a handler that was never added leaves the delegate
            // unchanged.
            remove
            {
                EventHandler prevHandler;
                EventHandler newHandler = this.clearHistory;
                do
                {
                    prevHandler = newHandler;
                    EventHandler val = prevHandler - value;
                    newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.clearHistory, val, prevHandler);
                } 
                while ((object)newHandler != (object)prevHandler);
            }
        }

        /// <summary>
        /// Надпись диалога.
        /// </summary>
        [Translatable]
        public string ClearHistoryDialogCaption = global::u.kf(5966);

        /// <summary>
        /// Сообщение в диалоге.
        /// </summary>
        [Translatable]
        public string ClearHistoryDialogText = global::u.kf(5820);

        /// <summary>
        /// Сообщение - прочитано.
        /// </summary>
        [Translatable]
        public string Readed = global::u.kf(5773);

        /// <summary>
        /// Obsolete with error set to true, so code that calls it does not compile; it would leave
        /// chat null and the history could not be removed.
        /// </summary>
        [Obsolete("Use with parammeters", true)]
        public HistoryViewer()
        {
            this.InitializeComponent();
        }

        internal HistoryViewer(Chat chat)
        {
            // Replaces the values the field initializers assigned to the three translatable
            // strings, before the controls are built.
            ClearHistoryDialogCaption = global::u.kf(5877);
            ClearHistoryDialogText = global::u.kf(5883);
            Readed = global::u.kf(5684);
            
            this.chat = chat;
            this.InitializeComponent();
        }

        /// <summary>
        /// Запуск окна.
        /// </summary>
        /// <param name="chatHistory">История чата.</param>
        internal void Start(ChatHistory chatHistory)
        {
            // Stored before the DeviceId check, so the clear button can still remove the history
            // even when nothing was rendered.
            this.chatHistory = chatHistory;

            // DeviceId must be set before Start; with 0 the title, content and scroll position
            // stay as they are.
            if (DeviceId == 0)
            {
                return;
            }

            // Appends to the title set in InitializeComponent, so a second call to Start appends
            // the number again and renders all messages again.
            this.Text += global::u.kf(5692) + DeviceId.ToString();

            DevExpress.XtraRichEdit.API.Native.Document doc = this.richEditControl.Document;

            int deviceSerial = chatHistory.Device.Serial;

            string userLogin = chatHistory.User.Login;

            // Messages are added to the end of the document in list order; any type other than the
            // four handled here is skipped without output.
            foreach (ChatMessage message in chatHistory.Messages)
            {
                SentMessage sentMessage = message as SentMessage;
                if (sentMessage == null)
                {
                    ReceivedMessage recievedMessage = message as ReceivedMessage;
                    if (recievedMessage != null)
                    {
                        // Received text is shown under the device serial with false as the
                        // direction flag, while sent text below uses the user login and true.
                        FormatRtf.AddMessage(doc, deviceSerial.ToString(), recievedMessage.Date, recievedMessage.Text, false, recievedMessage.Id);
                        continue;
                    }

                    SentFile sentFile = message as SentFile;
                    if (sentFile != null)
                    {
                        // Files are shown as links, not as messages, and they carry no Id, so they
                        // can never get a read mark.
                        FormatRtf.AddLinks(doc, userLogin, sentFile.Date, sentFile.Text, true);
                        continue;
                    }

                    ReceivedFile receivedFile = message as ReceivedFile;
                    if (receivedFile != null)
                    {
                        FormatRtf.AddLinks(doc, deviceSerial.ToString(), receivedFile.Date, receivedFile.Text, false);
                    }

                    continue;
                }

                FormatRtf.AddMessage(doc, userLogin, sentMessage.Date, sentMessage.Text, true, sentMessage.Id);
                // Only sent messages flagged as read get a mark, and the mark is located by
                // message Id, so AddMessage must run first.
                if (!sentMessage.IsReaded)
                {
                    continue;
                }

                FormatRtf.SetReadedImage(this.richEditControl, sentMessage.Id, sentMessage.ReadingTime, this.Readed);
            }

            this.CaretToEnd();
        }

        /// <summary>
        /// Обработчик открытия сылки.
        /// </summary>
        /// <param name="sender">Объект-инициатор принятия данного события.</param>
        /// <param name="e">Аргументы события.</param>
        private void RichEditControlHyperlinkClick(object sender, DevExpress.XtraRichEdit.HyperlinkClickEventArgs e)
        {
            // Links open only with Ctrl held; a plain click does nothing.
            if (!e.Control)
            {
                return;
            }

            // The hyperlink target is prefixed and passed as the argument string of the started
            // process.
            string address = global::u.kf(5688) + e.Hyperlink.NavigateUri;

            Process.Start(global::u.kf(5666), address);
        }

        /// <summary>
        /// Обработчик кнопки "Очистить историю".
        /// </summary>
        /// <param name="sender">Объект-инициатор принятия данного события.</param>
        /// <param name="e">Аргументы события.</param>
        private void ButtonClearClick(object sender, EventArgs e)
        {
            // YesNo can only return Yes or No, so every answer other than No goes on to clear.
            if (XtraMessageBox.Show(this.ClearHistoryDialogText, this.ClearHistoryDialogCaption, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            
            // The stored history is removed only when both chat and chatHistory exist; the display
            // is cleared and the event raised either way.
            if (this.chatHistory != null)
            {
                if (this.chat != null)
                {
                    this.chat.RemoveChatHistory(this.chatHistory);
                }
            }

            this.richEditControl.Text = null;

            // Copied to a local so a concurrent unsubscribe between the null check and the call
            // cannot make the call throw.
            EventHandler handler = this.clearHistory;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }

            this.Close();
        }

        /// <summary>
        /// Обработчик показа меню.
        /// </summary>
        /// <param name="sender">Объект-инициатор принятия данного события.</param>
        /// <param name="e">Аргументы события.</param>
        private void RichEditControlPopupMenuShowing(object sender, DevExpress.XtraRichEdit.PopupMenuShowingEventArgs e)
        {
            // Emptying the items suppresses the context menu, so nothing can be copied or changed
            // through it.
            e.Menu.Items.Clear();
        }

        /// <summary>
        /// Move caret to end.
        /// </summary>
        private void CaretToEnd()
        {
            // The view scrolls to the start and then to the end, so it ends on the newest message;
            // the caret itself is hidden because ShowCaretInReadOnly is false.
            this.richEditControl.Document.CaretPosition = this.richEditControl.Document.Range.Start;
            this.richEditControl.ScrollToCaret();
            this.richEditControl.Document.CaretPosition = this.richEditControl.Document.Range.End;
            this.richEditControl.ScrollToCaret();
        }

        /// <summary>
        /// Обработчик перехода к концу.
        /// </summary>
        /// <param name="sender">Объект-инициатор принятия данного события.</param>
        /// <param name="e">Аргументы события.</param>
        private void HistoryViewerResize(object sender, EventArgs e)
        {
            // Rescrolls after every size change so the newest messages stay in view.
            this.CaretToEnd();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Where resources be disposed?</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not when called from
            // a finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryViewer));
            this.richEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.simpleButton_Ok = new DevExpress.XtraEditors.SimpleButton();
            this.Layout = new DevExpress.XtraLayout.LayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_HistoryPanel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_OkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem_Padding = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.Layout)).BeginInit();
            this.Layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_HistoryPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_OkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_Padding)).BeginInit();
            this.SuspendLayout();

            // 
            // richEditControl
            // 
            this.richEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.richEditControl.EnableToolTips = true;
            this.richEditControl.Location = new System.Drawing.Point(0, 0);
            this.richEditControl.Margin = new System.Windows.Forms.Padding(0);
            this.richEditControl.Name = global::u.kf(5513);
            this.richEditControl.Options.Behavior.Zooming = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.richEditControl.Options.CopyPaste.MaintainDocumentSectionSettings = false;
            this.richEditControl.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.richEditControl.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditControl.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.richEditControl.Options.MailMerge.KeepLastParagraph = false;
            this.richEditControl.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.richEditControl.ReadOnly = true;
            this.richEditControl.ShowCaretInReadOnly = false;
            this.richEditControl.Size = new System.Drawing.Size(571, 368);
            this.richEditControl.TabIndex = 11;
            this.richEditControl.Views.SimpleView.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.richEditControl.HyperlinkClick += new DevExpress.XtraRichEdit.HyperlinkClickEventHandler(this.RichEditControlHyperlinkClick);
            this.richEditControl.PopupMenuShowing += new DevExpress.XtraRichEdit.PopupMenuShowingEventHandler(this.RichEditControlPopupMenuShowing);
            // 
            // simpleButton_Ok
            // 
            this.simpleButton_Ok.Location = new System.Drawing.Point(2, 370);
            this.simpleButton_Ok.Name = global::u.kf(5558);
            this.simpleButton_Ok.Size = new System.Drawing.Size(116, 22);
            this.simpleButton_Ok.StyleController = this.Layout;
            this.simpleButton_Ok.TabIndex = 12;
            this.simpleButton_Ok.Text = global::u.kf(5544);
            this.simpleButton_Ok.Click += new System.EventHandler(this.ButtonClearClick);
            // 
            // Layout
            // 
            this.Layout.AllowCustomization = false;
            this.Layout.AutoScroll = false;
            this.Layout.Controls.Add(this.richEditControl);
            this.Layout.Controls.Add(this.simpleButton_Ok);
            this.Layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Layout.Location = new System.Drawing.Point(0, 0);
            this.Layout.Name = global::u.kf(5759);
            this.Layout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(754, 351, 250, 350);
            this.Layout.Root = this.Root;
            this.Layout.Size = new System.Drawing.Size(571, 394);
            this.Layout.TabIndex = 13;
            // 
            // Root
            // 
            this.Root.CustomizationFormText = global::u.kf(5726);
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_HistoryPanel,
            this.layoutControlItem_OkButton,
            this.emptySpaceItem_Padding});
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = global::u.kf(5726);
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(571, 394);
            this.Root.Text = global::u.kf(5726);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem_HistoryPanel
            // 
            this.layoutControlItem_HistoryPanel.Control = this.richEditControl;
            this.layoutControlItem_HistoryPanel.CustomizationFormText = global::u.kf(5723);
            this.layoutControlItem_HistoryPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_HistoryPanel.Name = global::u.kf(5723);
            this.layoutControlItem_HistoryPanel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem_HistoryPanel.Size = new System.Drawing.Size(571, 368);
            this.layoutControlItem_HistoryPanel.Text = global::u.kf(5723);
            this.layoutControlItem_HistoryPanel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_HistoryPanel.TextToControlDistance = 0;
            this.layoutControlItem_HistoryPanel.TextVisible = false;
            // 
            // layoutControlItem_OkButton
            // 
            this.layoutControlItem_OkButton.Control = this.simpleButton_Ok;
            this.layoutControlItem_OkButton.CustomizationFormText = global::u.kf(5534);
            this.layoutControlItem_OkButton.Location = new System.Drawing.Point(0, 368);
            this.layoutControlItem_OkButton.MaxSize = new System.Drawing.Size(120, 26);
            this.layoutControlItem_OkButton.MinSize = new System.Drawing.Size(120, 26);
            this.layoutControlItem_OkButton.Name = global::u.kf(5534);
            this.layoutControlItem_OkButton.Size = new System.Drawing.Size(120, 26);
            this.layoutControlItem_OkButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem_OkButton.Text = global::u.kf(5534);
            this.layoutControlItem_OkButton.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_OkButton.TextToControlDistance = 0;
            this.layoutControlItem_OkButton.TextVisible = false;
            // 
            // emptySpaceItem_Padding
            // 
            this.emptySpaceItem_Padding.AllowHotTrack = false;
            this.emptySpaceItem_Padding.CustomizationFormText = global::u.kf(5742);
            this.emptySpaceItem_Padding.Location = new System.Drawing.Point(120, 368);
            this.emptySpaceItem_Padding.Name = global::u.kf(5742);
            this.emptySpaceItem_Padding.Size = new System.Drawing.Size(451, 26);
            this.emptySpaceItem_Padding.Text = global::u.kf(5742);
            this.emptySpaceItem_Padding.TextSize = new System.Drawing.Size(0, 0);
            // 
            // HistoryViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 394);
            this.Controls.Add(this.Layout);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(global::u.kf(5655))));
            this.Name = global::u.kf(5658);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::u.kf(5640);
            this.Resize += new System.EventHandler(this.HistoryViewerResize);
            ((System.ComponentModel.ISupportInitialize)(this.Layout)).EndInit();
            this.Layout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_HistoryPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_OkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_Padding)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
