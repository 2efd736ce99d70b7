/*
 * Edits a RuleAction bound through the single actionBindingSource, with check boxes, recipient
 * boxes, look-ups, a message memo and a field list. The owner sets DataSource, and from then on
 * the data bindings carry most values between the editors and the action. Each channel check box
 * has a changing handler that writes the flag onto the action and passes the matching recipient
 * box, with a validation rule, to OnCheckValueChanged. The ignore period sits outside the
 * bindings: the spin editor writes seconds into IgnorePeriod, and the DataSourceChanged handler
 * reads them back. Initialize supplies the shell that the file browse button uses and fills the
 * field list that double-clicks insert into the message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.IAutoGRAPHShell;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using BaseControl = DevExpress.XtraEditors.BaseControl;

namespace AutoGRAPHMonitor.UI
{
    public partial class ActionEditorControl : UserControl
    {
        #region Свойства

        /// <summary>
        /// Returns null until the binding source holds a RuleAction, so every handler that writes
        /// through it needs a RuleAction bound first.
        /// </summary>
        private RuleAction Action
        {
            get { return this.actionBindingSource.DataSource as RuleAction; }
        }
        #endregion

        #region Локализация

        /// <summary>
        /// These public fields are marked Translatable so their text can be localized. The tooltip
        /// texts list the placeholders that each recipient kind accepts.
        /// </summary>
        [Translatable]
        public string TooltipSMS = "{PHONE}";

        [Translatable]
        public string TooltipJabber = "{JABBER}";

        [Translatable]
        public string TooltipMail = "{MAIL}";

        [Translatable]
        public string TooltipOther = "{PHONE}, {JABBER}, {MAIL}";

        [Translatable]
        public string LinkStateEnable = "Включено";

        [Translatable]
        public string LinkStateDisable = "Отключено";
        #endregion

        #region Поля

        /// <summary>
        /// Stays null from construction until Initialize assigns it, and no other member of the
        /// class sets it.
        /// </summary>
        internal IAutoGRAPHShell Shell = null;
        #endregion

        public ActionEditorControl()
        {
            // Creates every editor and wires its binding to actionBindingSource and its event
            // handlers. Until DataSource is set, the bindings have nothing to show.
            this.InitializeComponent();
        }

        #region Публичные методы

        /// <summary>
        /// This must run before the file path button is used, because that handler resolves paths
        /// through Shell.
        /// </summary>
        internal void Initialize(IAutoGRAPHShell shell, Dictionary<string, LookUpEditItem[]> items)
        {
            this.Shell = shell;
            // The items dictionary is passed straight on to fill the field list that the
            // double-click handler reads. The control keeps no reference to it.
            ListViewItemFactory.BindPrescribedValues(this.lstVAttacheFields, items);
        }
        #endregion

        #region Методы - обработчики событий

        /// <summary>
        /// Only the message memo receives the tooltip. The editBox argument is not read.
        /// </summary>
        internal void SetMessageTooltip(string toolTip, string editBox)
        {
            ((BaseControl)this.memEdBoxMessage).ToolTip = toolTip;
        }

        /// <summary>
        /// The new check state is written to the action before the recipient box is handled, so the
        /// model already holds the flag when OnCheckValueChanged runs. The same pattern repeats for
        /// each channel below, each with its own recipient check.
        /// </summary>
        void OnIsMailChanging(object sender, ChangingEventArgs e)
        {
            // The chained assignment stores the flag on the action and reuses that value as the
            // local, so the model and the recipient check see the same value. A null or non-bool
            // NewValue makes the cast throw before anything is stored.
            var newValue = this.Action.IsMail = (bool)e.NewValue;
            // The lambda is the rule applied to the recipient text, here an e-mail check on the
            // box content.
            OnCheckValueChanged(newValue, this.memEdBoxMail, s => s.IsValidEmail());
        }

        void OnIsJabberChanging(object sender, ChangingEventArgs e)
        {
            var newValue = this.Action.IsJabber = (bool)e.NewValue;
            OnCheckValueChanged(newValue, this.memEdBoxJabber, s => s.IsValidJabber());
        }

        void OnIsSMSChanging(object sender, ChangingEventArgs e)
        {
            var newValue = this.Action.IsSMS = (bool)e.NewValue;
            // SMS and Viber both use IsValidPhone, so their boxes accept the same number format.
            OnCheckValueChanged(newValue, this.memEdBoxSMS, s => s.IsValidPhone());
        }

        void OnIsSkypeChanging(object sender, ChangingEventArgs e)
        {
            var newValue = this.Action.IsSkype = (bool)e.NewValue;
            OnCheckValueChanged(newValue, this.memEdBoxSkype, s => s.IsValidSkype());
        }

        void OnIsTelegramChanging(object sender, ChangingEventArgs e)
        {
            var newValue = this.Action.IsTelegram = (bool)e.NewValue;
            OnCheckValueChanged(newValue, this.memEdBoxTelegram, s => s.IsValidTelegram());
        }

        void OnIsViberChanging(object sender, ChangingEventArgs e)
        {
            var newValue = this.Action.IsViber = (bool)e.NewValue;
            OnCheckValueChanged(newValue, this.memEdBoxViber, s => s.IsValidPhone());
        }

        void OnIsViberBotChanging(object sender, ChangingEventArgs e)
        {
            var newValue = this.Action.IsViberBot = (bool)e.NewValue;
            // The Viber bot box has its own check, separate from the phone check that the plain
            // Viber box uses.
            OnCheckValueChanged(newValue, this.memEdBoxViberBot, s => s.IsValidViberBot());
        }

        void OnIsFileChanging(object sender, ChangingEventArgs e)
        {
            var newValue = this.Action.IsFile = (bool)e.NewValue;
            // For the file channel, any non-empty path passes, with no format check.
            OnCheckValueChanged(newValue, this.buttonEditPopupFilePath, s => !string.IsNullOrEmpty(s));
        }

        /// <summary>
        /// Both look-up editors follow the "ignore for period" check box. They start disabled in
        /// the designer, so they stay off until this event fires.
        /// </summary>
        void OnEnablePopupCheckedChanging(object sender, ChangingEventArgs e)
        {
            // The chained assignment gives both look-ups the same Enabled value in one step. The
            // layout items that hold them are left as the designer set them.
            this.lookUpEditorOpenPopup.Enabled = this.lookUpEditorPopupDuration.Enabled = (bool)e.NewValue;
        }

        /// <summary>
        /// The mode radio group is usable only while pop-ups are on, and the flag is stored on the
        /// action in the same statement.
        /// </summary>
        void OnIsPopupChanging(object sender, ChangingEventArgs e)
        {
            var newValue = (bool) e.NewValue;
            this.radioGroupOpenPopup.Enabled = this.Action.IsPopup = newValue;
        }

        /// <summary>
        /// The spin editor is not data-bound, so its seconds are stored by hand as a time of day on
        /// DateTime.MinValue. For example, 90 becomes 00:01:30 on day one. The spin maximum of 3600
        /// keeps the value within the first day.
        /// </summary>
        void OnSpinEditOpenPopupChanging(object sender, ChangingEventArgs e)
        {
            // At the 3600 maximum the stored value is 01:00:00 on day one. A value of 0 stores
            // DateTime.MinValue itself.
            this.Action.IgnorePeriod = DateTime.MinValue.Date.Add(TimeSpan.FromSeconds(Convert.ToInt32(e.NewValue)));
        }

        /// <summary>
        /// This runs on DataSourceChanged because the spin editor has no binding of its own. It
        /// reads the seconds back from TimeOfDay, so any period of a full day or more would wrap
        /// here. Setting Value raises the changing handler, which writes the same period back.
        /// </summary>
        void OnSpinEditOpenPopupPeriodChanged(object sender, EventArgs e)
        {
            // The cast to int drops any fraction, so a stored period of 90.7 seconds shows as 90.
            this.spinEditOpenPopupPeriod.Value = (int) this.Action.IgnorePeriod.TimeOfDay.TotalSeconds;
        }

        /// <summary>
        /// The stored path is relative to the shell folder. It is made absolute so the dialog opens
        /// in the right folder, and it is made relative again on OK. With an empty box, only the
        /// file name is cleared, and the initial directory keeps its last value.
        /// </summary>
        void OnButtonEditPopupFilePathClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.buttonEditPopupFilePath.Text))
            {
                this.openFileDialog.FileName = "";
            }
            else
            {
                // The resolved path is split in two because the dialog takes the file name and the
                // starting folder separately.
                var file = this.Shell.GetAbsoluteFileName(this.Shell.ShellFolder, this.buttonEditPopupFilePath.Text, false);
                this.openFileDialog.FileName = Path.GetFileName(file);
                this.openFileDialog.InitialDirectory = Path.GetDirectoryName(file);
            }
            // If the dialog is cancelled, the stored path is left unchanged.
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The relative path goes back into the box, and from there into FileName through
                // the box's binding.
                this.buttonEditPopupFilePath.Text = this.Shell.GetRelativeFileName(this.Shell.ShellFolder, this.openFileDialog.FileName, true);
            }
        }

        /// <summary>
        /// The tag column takes the width the description column leaves, less 20 pixels, so the two
        /// columns together fit inside the list.
        /// </summary>
        void OnListViewSizeChanged(object sender, EventArgs e)
        {
            // For example, with the list 434 wide and the description column 180, the tag column
            // gets 434 - 180 - 20 = 234.
            this.columnTag.Width = this.lstVAttacheFields.Width - this.columnDescription.Width - 20;
        }

        /// <summary>
        /// Double-clicking a field inserts the focused item's text at the caret in the message
        /// memo.
        /// </summary>
        void OnListViewDoubleClick(object sender, EventArgs e)
        {
            // Without a focused item there is no field text to insert.
            if (this.lstVAttacheFields.FocusedItem == null)
                return;
            // A negative caret position means there is no usable insertion point, so nothing is
            // inserted.
            if (this.memEdBoxMessage.SelectionStart < 0)
                return;
            // The caret position is saved before Text is replaced, because assigning Text can move
            // the caret. For example, with the caret at 4 and an inserted text of 6 characters,
            // the caret ends at 10, just after the insertion.
            var curPos = this.memEdBoxMessage.SelectionStart;
            this.memEdBoxMessage.Text = this.memEdBoxMessage.Text.Insert(curPos, this.lstVAttacheFields.FocusedItem.Text);
            this.memEdBoxMessage.SelectionStart = curPos + this.lstVAttacheFields.FocusedItem.Text.Length;
            // Focus is given before the selection length is cleared, so the caret shows right
            // after the inserted text with nothing selected.
            this.memEdBoxMessage.Focus();
            this.memEdBoxMessage.SelectionLength = 0;
        }
        #endregion

        /// <summary>
        /// Disposing the container releases the components created with it: the binding source,
        /// context menu, validation provider and tooltip controller. The base call then handles the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Every BeginInit and SuspendLayout here is paired with an EndInit or ResumeLayout at the
        /// end. They hold back property processing and layout while the assignments in between run.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.toggleButtonViberBot = new DevExpress.XtraEditors.CheckEdit();
            this.actionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.memEdBoxViberBot = new DevExpress.XtraEditors.TextEdit();
            this.lstVAttacheFields = new System.Windows.Forms.ListView();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.columnTag = new System.Windows.Forms.ColumnHeader();
            this.lookUpEditorPopupDuration = new DevExpress.XtraEditors.LookUpEdit();
            this.chEdEnabledPopup = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditorOpenPopup = new DevExpress.XtraEditors.LookUpEdit();
            this.toggleButtonTemplate = new DevExpress.XtraEditors.CheckEdit();
            this.memEdBoxTemplate = new DevExpress.XtraEditors.TextEdit();
            this.toggleButtonFile = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEditPopupFilePath = new DevExpress.XtraEditors.ComboBoxEdit();
            this.memEdBoxViber = new DevExpress.XtraEditors.TextEdit();
            this.toggleButtonViber = new DevExpress.XtraEditors.CheckEdit();
            this.memEdBoxTelegram = new DevExpress.XtraEditors.TextEdit();
            this.toggleButtonTelegram = new DevExpress.XtraEditors.CheckEdit();
            this.memEdBoxSkype = new DevExpress.XtraEditors.TextEdit();
            this.toggleButtonSkype = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditOpenPopupPeriod = new DevExpress.XtraEditors.SpinEdit();
            this.textEditSubject = new DevExpress.XtraEditors.TextEdit();
            this.labelConverOpenPopUpPeriod = new DevExpress.XtraEditors.LabelControl();
            this.memEdBoxSMS = new DevExpress.XtraEditors.TextEdit();
            this.memEdBoxMessage = new DevExpress.XtraEditors.MemoEdit();
            this.toggleSMS = new DevExpress.XtraEditors.CheckEdit();
            this.memEdBoxJabber = new DevExpress.XtraEditors.TextEdit();
            this.toggleButtonJabber = new DevExpress.XtraEditors.CheckEdit();
            this.memEdBoxMail = new DevExpress.XtraEditors.TextEdit();
            this.toggleButtonMail = new DevExpress.XtraEditors.CheckEdit();
            this.chEdEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.chEdPopup = new DevExpress.XtraEditors.CheckEdit();
            this.radioGroupOpenPopup = new DevExpress.XtraEditors.RadioGroup();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPopup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOpenPopup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEnabled = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemToggleJabber = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemJabber = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemToggleSMS = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSMS = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemToggleSkype = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSkype = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemToggleTelegram = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTelegram = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemToggleMail = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMail = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemToggleViber = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemViber = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemToggleFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTemplate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupParameters = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPopupDuration = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEnabledPopup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOpenPopupPeriod = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPeriod = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemViberBot = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemToggleViberBot = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemToggleTemplate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupMessage = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSubject = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemForMessageBox = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFields = new DevExpress.XtraLayout.LayoutControlItem();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dXValidationProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonViberBot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxViberBot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditorPopupDuration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdEnabledPopup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditorOpenPopup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPopupFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxViber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonViber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxTelegram.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonTelegram.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxSkype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonSkype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditOpenPopupPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxSMS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSMS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxJabber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonJabber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdPopup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupOpenPopup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpenPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleJabber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemJabber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleSMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleSkype)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSkype)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleTelegram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTelegram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleViber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemViber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPopupDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnabledPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpenPopupPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemViberBot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleViberBot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemForMessageBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dXValidationProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.toggleButtonViberBot);
            this.layoutControl.Controls.Add(this.memEdBoxViberBot);
            this.layoutControl.Controls.Add(this.lstVAttacheFields);
            this.layoutControl.Controls.Add(this.lookUpEditorPopupDuration);
            this.layoutControl.Controls.Add(this.chEdEnabledPopup);
            this.layoutControl.Controls.Add(this.lookUpEditorOpenPopup);
            this.layoutControl.Controls.Add(this.toggleButtonTemplate);
            this.layoutControl.Controls.Add(this.memEdBoxTemplate);
            this.layoutControl.Controls.Add(this.toggleButtonFile);
            this.layoutControl.Controls.Add(this.buttonEditPopupFilePath);
            this.layoutControl.Controls.Add(this.memEdBoxViber);
            this.layoutControl.Controls.Add(this.toggleButtonViber);
            this.layoutControl.Controls.Add(this.memEdBoxTelegram);
            this.layoutControl.Controls.Add(this.toggleButtonTelegram);
            this.layoutControl.Controls.Add(this.memEdBoxSkype);
            this.layoutControl.Controls.Add(this.toggleButtonSkype);
            this.layoutControl.Controls.Add(this.spinEditOpenPopupPeriod);
            this.layoutControl.Controls.Add(this.textEditSubject);
            this.layoutControl.Controls.Add(this.labelConverOpenPopUpPeriod);
            this.layoutControl.Controls.Add(this.memEdBoxSMS);
            this.layoutControl.Controls.Add(this.memEdBoxMessage);
            this.layoutControl.Controls.Add(this.toggleSMS);
            this.layoutControl.Controls.Add(this.memEdBoxJabber);
            this.layoutControl.Controls.Add(this.toggleButtonJabber);
            this.layoutControl.Controls.Add(this.memEdBoxMail);
            this.layoutControl.Controls.Add(this.toggleButtonMail);
            this.layoutControl.Controls.Add(this.chEdEnabled);
            this.layoutControl.Controls.Add(this.chEdPopup);
            this.layoutControl.Controls.Add(this.radioGroupOpenPopup);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(445, 272, 554, 610);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(450, 503);
            this.layoutControl.TabIndex = 11;
            this.layoutControl.Text = "layoutControl";
            // 
            // toggleButtonViberBot
            // 
            this.toggleButtonViberBot.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsViberBot", true));
            this.toggleButtonViberBot.Location = new System.Drawing.Point(8, 226);
            this.toggleButtonViberBot.Name = "toggleButtonViberBot";
            this.toggleButtonViberBot.Properties.Caption = "Viber Bot";
            this.toggleButtonViberBot.Size = new System.Drawing.Size(99, 19);
            this.toggleButtonViberBot.StyleController = this.layoutControl;
            this.toggleButtonViberBot.TabIndex = 15;
            this.toggleButtonViberBot.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIsViberBotChanging);
            // 
            // actionBindingSource
            // 
            this.actionBindingSource.DataSourceChanged += new System.EventHandler(this.OnSpinEditOpenPopupPeriodChanged);
            // 
            // memEdBoxViberBot
            // 
            this.memEdBoxViberBot.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "CommandForViberBot", true));
            this.memEdBoxViberBot.Enabled = false;
            this.memEdBoxViberBot.Location = new System.Drawing.Point(111, 226);
            this.memEdBoxViberBot.Name = "memEdBoxViberBot";
            this.memEdBoxViberBot.Size = new System.Drawing.Size(331, 20);
            this.memEdBoxViberBot.StyleController = this.layoutControl;
            this.memEdBoxViberBot.TabIndex = 16;
            // 
            // lstVAttacheFields
            // 
            this.lstVAttacheFields.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstVAttacheFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDescription,
            this.columnTag});
            this.lstVAttacheFields.FullRowSelect = true;
            this.lstVAttacheFields.HideSelection = false;
            this.lstVAttacheFields.Location = new System.Drawing.Point(8, 262);
            this.lstVAttacheFields.Name = "lstVAttacheFields";
            this.lstVAttacheFields.Size = new System.Drawing.Size(434, 233);
            this.lstVAttacheFields.TabIndex = 31;
            this.lstVAttacheFields.UseCompatibleStateImageBehavior = false;
            this.lstVAttacheFields.View = System.Windows.Forms.View.Details;
            this.lstVAttacheFields.SizeChanged += new System.EventHandler(this.OnListViewSizeChanged);
            this.lstVAttacheFields.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
            // 
            // columnDescription
            // 
            this.columnDescription.Text = "Description";
            this.columnDescription.Width = 180;
            // 
            // columnTag
            // 
            this.columnTag.Text = "Поле";
            this.columnTag.Width = 198;
            // 
            // lookUpEditorPopupDuration
            // 
            this.lookUpEditorPopupDuration.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "EnableTimeout", true));
            this.lookUpEditorPopupDuration.Enabled = false;
            this.lookUpEditorPopupDuration.Location = new System.Drawing.Point(371, 342);
            this.lookUpEditorPopupDuration.Name = "lookUpEditorPopupDuration";
            this.lookUpEditorPopupDuration.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEditorPopupDuration.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.lookUpEditorPopupDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditorPopupDuration.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Duration")});
            this.lookUpEditorPopupDuration.Properties.DisplayMember = "Description";
            this.lookUpEditorPopupDuration.Properties.ShowFooter = false;
            this.lookUpEditorPopupDuration.Properties.ShowHeader = false;
            this.lookUpEditorPopupDuration.Properties.ShowLines = false;
            this.lookUpEditorPopupDuration.Properties.ValueMember = "Value";
            this.lookUpEditorPopupDuration.Size = new System.Drawing.Size(68, 20);
            this.lookUpEditorPopupDuration.StyleController = this.layoutControl;
            this.lookUpEditorPopupDuration.TabIndex = 23;
            // 
            // chEdEnabledPopup
            // 
            this.chEdEnabledPopup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IgnoreForPeriod", true));
            this.chEdEnabledPopup.Location = new System.Drawing.Point(11, 319);
            this.chEdEnabledPopup.Name = "chEdEnabledPopup";
            this.chEdEnabledPopup.Properties.Caption = "MemLinkEnabledPopup";
            this.chEdEnabledPopup.Size = new System.Drawing.Size(428, 19);
            this.chEdEnabledPopup.StyleController = this.layoutControl;
            this.chEdEnabledPopup.TabIndex = 21;
            this.chEdEnabledPopup.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEnablePopupCheckedChanging);
            // 
            // lookUpEditorOpenPopup
            // 
            this.lookUpEditorOpenPopup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IgnoreMode", true));
            this.lookUpEditorOpenPopup.Enabled = false;
            this.lookUpEditorOpenPopup.Location = new System.Drawing.Point(11, 342);
            this.lookUpEditorOpenPopup.Name = "lookUpEditorOpenPopup";
            this.lookUpEditorOpenPopup.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEditorOpenPopup.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.lookUpEditorOpenPopup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditorOpenPopup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Key", 50, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Caption"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Comment", "Comment")});
            this.lookUpEditorOpenPopup.Properties.DisplayMember = "Text";
            this.lookUpEditorOpenPopup.Properties.ValueMember = "Value";
            this.lookUpEditorOpenPopup.Size = new System.Drawing.Size(341, 20);
            this.lookUpEditorOpenPopup.StyleController = this.layoutControl;
            this.lookUpEditorOpenPopup.TabIndex = 22;
            // 
            // toggleButtonTemplate
            // 
            this.toggleButtonTemplate.Location = new System.Drawing.Point(8, 250);
            this.toggleButtonTemplate.Name = "toggleButtonTemplate";
            this.toggleButtonTemplate.Properties.Caption = "Template";
            this.toggleButtonTemplate.Size = new System.Drawing.Size(99, 19);
            this.toggleButtonTemplate.StyleController = this.layoutControl;
            this.toggleButtonTemplate.TabIndex = 17;
            // 
            // memEdBoxTemplate
            // 
            this.memEdBoxTemplate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "Template", true));
            this.memEdBoxTemplate.Location = new System.Drawing.Point(111, 250);
            this.memEdBoxTemplate.Name = "memEdBoxTemplate";
            this.memEdBoxTemplate.Size = new System.Drawing.Size(331, 20);
            this.memEdBoxTemplate.StyleController = this.layoutControl;
            this.memEdBoxTemplate.TabIndex = 18;
            // 
            // toggleButtonFile
            // 
            this.toggleButtonFile.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsFile", true));
            this.toggleButtonFile.Location = new System.Drawing.Point(8, 274);
            this.toggleButtonFile.Name = "toggleButtonFile";
            this.toggleButtonFile.Properties.Caption = "File";
            this.toggleButtonFile.Size = new System.Drawing.Size(99, 19);
            this.toggleButtonFile.StyleController = this.layoutControl;
            this.toggleButtonFile.TabIndex = 19;
            this.toggleButtonFile.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIsFileChanging);
            // 
            // buttonEditPopupFilePath
            // 
            this.buttonEditPopupFilePath.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "FileName", true));
            this.buttonEditPopupFilePath.Enabled = false;
            this.buttonEditPopupFilePath.Location = new System.Drawing.Point(111, 274);
            this.buttonEditPopupFilePath.Name = "buttonEditPopupFilePath";
            this.buttonEditPopupFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditPopupFilePath.Size = new System.Drawing.Size(331, 20);
            this.buttonEditPopupFilePath.StyleController = this.layoutControl;
            this.buttonEditPopupFilePath.TabIndex = 20;
            this.buttonEditPopupFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonEditPopupFilePathClick);
            // 
            // memEdBoxViber
            // 
            this.memEdBoxViber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "CommandForViber", true));
            this.memEdBoxViber.Enabled = false;
            this.memEdBoxViber.Location = new System.Drawing.Point(111, 202);
            this.memEdBoxViber.Name = "memEdBoxViber";
            this.memEdBoxViber.Size = new System.Drawing.Size(331, 20);
            this.memEdBoxViber.StyleController = this.layoutControl;
            this.memEdBoxViber.TabIndex = 14;
            // 
            // toggleButtonViber
            // 
            this.toggleButtonViber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsViber", true));
            this.toggleButtonViber.Location = new System.Drawing.Point(8, 202);
            this.toggleButtonViber.Name = "toggleButtonViber";
            this.toggleButtonViber.Properties.Caption = "Viber";
            this.toggleButtonViber.Size = new System.Drawing.Size(99, 19);
            this.toggleButtonViber.StyleController = this.layoutControl;
            this.toggleButtonViber.TabIndex = 13;
            this.toggleButtonViber.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIsViberChanging);
            // 
            // memEdBoxTelegram
            // 
            this.memEdBoxTelegram.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "Telegram", true));
            this.memEdBoxTelegram.Enabled = false;
            this.memEdBoxTelegram.Location = new System.Drawing.Point(111, 178);
            this.memEdBoxTelegram.Name = "memEdBoxTelegram";
            this.memEdBoxTelegram.Size = new System.Drawing.Size(331, 20);
            this.memEdBoxTelegram.StyleController = this.layoutControl;
            this.memEdBoxTelegram.TabIndex = 12;
            // 
            // toggleButtonTelegram
            // 
            this.toggleButtonTelegram.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsTelegram", true));
            this.toggleButtonTelegram.Location = new System.Drawing.Point(8, 178);
            this.toggleButtonTelegram.Name = "toggleButtonTelegram";
            this.toggleButtonTelegram.Properties.Caption = "Telegram";
            this.toggleButtonTelegram.Size = new System.Drawing.Size(99, 19);
            this.toggleButtonTelegram.StyleController = this.layoutControl;
            this.toggleButtonTelegram.TabIndex = 11;
            this.toggleButtonTelegram.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIsTelegramChanging);
            // 
            // memEdBoxSkype
            // 
            this.memEdBoxSkype.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "Skype", true));
            this.memEdBoxSkype.Enabled = false;
            this.memEdBoxSkype.Location = new System.Drawing.Point(111, 154);
            this.memEdBoxSkype.Name = "memEdBoxSkype";
            this.memEdBoxSkype.Size = new System.Drawing.Size(331, 20);
            this.memEdBoxSkype.StyleController = this.layoutControl;
            this.memEdBoxSkype.TabIndex = 10;
            // 
            // toggleButtonSkype
            // 
            this.toggleButtonSkype.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsSkype", true));
            this.toggleButtonSkype.Location = new System.Drawing.Point(8, 154);
            this.toggleButtonSkype.Name = "toggleButtonSkype";
            this.toggleButtonSkype.Properties.Caption = "Skype";
            this.toggleButtonSkype.Size = new System.Drawing.Size(99, 19);
            this.toggleButtonSkype.StyleController = this.layoutControl;
            this.toggleButtonSkype.TabIndex = 9;
            this.toggleButtonSkype.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIsSkypeChanging);
            // 
            // spinEditOpenPopupPeriod
            // 
            this.spinEditOpenPopupPeriod.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditOpenPopupPeriod.Location = new System.Drawing.Point(289, 366);
            this.spinEditOpenPopupPeriod.Name = "spinEditOpenPopupPeriod";
            this.spinEditOpenPopupPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditOpenPopupPeriod.Properties.IsFloatValue = false;
            this.spinEditOpenPopupPeriod.Properties.Mask.EditMask = "N00";
            this.spinEditOpenPopupPeriod.Properties.MaxValue = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.spinEditOpenPopupPeriod.Size = new System.Drawing.Size(50, 20);
            this.spinEditOpenPopupPeriod.StyleController = this.layoutControl;
            this.spinEditOpenPopupPeriod.TabIndex = 24;
            this.spinEditOpenPopupPeriod.ToolTip = "Параметули";
            this.spinEditOpenPopupPeriod.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnSpinEditOpenPopupChanging);
            // 
            // textEditSubject
            // 
            this.textEditSubject.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "Subject", true));
            this.textEditSubject.Location = new System.Drawing.Point(63, 82);
            this.textEditSubject.Name = "textEditSubject";
            this.textEditSubject.Size = new System.Drawing.Size(379, 20);
            this.textEditSubject.StyleController = this.layoutControl;
            this.textEditSubject.TabIndex = 18;
            this.textEditSubject.Visible = false;
            // 
            // labelConverOpenPopUpPeriod
            // 
            this.labelConverOpenPopUpPeriod.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelConverOpenPopUpPeriod.Appearance.Options.UseForeColor = true;
            this.labelConverOpenPopUpPeriod.Enabled = false;
            this.labelConverOpenPopUpPeriod.Location = new System.Drawing.Point(11, 390);
            this.labelConverOpenPopUpPeriod.Name = "labelConverOpenPopUpPeriod";
            this.labelConverOpenPopUpPeriod.Size = new System.Drawing.Size(256, 26);
            this.labelConverOpenPopUpPeriod.StyleController = this.layoutControl;
            this.labelConverOpenPopUpPeriod.TabIndex = 25;
            this.labelConverOpenPopUpPeriod.Text = "Параметризованный период игнорирования уведомлений";
            // 
            // memEdBoxSMS
            // 
            this.memEdBoxSMS.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "SMS", true));
            this.memEdBoxSMS.Enabled = false;
            this.memEdBoxSMS.Location = new System.Drawing.Point(111, 130);
            this.memEdBoxSMS.Name = "memEdBoxSMS";
            this.memEdBoxSMS.Size = new System.Drawing.Size(331, 20);
            this.memEdBoxSMS.StyleController = this.layoutControl;
            this.memEdBoxSMS.TabIndex = 8;
            // 
            // memEdBoxMessage
            // 
            this.memEdBoxMessage.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "MessageTemplate", true));
            this.memEdBoxMessage.Location = new System.Drawing.Point(8, 106);
            this.memEdBoxMessage.Name = "memEdBoxMessage";
            this.memEdBoxMessage.Size = new System.Drawing.Size(434, 152);
            this.memEdBoxMessage.StyleController = this.layoutControl;
            this.memEdBoxMessage.TabIndex = 20;
            this.memEdBoxMessage.Visible = false;
            // 
            // toggleSMS
            // 
            this.toggleSMS.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsSMS", true));
            this.toggleSMS.Location = new System.Drawing.Point(8, 130);
            this.toggleSMS.Name = "toggleSMS";
            this.toggleSMS.Properties.Caption = "SMS";
            this.toggleSMS.Size = new System.Drawing.Size(99, 19);
            this.toggleSMS.StyleController = this.layoutControl;
            this.toggleSMS.TabIndex = 7;
            this.toggleSMS.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIsSMSChanging);
            // 
            // memEdBoxJabber
            // 
            this.memEdBoxJabber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "Jabber", true));
            this.memEdBoxJabber.Enabled = false;
            this.memEdBoxJabber.Location = new System.Drawing.Point(111, 106);
            this.memEdBoxJabber.Name = "memEdBoxJabber";
            this.memEdBoxJabber.Size = new System.Drawing.Size(331, 20);
            this.memEdBoxJabber.StyleController = this.layoutControl;
            this.memEdBoxJabber.TabIndex = 6;
            // 
            // toggleButtonJabber
            // 
            this.toggleButtonJabber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsJabber", true));
            this.toggleButtonJabber.Location = new System.Drawing.Point(8, 106);
            this.toggleButtonJabber.Name = "toggleButtonJabber";
            this.toggleButtonJabber.Properties.AutoHeight = false;
            this.toggleButtonJabber.Properties.Caption = "Jabber";
            this.toggleButtonJabber.Size = new System.Drawing.Size(99, 19);
            this.toggleButtonJabber.StyleController = this.layoutControl;
            this.toggleButtonJabber.TabIndex = 5;
            this.toggleButtonJabber.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIsJabberChanging);
            // 
            // memEdBoxMail
            // 
            this.memEdBoxMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memEdBoxMail.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "Mail", true));
            this.memEdBoxMail.Enabled = false;
            this.memEdBoxMail.Location = new System.Drawing.Point(111, 82);
            this.memEdBoxMail.Name = "memEdBoxMail";
            this.memEdBoxMail.Size = new System.Drawing.Size(331, 20);
            this.memEdBoxMail.StyleController = this.layoutControl;
            this.memEdBoxMail.TabIndex = 4;
            // 
            // toggleButtonMail
            // 
            this.toggleButtonMail.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsMail", true));
            this.toggleButtonMail.Location = new System.Drawing.Point(8, 82);
            this.toggleButtonMail.Name = "toggleButtonMail";
            this.toggleButtonMail.Properties.AutoHeight = false;
            this.toggleButtonMail.Properties.AutoWidth = true;
            this.toggleButtonMail.Properties.Caption = "Mail";
            this.toggleButtonMail.Size = new System.Drawing.Size(40, 19);
            this.toggleButtonMail.StyleController = this.layoutControl;
            this.toggleButtonMail.TabIndex = 3;
            this.toggleButtonMail.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIsMailChanging);
            // 
            // chEdEnabled
            // 
            this.chEdEnabled.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "Enabled", true));
            this.chEdEnabled.Location = new System.Drawing.Point(5, 34);
            this.chEdEnabled.Name = "chEdEnabled";
            this.chEdEnabled.Properties.AutoWidth = true;
            this.chEdEnabled.Properties.Caption = "Enabled";
            this.chEdEnabled.Size = new System.Drawing.Size(129, 19);
            this.chEdEnabled.StyleController = this.layoutControl;
            this.chEdEnabled.TabIndex = 1;
            // 
            // chEdPopup
            // 
            this.chEdPopup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IsPopup", true));
            this.chEdPopup.Location = new System.Drawing.Point(327, 34);
            this.chEdPopup.Name = "chEdPopup";
            this.chEdPopup.Properties.AutoWidth = true;
            this.chEdPopup.Properties.Caption = "Popup";
            this.chEdPopup.Size = new System.Drawing.Size(81, 19);
            this.chEdPopup.StyleController = this.layoutControl;
            this.chEdPopup.TabIndex = 2;
            this.chEdPopup.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnIsPopupChanging);
            // 
            // radioGroupOpenPopup
            // 
            this.radioGroupOpenPopup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.actionBindingSource, "IgnorePeriodType", true));
            this.radioGroupOpenPopup.Enabled = false;
            this.radioGroupOpenPopup.Location = new System.Drawing.Point(45, 5);
            this.radioGroupOpenPopup.Name = "radioGroupOpenPopup";
            this.radioGroupOpenPopup.Properties.Columns = 3;
            this.radioGroupOpenPopup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Неизменно"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Параметули"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Процентули")});
            this.radioGroupOpenPopup.Size = new System.Drawing.Size(400, 25);
            this.radioGroupOpenPopup.StyleController = this.layoutControl;
            this.radioGroupOpenPopup.TabIndex = 0;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "layoutControlGroup";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPopup,
            this.layoutControlItemOpenPopup,
            this.layoutControlItemEnabled,
            this.tabbedControlGroup1});
            this.layoutControlGroup.Name = "Root";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroup.Size = new System.Drawing.Size(450, 503);
            this.layoutControlGroup.TextVisible = false;
            // 
            // layoutControlItemPopup
            // 
            this.layoutControlItemPopup.Control = this.chEdPopup;
            this.layoutControlItemPopup.CustomizationFormText = "layoutControlItemPopup";
            this.layoutControlItemPopup.Location = new System.Drawing.Point(322, 29);
            this.layoutControlItemPopup.Name = "layoutControlItemPopup";
            this.layoutControlItemPopup.Size = new System.Drawing.Size(122, 23);
            this.layoutControlItemPopup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPopup.TextVisible = false;
            // 
            // layoutControlItemOpenPopup
            // 
            this.layoutControlItemOpenPopup.Control = this.radioGroupOpenPopup;
            this.layoutControlItemOpenPopup.CustomizationFormText = "OpenPopup";
            this.layoutControlItemOpenPopup.Enabled = false;
            this.layoutControlItemOpenPopup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemOpenPopup.MaxSize = new System.Drawing.Size(0, 29);
            this.layoutControlItemOpenPopup.MinSize = new System.Drawing.Size(94, 29);
            this.layoutControlItemOpenPopup.Name = "layoutControlItemOpenPopup";
            this.layoutControlItemOpenPopup.Size = new System.Drawing.Size(444, 29);
            this.layoutControlItemOpenPopup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemOpenPopup.Text = "Режим";
            this.layoutControlItemOpenPopup.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemOpenPopup.TextSize = new System.Drawing.Size(40, 13);
            this.layoutControlItemOpenPopup.TextToControlDistance = 0;
            // 
            // layoutControlItemEnabled
            // 
            this.layoutControlItemEnabled.Control = this.chEdEnabled;
            this.layoutControlItemEnabled.CustomizationFormText = "layoutControlItemEnabled";
            this.layoutControlItemEnabled.Location = new System.Drawing.Point(0, 29);
            this.layoutControlItemEnabled.Name = "layoutControlItemEnabled";
            this.layoutControlItemEnabled.Size = new System.Drawing.Size(322, 23);
            this.layoutControlItemEnabled.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemEnabled.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 52);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup2;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(444, 445);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroupMessage});
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemToggleJabber,
            this.layoutControlItemJabber,
            this.layoutControlItemToggleSMS,
            this.layoutControlItemSMS,
            this.layoutControlItemToggleSkype,
            this.layoutControlItemSkype,
            this.layoutControlItemToggleTelegram,
            this.layoutControlItemTelegram,
            this.layoutControlItemToggleMail,
            this.layoutControlItemMail,
            this.layoutControlItemToggleViber,
            this.layoutControlItemViber,
            this.layoutControlItemFile,
            this.layoutControlItemToggleFile,
            this.layoutControlItemTemplate,
            this.layoutControlGroupParameters,
            this.layoutControlItemViberBot,
            this.layoutControlItemToggleViberBot,
            this.layoutControlItemToggleTemplate});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.layoutControlGroup2.Size = new System.Drawing.Size(438, 417);
            this.layoutControlGroup2.Text = "Сообщение";
            // 
            // layoutControlItemToggleJabber
            // 
            this.layoutControlItemToggleJabber.Control = this.toggleButtonJabber;
            this.layoutControlItemToggleJabber.CustomizationFormText = "layoutControlItemToggleJabber";
            this.layoutControlItemToggleJabber.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemToggleJabber.MaxSize = new System.Drawing.Size(103, 0);
            this.layoutControlItemToggleJabber.MinSize = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleJabber.Name = "layoutControlItemToggleJabber";
            this.layoutControlItemToggleJabber.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
            this.layoutControlItemToggleJabber.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleJabber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemToggleJabber.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemToggleJabber.TextVisible = false;
            // 
            // layoutControlItemJabber
            // 
            this.layoutControlItemJabber.Control = this.memEdBoxJabber;
            this.layoutControlItemJabber.CustomizationFormText = "layoutControlItemJabber";
            this.layoutControlItemJabber.Enabled = false;
            this.layoutControlItemJabber.Location = new System.Drawing.Point(103, 24);
            this.layoutControlItemJabber.Name = "layoutControlItemJabber";
            this.layoutControlItemJabber.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemJabber.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemJabber.TextVisible = false;
            // 
            // layoutControlItemToggleSMS
            // 
            this.layoutControlItemToggleSMS.Control = this.toggleSMS;
            this.layoutControlItemToggleSMS.CustomizationFormText = "layoutControlItemToggleSMS";
            this.layoutControlItemToggleSMS.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemToggleSMS.MaxSize = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleSMS.MinSize = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleSMS.Name = "layoutControlItemToggleSMS";
            this.layoutControlItemToggleSMS.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
            this.layoutControlItemToggleSMS.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleSMS.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemToggleSMS.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemToggleSMS.TextVisible = false;
            // 
            // layoutControlItemSMS
            // 
            this.layoutControlItemSMS.Control = this.memEdBoxSMS;
            this.layoutControlItemSMS.CustomizationFormText = "layoutControlItemSMS";
            this.layoutControlItemSMS.Enabled = false;
            this.layoutControlItemSMS.Location = new System.Drawing.Point(103, 48);
            this.layoutControlItemSMS.Name = "layoutControlItemSMS";
            this.layoutControlItemSMS.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemSMS.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSMS.TextVisible = false;
            // 
            // layoutControlItemToggleSkype
            // 
            this.layoutControlItemToggleSkype.Control = this.toggleButtonSkype;
            this.layoutControlItemToggleSkype.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemToggleSkype.MaxSize = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleSkype.MinSize = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleSkype.Name = "layoutControlItemToggleSkype";
            this.layoutControlItemToggleSkype.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
            this.layoutControlItemToggleSkype.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleSkype.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemToggleSkype.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemToggleSkype.TextVisible = false;
            // 
            // layoutControlItemSkype
            // 
            this.layoutControlItemSkype.Control = this.memEdBoxSkype;
            this.layoutControlItemSkype.Enabled = false;
            this.layoutControlItemSkype.Location = new System.Drawing.Point(103, 72);
            this.layoutControlItemSkype.Name = "layoutControlItemSkype";
            this.layoutControlItemSkype.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemSkype.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSkype.TextVisible = false;
            // 
            // layoutControlItemToggleTelegram
            // 
            this.layoutControlItemToggleTelegram.Control = this.toggleButtonTelegram;
            this.layoutControlItemToggleTelegram.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemToggleTelegram.MaxSize = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleTelegram.MinSize = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleTelegram.Name = "layoutControlItemToggleTelegram";
            this.layoutControlItemToggleTelegram.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
            this.layoutControlItemToggleTelegram.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleTelegram.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemToggleTelegram.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemToggleTelegram.TextVisible = false;
            // 
            // layoutControlItemTelegram
            // 
            this.layoutControlItemTelegram.Control = this.memEdBoxTelegram;
            this.layoutControlItemTelegram.Enabled = false;
            this.layoutControlItemTelegram.Location = new System.Drawing.Point(103, 96);
            this.layoutControlItemTelegram.Name = "layoutControlItemTelegram";
            this.layoutControlItemTelegram.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemTelegram.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTelegram.TextVisible = false;
            // 
            // layoutControlItemToggleMail
            // 
            this.layoutControlItemToggleMail.Control = this.toggleButtonMail;
            this.layoutControlItemToggleMail.CustomizationFormText = "layoutControlItemToggleMail";
            this.layoutControlItemToggleMail.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemToggleMail.MaxSize = new System.Drawing.Size(103, 0);
            this.layoutControlItemToggleMail.MinSize = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleMail.Name = "layoutControlItemToggleMail";
            this.layoutControlItemToggleMail.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 3);
            this.layoutControlItemToggleMail.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleMail.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemToggleMail.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemToggleMail.TextVisible = false;
            // 
            // layoutControlItemMail
            // 
            this.layoutControlItemMail.Control = this.memEdBoxMail;
            this.layoutControlItemMail.CustomizationFormText = "layoutControlItemMail";
            this.layoutControlItemMail.Enabled = false;
            this.layoutControlItemMail.Location = new System.Drawing.Point(103, 0);
            this.layoutControlItemMail.Name = "layoutControlItemMail";
            this.layoutControlItemMail.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemMail.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMail.TextVisible = false;
            // 
            // layoutControlItemToggleViber
            // 
            this.layoutControlItemToggleViber.Control = this.toggleButtonViber;
            this.layoutControlItemToggleViber.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemToggleViber.MaxSize = new System.Drawing.Size(103, 23);
            this.layoutControlItemToggleViber.MinSize = new System.Drawing.Size(103, 23);
            this.layoutControlItemToggleViber.Name = "layoutControlItemToggleViber";
            this.layoutControlItemToggleViber.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleViber.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemToggleViber.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemToggleViber.TextVisible = false;
            // 
            // layoutControlItemViber
            // 
            this.layoutControlItemViber.Control = this.memEdBoxViber;
            this.layoutControlItemViber.Enabled = false;
            this.layoutControlItemViber.Location = new System.Drawing.Point(103, 120);
            this.layoutControlItemViber.Name = "layoutControlItemViber";
            this.layoutControlItemViber.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemViber.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemViber.TextVisible = false;
            // 
            // layoutControlItemFile
            // 
            this.layoutControlItemFile.Control = this.buttonEditPopupFilePath;
            this.layoutControlItemFile.Enabled = false;
            this.layoutControlItemFile.Location = new System.Drawing.Point(103, 192);
            this.layoutControlItemFile.Name = "layoutControlItemFile";
            this.layoutControlItemFile.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemFile.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFile.TextVisible = false;
            // 
            // layoutControlItemToggleFile
            // 
            this.layoutControlItemToggleFile.Control = this.toggleButtonFile;
            this.layoutControlItemToggleFile.Location = new System.Drawing.Point(0, 192);
            this.layoutControlItemToggleFile.MaxSize = new System.Drawing.Size(103, 23);
            this.layoutControlItemToggleFile.MinSize = new System.Drawing.Size(103, 23);
            this.layoutControlItemToggleFile.Name = "layoutControlItemToggleFile";
            this.layoutControlItemToggleFile.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleFile.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemToggleFile.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemToggleFile.TextVisible = false;
            // 
            // layoutControlItemTemplate
            // 
            this.layoutControlItemTemplate.Control = this.memEdBoxTemplate;
            this.layoutControlItemTemplate.Location = new System.Drawing.Point(103, 168);
            this.layoutControlItemTemplate.Name = "layoutControlItemTemplate";
            this.layoutControlItemTemplate.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemTemplate.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTemplate.TextVisible = false;
            // 
            // layoutControlGroupParameters
            // 
            this.layoutControlGroupParameters.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPopupDuration,
            this.layoutControlItemEnabledPopup,
            this.layoutControlItemOpenPopupPeriod,
            this.layoutControlItemLabel,
            this.layoutControlItemPeriod,
            this.emptySpaceItem3});
            this.layoutControlGroupParameters.Location = new System.Drawing.Point(0, 216);
            this.layoutControlGroupParameters.Name = "layoutControlGroupParameters";
            this.layoutControlGroupParameters.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupParameters.Size = new System.Drawing.Size(438, 201);
            this.layoutControlGroupParameters.Text = "Параметры";
            // 
            // layoutControlItemPopupDuration
            // 
            this.layoutControlItemPopupDuration.Control = this.lookUpEditorPopupDuration;
            this.layoutControlItemPopupDuration.Enabled = false;
            this.layoutControlItemPopupDuration.Location = new System.Drawing.Point(345, 23);
            this.layoutControlItemPopupDuration.MaxSize = new System.Drawing.Size(87, 24);
            this.layoutControlItemPopupDuration.MinSize = new System.Drawing.Size(87, 24);
            this.layoutControlItemPopupDuration.Name = "layoutControlItemPopupDuration";
            this.layoutControlItemPopupDuration.Size = new System.Drawing.Size(87, 24);
            this.layoutControlItemPopupDuration.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemPopupDuration.Text = "x";
            this.layoutControlItemPopupDuration.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemPopupDuration.TextSize = new System.Drawing.Size(10, 13);
            this.layoutControlItemPopupDuration.TextToControlDistance = 5;
            // 
            // layoutControlItemEnabledPopup
            // 
            this.layoutControlItemEnabledPopup.Control = this.chEdEnabledPopup;
            this.layoutControlItemEnabledPopup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemEnabledPopup.Name = "layoutControlItemEnabledPopup";
            this.layoutControlItemEnabledPopup.Size = new System.Drawing.Size(432, 23);
            this.layoutControlItemEnabledPopup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemEnabledPopup.TextVisible = false;
            // 
            // layoutControlItemOpenPopupPeriod
            // 
            this.layoutControlItemOpenPopupPeriod.Control = this.lookUpEditorOpenPopup;
            this.layoutControlItemOpenPopupPeriod.Enabled = false;
            this.layoutControlItemOpenPopupPeriod.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItemOpenPopupPeriod.Name = "layoutControlItemOpenPopupPeriod";
            this.layoutControlItemOpenPopupPeriod.Size = new System.Drawing.Size(345, 24);
            this.layoutControlItemOpenPopupPeriod.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOpenPopupPeriod.TextVisible = false;
            // 
            // layoutControlItemLabel
            // 
            this.layoutControlItemLabel.Control = this.labelConverOpenPopUpPeriod;
            this.layoutControlItemLabel.Enabled = false;
            this.layoutControlItemLabel.Location = new System.Drawing.Point(0, 71);
            this.layoutControlItemLabel.Name = "layoutControlItemLabel";
            this.layoutControlItemLabel.Size = new System.Drawing.Size(432, 106);
            this.layoutControlItemLabel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLabel.TextVisible = false;
            // 
            // layoutControlItemPeriod
            // 
            this.layoutControlItemPeriod.Control = this.spinEditOpenPopupPeriod;
            this.layoutControlItemPeriod.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemPeriod.MaxSize = new System.Drawing.Size(332, 24);
            this.layoutControlItemPeriod.MinSize = new System.Drawing.Size(332, 24);
            this.layoutControlItemPeriod.Name = "layoutControlItemPeriod";
            this.layoutControlItemPeriod.Size = new System.Drawing.Size(332, 24);
            this.layoutControlItemPeriod.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemPeriod.Text = "Период игнорирования";
            this.layoutControlItemPeriod.TextSize = new System.Drawing.Size(275, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(332, 47);
            this.emptySpaceItem3.MaxSize = new System.Drawing.Size(67, 0);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(67, 10);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(100, 24);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = "Параметули";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(275, 0);
            this.emptySpaceItem3.TextVisible = true;
            // 
            // layoutControlItemViberBot
            // 
            this.layoutControlItemViberBot.Control = this.memEdBoxViberBot;
            this.layoutControlItemViberBot.Location = new System.Drawing.Point(103, 144);
            this.layoutControlItemViberBot.Name = "layoutControlItemViberBot";
            this.layoutControlItemViberBot.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemViberBot.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemViberBot.TextVisible = false;
            // 
            // layoutControlItemToggleViberBot
            // 
            this.layoutControlItemToggleViberBot.Control = this.toggleButtonViberBot;
            this.layoutControlItemToggleViberBot.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItemToggleViberBot.MaxSize = new System.Drawing.Size(0, 23);
            this.layoutControlItemToggleViberBot.MinSize = new System.Drawing.Size(103, 23);
            this.layoutControlItemToggleViberBot.Name = "layoutControlItemToggleViberBot";
            this.layoutControlItemToggleViberBot.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleViberBot.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemToggleViberBot.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemToggleViberBot.TextVisible = false;
            // 
            // layoutControlItemToggleTemplate
            // 
            this.layoutControlItemToggleTemplate.Control = this.toggleButtonTemplate;
            this.layoutControlItemToggleTemplate.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItemToggleTemplate.MaxSize = new System.Drawing.Size(103, 23);
            this.layoutControlItemToggleTemplate.MinSize = new System.Drawing.Size(103, 23);
            this.layoutControlItemToggleTemplate.Name = "layoutControlItemToggleTemplate";
            this.layoutControlItemToggleTemplate.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItemToggleTemplate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemToggleTemplate.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemToggleTemplate.TextVisible = false;
            // 
            // layoutControlGroupMessage
            // 
            this.layoutControlGroupMessage.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSubject,
            this.layoutControlItemForMessageBox,
            this.layoutControlItemFields});
            this.layoutControlGroupMessage.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMessage.Name = "layoutControlGroupMessage";
            this.layoutControlGroupMessage.Size = new System.Drawing.Size(438, 417);
            this.layoutControlGroupMessage.Text = "Текст";
            // 
            // layoutControlItemSubject
            // 
            this.layoutControlItemSubject.Control = this.textEditSubject;
            this.layoutControlItemSubject.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSubject.Name = "layoutControlItemSubject";
            this.layoutControlItemSubject.Size = new System.Drawing.Size(438, 24);
            this.layoutControlItemSubject.Text = "Тема";
            this.layoutControlItemSubject.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemSubject.TextSize = new System.Drawing.Size(50, 20);
            this.layoutControlItemSubject.TextToControlDistance = 5;
            // 
            // layoutControlItemForMessageBox
            // 
            this.layoutControlItemForMessageBox.Control = this.memEdBoxMessage;
            this.layoutControlItemForMessageBox.CustomizationFormText = "layoutControlItemForMessageBox";
            this.layoutControlItemForMessageBox.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemForMessageBox.Name = "layoutControlItemForMessageBox";
            this.layoutControlItemForMessageBox.Size = new System.Drawing.Size(438, 156);
            this.layoutControlItemForMessageBox.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemForMessageBox.TextVisible = false;
            // 
            // layoutControlItemFields
            // 
            this.layoutControlItemFields.Control = this.lstVAttacheFields;
            this.layoutControlItemFields.Location = new System.Drawing.Point(0, 180);
            this.layoutControlItemFields.Name = "layoutControlItemFields";
            this.layoutControlItemFields.Size = new System.Drawing.Size(438, 237);
            this.layoutControlItemFields.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFields.TextVisible = false;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // dXValidationProvider1
            // 
            this.dXValidationProvider1.ValidateHiddenControls = false;
            this.dXValidationProvider1.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = ".exe";
            this.openFileDialog.Filter = "Исполняемые файлы  (*.exe)|*.exe|Команды  (*.cmd)|*.cmd|Все файлы  (*.*)|*.*";
            // 
            // ActionEditorControl
            // 
            this.Controls.Add(this.layoutControl);
            this.Name = "ActionEditorControl";
            this.Size = new System.Drawing.Size(450, 503);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonViberBot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxViberBot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditorPopupDuration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdEnabledPopup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditorOpenPopup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPopupFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxViber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonViber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxTelegram.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonTelegram.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxSkype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonSkype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditOpenPopupPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxSMS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSMS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxJabber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonJabber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEdBoxMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toggleButtonMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEdPopup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupOpenPopup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpenPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleJabber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemJabber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleSMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleSkype)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSkype)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleTelegram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTelegram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleViber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemViber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPopupDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnabledPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOpenPopupPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemViberBot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleViberBot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemToggleTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemForMessageBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dXValidationProvider1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Holds the components built with this container, and Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        /// <summary>
        /// Bound to MessageTemplate and hidden in the designer. It receives the field insertions
        /// from the list and the tooltip from SetMessageTooltip.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memEdBoxMessage;
        private DevExpress.XtraEditors.CheckEdit toggleSMS;
        private DevExpress.XtraEditors.TextEdit memEdBoxJabber;
        private DevExpress.XtraEditors.CheckEdit toggleButtonJabber;
        private DevExpress.XtraEditors.TextEdit memEdBoxMail;
        private DevExpress.XtraEditors.CheckEdit toggleButtonMail;
        private DevExpress.XtraEditors.CheckEdit chEdEnabled;
        private DevExpress.XtraEditors.CheckEdit chEdPopup;
        /// <summary>
        /// Bound to IgnorePeriodType through its items valued 0, 1 and 2. Only OnIsPopupChanging
        /// enables it.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupOpenPopup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEnabled;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPopup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOpenPopup;
        /// <summary>
        /// This field is internal so the owner can assign the RuleAction as DataSource. That
        /// assignment drives every binding and the spin refresh above.
        /// </summary>
        internal System.Windows.Forms.BindingSource actionBindingSource;
        private DevExpress.XtraEditors.TextEdit memEdBoxSMS;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dXValidationProvider1;
        private DevExpress.XtraEditors.LabelControl labelConverOpenPopUpPeriod;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.TextEdit textEditSubject;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemForMessageBox;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSubject;
        /// <summary>
        /// Has no data binding. It holds whole seconds from 0 to 3600, which the two period
        /// handlers convert to and from IgnorePeriod.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinEditOpenPopupPeriod;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPeriod;
        private DevExpress.XtraEditors.TextEdit memEdBoxTelegram;
        private DevExpress.XtraEditors.CheckEdit toggleButtonTelegram;
        private DevExpress.XtraEditors.TextEdit memEdBoxSkype;
        private DevExpress.XtraEditors.CheckEdit toggleButtonSkype;
        private DevExpress.XtraEditors.TextEdit memEdBoxViber;
        private DevExpress.XtraEditors.CheckEdit toggleButtonViber;
        private DevExpress.XtraEditors.CheckEdit toggleButtonFile;
        /// <summary>
        /// A combo box despite its name. It is bound to FileName and holds a path relative to the
        /// shell folder, and its button opens the file dialog.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit buttonEditPopupFilePath;
        /// <summary>
        /// Offers .exe, .cmd and all files, with .exe as the default extension. Its starting folder
        /// carries over between uses when the path box is empty.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraEditors.CheckEdit toggleButtonTemplate;
        private DevExpress.XtraEditors.TextEdit memEdBoxTemplate;
        /// <summary>
        /// Bound to IgnoreForPeriod. Its changing handler turns the two look-ups on or off.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chEdEnabledPopup;
        /// <summary>
        /// Bound to IgnoreMode. It shows the Text member of its items and stores their Value.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEditorOpenPopup;
        /// <summary>
        /// Bound to EnableTimeout. It shows each item's Description and stores its Value.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEditorPopupDuration;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemToggleJabber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemJabber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemToggleSMS;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSMS;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemToggleSkype;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSkype;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemToggleTelegram;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTelegram;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemToggleMail;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMail;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemToggleViber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemViber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemToggleFile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemToggleTemplate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTemplate;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupParameters;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPopupDuration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEnabledPopup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOpenPopupPeriod;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMessage;
        /// <summary>
        /// A details view with a description column and a tag column. Initialize fills it, and a
        /// double-click inserts the focused item's text into the message.
        /// </summary>
        private System.Windows.Forms.ListView lstVAttacheFields;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFields;
        /// <summary>
        /// Keeps its designer width of 180. Only the tag column is resized to follow the list.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnDescription;
        private System.Windows.Forms.ColumnHeader columnTag;
        private DevExpress.XtraEditors.CheckEdit toggleButtonViberBot;
        private DevExpress.XtraEditors.TextEdit memEdBoxViberBot;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemViberBot;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemToggleViberBot;
    }
}
