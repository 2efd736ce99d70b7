/*
 * Edits outgoing mail settings in a dialog. A checkbox enables or disables two groups: one holds
 * the SMTP server, connection type and port, the other the sender address and password. The caller
 * passes the current values to the six-argument constructor, shows the form, then reads formOk and
 * the properties back. Each property maps straight onto one editor, so the values live only in the
 * controls. The connection type waits in cType until Load fills the combo, which then takes it as
 * its index.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
namespace LorneDor.UI
{
    public class MailSettingsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays false unless OK is clicked, since the cancel button or the close box leave it
        /// unset. Callers check it after the dialog closes to decide whether to take the
        /// properties.
        /// </summary>
        public bool formOk;
        /// <summary>
        /// Stays 0, the regular entry, when the parameterless constructor is used.
        /// </summary>
        private readonly int cType;
        private System.ComponentModel.IContainer components;
        private GroupControl groupControl1;
        private LabelControl labelControl1;
        private TextEdit textEdit1;
        private LabelControl labelControl2;
        private TextEdit textEdit4;
        private GroupControl groupControl2;
        private ComboBoxEdit comboBoxEdit1;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private TextEdit textEdit3;
        private LabelControl labelControl5;
        private TextEdit textEdit2;
        private CheckEdit checkEdit1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButtonOk;
        public bool MailOwnSettings
        {
            get => checkEdit1.Checked;
            set
            {
                checkEdit1.Checked = value;
                // CheckedChanged is raised only when the value actually changes, so the handler is
                // called directly. This syncs the groups' Enabled state even when value equals the
                // current one, such as false on a new form.
                checkEdit1_CheckedChanged(null, null);
            }
        }
        public string SMTPServer
        {
            get => textEdit2.Text;
            set => textEdit2.Text = value;
        }
        public int ConnectionType
        {
            // Index 0 is the regular entry and 1 is SSL, in the order Load adds them. -1 means
            // nothing is selected.
            get => comboBoxEdit1.SelectedIndex;
            set => comboBoxEdit1.SelectedIndex = value;
        }
        public int MailPort
        {
            // An empty or non-numeric port field reads as 25; a number is used as is, so "587"
            // gives 587.
            get => string.IsNullOrEmpty(textEdit3.Text) ? 25 : 
                int.TryParse(textEdit3.Text, out var port) ? port : 25;
            set => textEdit3.Text = value.ToString();
        }
        public string MailAddress
        {
            get => textEdit4.Text;
            set => textEdit4.Text = value;
        }
        public string MailPassword
        {
            get => textEdit1.Text;
            set => textEdit1.Text = value;
        }

        [Translatable]
        public string str_Regular = "Обычное";
        [Translatable]
        public string str_SSL = "SSL";

        public MailSettingsForm()
        {
            InitializeComponent();
        }

        public MailSettingsForm(bool mailOwnSettings, string smtpServer, 
            int connectionType, int mailPort, string mailAddress, 
            string mailPassword) : this()
        {
            MailOwnSettings = mailOwnSettings;
            SMTPServer = smtpServer;
            // The combo has no items yet, so setting its index here would not hold. The value
            // waits in cType until Load applies it.
            cType = connectionType;
            MailPort = mailPort;
            MailAddress = mailAddress;
            MailPassword = mailPassword;
        }

        private void MailSettingsForm_Load(object sender, EventArgs e)
        {
            comboBoxEdit1.Properties.Items.Clear();
            comboBoxEdit1.Properties.Items.Add(str_Regular);
            comboBoxEdit1.Properties.Items.Add(str_SSL);
            ConnectionType = cType;
        }
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            groupControl2.Enabled = groupControl1.Enabled = checkEdit1.Checked;
        }
        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            formOk = true;
            Close();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            groupControl1 = new GroupControl();
            labelControl1 = new LabelControl();
            textEdit1 = new TextEdit();
            labelControl2 = new LabelControl();
            textEdit4 = new TextEdit();
            groupControl2 = new GroupControl();
            comboBoxEdit1 = new ComboBoxEdit();
            labelControl3 = new LabelControl();
            labelControl4 = new LabelControl();
            textEdit3 = new TextEdit();
            labelControl5 = new LabelControl();
            textEdit2 = new TextEdit();
            checkEdit1 = new CheckEdit();
            simpleButton2 = new SimpleButton();
            simpleButtonOk = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEdit4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEdit3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEdit2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).BeginInit();
            SuspendLayout();
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Controls.Add(textEdit1);
            groupControl1.Controls.Add(labelControl2);
            groupControl1.Controls.Add(textEdit4);
            groupControl1.Location = new System.Drawing.Point(12, 129);
            groupControl1.Name = global::ResourceStringTable.GetString(29361);
            groupControl1.Size = new System.Drawing.Size(450, 86);
            groupControl1.TabIndex = 18;
            groupControl1.Text = global::ResourceStringTable.GetString(29347);
            labelControl1.Location = new System.Drawing.Point(10, 59);
            labelControl1.Name = global::ResourceStringTable.GetString(29396);
            labelControl1.Size = new System.Drawing.Size(50, 13);
            labelControl1.TabIndex = 12;
            labelControl1.Text = global::ResourceStringTable.GetString(29153);
            textEdit1.Location = new System.Drawing.Point(121, 56);
            textEdit1.Name = global::ResourceStringTable.GetString(29215);
            textEdit1.Properties.PasswordChar = '*';
            textEdit1.Size = new System.Drawing.Size(277, 20);
            textEdit1.TabIndex = 11;
            labelControl2.Location = new System.Drawing.Point(10, 29);
            labelControl2.Name = global::ResourceStringTable.GetString(29261);
            labelControl2.Size = new System.Drawing.Size(32, 13);
            labelControl2.TabIndex = 10;
            labelControl2.Text = global::ResourceStringTable.GetString(29199);
            textEdit4.Location = new System.Drawing.Point(121, 26);
            textEdit4.Name = global::ResourceStringTable.GetString(29191);
            textEdit4.Size = new System.Drawing.Size(277, 20);
            textEdit4.TabIndex = 9;
            groupControl2.Controls.Add(comboBoxEdit1);
            groupControl2.Controls.Add(labelControl3);
            groupControl2.Controls.Add(labelControl4);
            groupControl2.Controls.Add(textEdit3);
            groupControl2.Controls.Add(labelControl5);
            groupControl2.Controls.Add(textEdit2);
            groupControl2.Location = new System.Drawing.Point(12, 41);
            groupControl2.Name = global::ResourceStringTable.GetString(29294);
            groupControl2.Size = new System.Drawing.Size(450, 82);
            groupControl2.TabIndex = 17;
            groupControl2.Text = global::ResourceStringTable.GetString(29336);
            comboBoxEdit1.EditValue = "";
            comboBoxEdit1.Location = new System.Drawing.Point(121, 54);
            comboBoxEdit1.Name = global::ResourceStringTable.GetString(29315);
            comboBoxEdit1.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            comboBoxEdit1.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboBoxEdit1.Size = new System.Drawing.Size(142, 20);
            comboBoxEdit1.TabIndex = 15;
            labelControl3.Location = new System.Drawing.Point(10, 57);
            labelControl3.Name = global::ResourceStringTable.GetString(29073);
            labelControl3.Size = new System.Drawing.Size(83, 13);
            labelControl3.TabIndex = 14;
            labelControl3.Text = global::ResourceStringTable.GetString(29058);
            labelControl4.Location = new System.Drawing.Point(296, 57);
            labelControl4.Name = global::ResourceStringTable.GetString(29105);
            labelControl4.Size = new System.Drawing.Size(24, 13);
            labelControl4.TabIndex = 12;
            labelControl4.Text = global::ResourceStringTable.GetString(29274);
            textEdit3.Location = new System.Drawing.Point(331, 54);
            textEdit3.Name = global::ResourceStringTable.GetString(29276);
            textEdit3.Properties.EditFormat.FormatString = global::ResourceStringTable.GetString(29256);
            textEdit3.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            textEdit3.Size = new System.Drawing.Size(67, 20);
            textEdit3.TabIndex = 11;
            labelControl5.Location = new System.Drawing.Point(10, 29);
            labelControl5.Name = global::ResourceStringTable.GetString(29168);
            labelControl5.Size = new System.Drawing.Size(65, 13);
            labelControl5.TabIndex = 10;
            labelControl5.Text = global::ResourceStringTable.GetString(29131);
            textEdit2.Location = new System.Drawing.Point(121, 26);
            textEdit2.Name = global::ResourceStringTable.GetString(29126);
            textEdit2.Size = new System.Drawing.Size(277, 20);
            textEdit2.TabIndex = 9;
            checkEdit1.Location = new System.Drawing.Point(10, 12);
            checkEdit1.Name = global::ResourceStringTable.GetString(29381);
            checkEdit1.Properties.Caption = global::ResourceStringTable.GetString(29430);
            checkEdit1.Size = new System.Drawing.Size(466, 19);
            checkEdit1.TabIndex = 19;
            checkEdit1.CheckedChanged += new EventHandler(checkEdit1_CheckedChanged);
            simpleButton2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButton2.Location = new System.Drawing.Point(370, 224);
            simpleButton2.Name = global::ResourceStringTable.GetString(29092);
            simpleButton2.Size = new System.Drawing.Size(90, 23);
            simpleButton2.TabIndex = 21;
            simpleButton2.Text = global::ResourceStringTable.GetString(29138);
            simpleButton2.Click += new EventHandler(simpleButton2_Click);
            simpleButtonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonOk.Location = new System.Drawing.Point(274, 224);
            simpleButtonOk.Name = global::ResourceStringTable.GetString(29090);
            simpleButtonOk.Size = new System.Drawing.Size(90, 23);
            simpleButtonOk.TabIndex = 20;
            simpleButtonOk.Text = global::ResourceStringTable.GetString(29232);
            simpleButtonOk.Click += new EventHandler(simpleButtonOk_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(471, 257);
            Controls.Add(simpleButton2);
            Controls.Add(simpleButtonOk);
            Controls.Add(checkEdit1);
            Controls.Add(groupControl1);
            Controls.Add(groupControl2);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = global::ResourceStringTable.GetString(29227);
            StartPosition = FormStartPosition.CenterParent;
            Text = global::ResourceStringTable.GetString(29310);
            Load += new EventHandler(MailSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEdit4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
            groupControl2.ResumeLayout(false);
            groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEdit3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEdit2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEdit1.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
