using System;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.SyncServer
{
    /// <summary>
    /// Sends the current scheme to the web synchronization server (Api/SchemaUploadMultipart) through
    /// SchemaUploader: the user gives the server's address, port, login and password.
    /// </summary>
    public class UploadSchemaToWebForm : XtraForm
    {
        [Translatable]
        public string str_Title = "Отправка схемы на веб-сервер";
        [Translatable]
        public string str_Host = "Сервер";
        [Translatable]
        public string str_Port = "Порт";
        [Translatable]
        public string str_Login = "Логин";
        [Translatable]
        public string str_Password = "Пароль";
        [Translatable]
        public string str_Upload = "Отправить";
        [Translatable]
        public string str_Cancel = "Отмена";
        [Translatable]
        public string str_Uploading = "Отправка схемы";
        [Translatable]
        public string str_UploadingCompleted = "Схема отправлена";
        [Translatable]
        public string str_UploadingInfo = "Схема отправлена пользователю {0}: {1}";
        [Translatable]
        public string str_SendingError = "Ошибка отправки схемы: ";
        [Translatable]
        public string str_NoScheme = "Нет открытой схемы";

        private const int DefaultWebPort = 80;

        private readonly TextEdit hostEdit = new TextEdit();
        private readonly SpinEdit portSpin = new SpinEdit();
        private readonly TextEdit loginEdit = new TextEdit();
        private readonly TextEdit passwordEdit = new TextEdit();
        private readonly SimpleButton uploadButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();

        public UploadSchemaToWebForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 170);
            Text = str_Title;

            AddRow(str_Host, hostEdit, 12);
            AddRow(str_Port, portSpin, 40);
            AddRow(str_Login, loginEdit, 68);
            AddRow(str_Password, passwordEdit, 96);
            portSpin.Properties.MinValue = 1;
            portSpin.Properties.MaxValue = 65535;
            portSpin.Value = DefaultWebPort;
            passwordEdit.Properties.UseSystemPasswordChar = true;

            uploadButton.Text = str_Upload;
            uploadButton.SetBounds(132, 132, 84, 24);
            uploadButton.Click += OnUploadClick;
            cancelButton.Text = str_Cancel;
            cancelButton.SetBounds(224, 132, 84, 24);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(uploadButton);
            Controls.Add(cancelButton);
            AcceptButton = uploadButton;
            CancelButton = cancelButton;

            var host = HostSetting.CreateDefault();
            hostEdit.Text = host.Host;
            loginEdit.Text = host.Login;
            passwordEdit.Text = host.Password;
            ResumeLayout(false);
        }

        private void AddRow(string caption, Control editor, int top)
        {
            var label = new LabelControl { Text = caption };
            label.SetBounds(12, top + 3, 90, 20);
            editor.SetBounds(108, top, 200, 20);
            Controls.Add(label);
            Controls.Add(editor);
        }

        private void OnUploadClick(object sender, EventArgs e)
        {
            if (AppState.AppSettings?.CurrentScheme == null)
            {
                XtraMessageBox.Show(str_NoScheme, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var uploader = new SchemaUploader(hostEdit.Text, (int)portSpin.Value, loginEdit.Text, passwordEdit.Text)
            {
                DatabaseName = str_Uploading,
                OutputPath = str_UploadingCompleted,
                ErrorMessage = str_UploadingInfo,
                StatusMessage = str_SendingError
            };
            try
            {
                uploader.Upload(new[] { loginEdit.Text }, AppState.CaptureDesktopStore(), CancellationToken.None);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
