/*
 * A settings sheet that lets the user choose the photo folder for the device database module. When
 * GetControlSettings is raised, it stores the shell and its user data folder and shows the saved
 * folder as an absolute path. SetControlSettings writes the edited path back, made relative to
 * that same folder. A browse button opens a folder dialog, and each text change re-checks whether
 * the status label should show. The shell and AppData are set only in GetControlSettings, so that
 * handler has to run before the text is edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using AGInterfaces;
using AGInterfaces.UI;

using AutoGRAPHShell.Modules.DeviceDataBase;

namespace AutoGRAPHShell.UI.Modules.DeviceDataBase
{
    public class DeviceDataBaseModIndOptPhotoSheet : ModuleControl
    {
        // Private Declarations
        IAutoGRAPHShell shell;
        /// <summary>
        /// The user data folder taken from the shell; it is the base path for converting
        /// photoFolder between its relative and absolute forms.
        /// </summary>
        string AppData;

        private System.ComponentModel.IContainer components;
        private LabelControl lblTitle;
        private ButtonEdit folderBrowser;
        private FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl;
        private LabelControl lblStatus;

        #region Properties

        // Public Declarations
        [Translatable]
        public string str_RelativeTo = "Relative to: ";

        #endregion Properties

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceDataBaseModIndOptPhotoSheet()
        {
            InitializeComponent();
        }

        // Events

        #region Save and Load settings from and to Settings Object

        private void DeviceDataBaseModIndOptPhotoSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored and left unchanged.
            if (!(e.SettingsObject is ModIndSettings settings)) return;

            settings.photoFolder = e.ShellProvider.GetRelativeFileName(AppData, folderBrowser.Text, true);
        }

        private void DeviceDataBaseModIndOptPhotoSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ModIndSettings settings)) return;

            // These are assigned before the text is set below, because setting the text raises
            // EditValueChanged, and that handler reads both fields.
            shell = e.ShellProvider;
            AppData = shell.UserDataFolder;

            folderBrowser.Text = e.ShellProvider.GetAbsoluteFileName(AppData, settings.photoFolder, false);
            lblStatus.Text = str_RelativeTo + " " + AppData;

            ShowHideRelativeWarning();
        }

        #endregion Save and Load settings from and to Settings Object

        // Methods
        private void folderBrowser_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            ButtonEdit edit = (ButtonEdit)sender;

            // Expand environment variables, since SelectedPath property does not support this.
            string previous = System.Environment.ExpandEnvironmentVariables(edit.Text);
            folderBrowserDialog.SelectedPath = previous;

            // If the expanded text is empty or whitespace, the dialog starts in the user data
            // folder instead.
            if (String.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
            {
                folderBrowserDialog.SelectedPath = AppData;
            }

            // Any exception from the dialog is caught, and the text is left as it was.
            try
            {
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The comparison ignores case, and the text is replaced only when the chosen
                    // folder differs from the expanded previous path. Picking the same folder
                    // therefore keeps any environment variables in the text.
                    if (String.Compare(previous, folderBrowserDialog.SelectedPath, true) != 0)
                        edit.Text = folderBrowserDialog.SelectedPath;
                }
            }
            catch
            {
            }
        }

        private void folderBrowser_EditValueChanged(object sender, EventArgs e)
        {
            ShowHideRelativeWarning();
        }

        private void ShowHideRelativeWarning()
        {
            string folder = shell.GetRelativeFileName(AppData, folderBrowser.Text, true);
            // The label is shown only when the relative form is non-null and begins with a
            // backslash.
            lblStatus.Visible = folder != null && folder.StartsWith("\\");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This wires the settings events and the editor's button-click and value-change events to
        /// the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.folderBrowser = new ButtonEdit();
            this.lblTitle = new LabelControl();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.lblStatus = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderBrowser.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // folderBrowser
            // 
            this.folderBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.folderBrowser.Location = new Point(0, 24);
            this.folderBrowser.Margin = new Padding(0, 4, 0, 0);
            this.folderBrowser.Name = StringResolver.Decode("", 59950);
            this.folderBrowser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.folderBrowser.Size = new Size(476, 20);
            this.folderBrowser.TabIndex = 1;
            this.folderBrowser.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.folderBrowser_ButtonClick);
            this.folderBrowser.EditValueChanged += new EventHandler(this.folderBrowser_EditValueChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Margin = new Padding(0);
            this.lblTitle.Name = StringResolver.Decode("", 57908);
            this.lblTitle.Size = new Size(476, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = StringResolver.Decode("", 58034);
            // 
            // alertControl
            // 
            this.alertControl.AutoHeight = true;
            this.alertControl.ShowPinButton = false;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblStatus.Appearance.Font = new Font(StringResolver.Decode("", 60295), 7f);
            this.lblStatus.Appearance.Image = AutoGRAPHShell.UI.Properties.Resources.wng;
            this.lblStatus.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblStatus.Appearance.Options.UseFont = true;
            this.lblStatus.Appearance.Options.UseImage = true;
            this.lblStatus.Appearance.Options.UseImageAlign = true;
            this.lblStatus.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lblStatus.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.lblStatus.Location = new Point(0, 48);
            this.lblStatus.Margin = new Padding(0, 4, 0, 0);
            this.lblStatus.Name = StringResolver.Decode("", 58950);
            this.lblStatus.Size = new Size(476, 20);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.ToolTip = StringResolver.Decode("", 59306);
            // 
            // DeviceDataBaseModIndOptPhotoSheet
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.folderBrowser);
            this.Controls.Add(this.lblTitle);
            this.Name = StringResolver.Decode("", 58566);
            this.SettingsGroupIndex = 1;
            this.Size = new Size(476, 100);
            this.Text = StringResolver.Decode("", 58275);
            this.SetControlSettings += new ControlSettingsEventHandler(this.DeviceDataBaseModIndOptPhotoSheet_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.DeviceDataBaseModIndOptPhotoSheet_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderBrowser.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
