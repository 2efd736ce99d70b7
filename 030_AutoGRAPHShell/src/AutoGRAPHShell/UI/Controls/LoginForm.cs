/*
 * A login dialog shows the server taken from a RecentConnectionInfo, takes a user name and
 * password or Windows authentication, and can test the credentials in the background before the
 * dialog is accepted. The constructor fills the editors from the connection info and the list of
 * known users. Editor change events call UpdateButtonsAvailable, which enables the connect and OK
 * buttons only while IsValid holds. BtnConnect_Click swaps the input group for a progress panel
 * and runs the data loader's Authorization on a worker task, racing it against tokenSource, which
 * a click on the panel sets to stop waiting. Results return through SetError, ShowProgress and
 * HideProgress, each of which re-runs itself on the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using AutoGRAPHShell.Classes;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.Controls
{
	public partial class LoginForm : LoginFormBase
	{
		/// <summary>
		/// Regular-expression masks for the user name. With Windows authentication allowed, the
		/// format gives "([\w.-]+\\)?[\w.@-]+", so an optional prefix ending in a backslash may
		/// come before the account name.
		/// </summary>
		const String AccountMask = @"[\w.@-]+";
		const String DomainMask = @"[\w.-]+\\";
		const String WinAuthMaskFormat = "({0})?{1}";

		readonly RecentConnectionInfo connInfo;
		readonly Func<RecentConnectionInfo, IDataLoader> getDataLoader;
		/// <summary>
		/// Pairs of user name and password. Item1 fills the drop-down, and Item2 is copied into the
		/// password editor when that name is picked.
		/// </summary>
		readonly IList<Tuple<String, String>> availableUsers;

		/// <summary>
		/// A new check starts only when no check has run yet or this task has status
		/// RanToCompletion.
		/// </summary>
		Task loginTask;
		Boolean authenticationError, winAuth;
		Control parentControl;

		public Boolean AllowWinAuth
		{
			get { return winAuth; }
			// Turning authentication off also unchecks the box, and through win_CheckedChanged
			// that re-enables the credential editors.
			set { winAuth = value; userNameEdit.Properties.Mask.EditMask = (winAuth ? String.Format(WinAuthMaskFormat, DomainMask, AccountMask) : AccountMask); winCheckEdit.Enabled = winAuth; if (!winAuth) winCheckEdit.Checked = false; }
		}

		protected Control ParentControl
		{
			get { return parentControl; }
			set { parentControl = value; }
		}

		[Translatable]
		public String str_InvalidConnection = "Указанный сервер недоступен, проверьте правильность параметров подключения или обратитесь к системному администратору";
		[Translatable]
		public String str_InvalidCredentials = "Неверные учетные данные, проверьте правильность имени пользователя и пароля";
		[Translatable]
		public String str_CorrectCredentials = "Соединение установлено";
		[Translatable]
		public String str_CheckingCredentials = "Проверка, пожалуйста, подождите...";
		/// <summary>
		/// Serves as a cancel signal. CancelProgress and the end of every check set it, and
		/// BtnConnect_Click resets it before each new check.
		/// </summary>
		readonly ManualResetEventSlim tokenSource = new ManualResetEventSlim();

		[Obsolete("Для переводов", true)]
		public LoginForm()
		{
			InitializeForm();
		}

		/// <summary>
		/// When authError is true, LoginForm_Load shows the invalid-credentials message as soon as
		/// the form opens.
		/// </summary>
		public LoginForm(RecentConnectionInfo connectionInfo, Func<RecentConnectionInfo, IDataLoader> getDataLoader, IList<Tuple<String, String>> availableUsers, Boolean authError = false)
		{
			InitializeForm();

			connInfo = connectionInfo;
			this.getDataLoader = getDataLoader;
			this.availableUsers = availableUsers;
			authenticationError = authError;

			if (availableUsers != null)
				userNameEdit.Properties.Items.AddRange(availableUsers.Select(_ => _.Item1).ToArray());

			UpdateConnection(connInfo);
			UpdateCredentials(connectionInfo);
		}

		void InitializeForm()
		{
			InitializeComponent();

			passwordTextEdit.EditValueChanged += BaseEdit_TextChanged;
			passwordTextEdit.Validating += BaseEdit_IsEmpty_Validating;
			userNameEdit.EditValueChanged += BaseEdit_TextChanged;
			userNameEdit.Validating += BaseEdit_IsEmpty_Validating;
			userNameEdit.KeyDown += TextEdit_DisableMask_KeyDown;
			errorsTextEdit.BackColor = errorsTextEdit.Parent.BackColor;
			errorsTextEdit.Text = String.Empty;
			passwordTextEdit.KeyDown += PasswordTextEdit_KeyDown;
			AllowWinAuth = true;
		}

		void UpdateConnection(RecentConnectionInfo connInfo)
		{
			// For example, host "srv" with port 2225 gives "srv:2225", while a port of 0 or less
			// shows only the host.
			hostTextEdit.Text = connInfo.Host + (connInfo.Port > 0 ? ":" + connInfo.Port : String.Empty);
		}

		void UpdateCredentials(RecentConnectionInfo connInfo)
		{
			// If Windows authentication was stored, the login and password are left as they are
			// and only the check box is set, which disables those editors.
			if (!connInfo.WinAuth)
			{
				userNameEdit.Text = connInfo.Login;
				passwordTextEdit.Text = connInfo.Password ?? String.Empty;
				rememberPasswordCheckEdit.Checked = !String.IsNullOrEmpty(connInfo.Password);
			}
			else
				winCheckEdit.Checked = true;
		}

		protected override Boolean IsValid()
		{
			// While the credentials group is disabled, the form is invalid whatever the base
			// checks say.
			return secondaryConnectionInfoGroup.Enabled && base.IsValid();
		}

		protected override void LoadErrors(ReplacingItemError error)
		{
		}

		protected override void ClearManualErrors()
		{
			errorsTextEdit.Text = String.Empty;
			DxErrorProvider.ClearErrors();
		}

		protected override void UpdateButtonsAvailable()
		{
			btnLoginSkip.Enabled = okButton.Enabled = IsValid();
		}

		void CancelProgress()
		{
			tokenSource.Set();
		}

		void SetError(String errorMessage, ErrorType errorType)
		{
			// The login worker task calls this, so off the UI thread it invokes itself there. A
			// blank message clears the text, which hides the error row through
			// LayoutControlItem_TextChanged, and sets no provider error.
			if (InvokeRequired)
				Invoke(new Action(() => SetError(errorMessage, errorType)));
			else
			{
				errorsTextEdit.Text = errorMessage;

				if (!String.IsNullOrWhiteSpace(errorMessage))
					DxErrorProvider.SetError(errorsTextEdit, errorMessage, errorType);
			}
		}

		void ShowProgress()
		{
			if (InvokeRequired)
				Invoke(new Action(ShowProgress));
			else
			{
				mainGroup.Visibility = LayoutVisibility.Never;
				progressLayoutControlItem.Visibility = LayoutVisibility.Always;
			}
		}

		void HideProgress()
		{
			if (InvokeRequired)
				Invoke(new Action(HideProgress));
			else
			{
				mainGroup.Visibility = LayoutVisibility.Always;
				progressLayoutControlItem.Visibility = LayoutVisibility.Never;
			}
		}

		public RecentConnectionInfo GetConnectionInfo()
		{
			// Host, Port and IsWeb come from the original connection info, since the host editor
			// is read-only. Only the credentials come from the editors.
			if (!IsValid())
				return null;

			return new RecentConnectionInfo
			{
				Created = DateTime.Now,
				Host = connInfo.Host,
				Port = connInfo.Port,
				IsWeb = connInfo.IsWeb,
				Login = userNameEdit.Text,
				Password = passwordTextEdit.Text,
				WinAuth = winCheckEdit.Checked
			};
		}

		public Boolean GetRememberPassword()
		{
			return rememberPasswordCheckEdit.Checked;
		}

		void LoginForm_Load(Object sender, EventArgs e)
		{
			progressPanel.Caption = str_CheckingCredentials;

			LoadErrors(Error);
			UpdateButtonsAvailable();

			if (authenticationError)
				SetError(str_InvalidCredentials, ErrorType.Critical);
			Error = ReplacingItemError.Success;

			// Centres the form over the parent. For example, a parent of 800x600 and a form of
			// 309x269 give the offset (400-154, 300-134) = (246, 166), which is then converted to
			// screen coordinates.
			if (ParentControl != null)
				Location = ParentControl.PointToScreen(new Point(ParentControl.Size.Width / 2 - Size.Width / 2, ParentControl.Size.Height / 2 - Size.Height / 2));
		}

		void LoginForm_Shown(Object sender, EventArgs e)
		{
			if (winCheckEdit.Checked)
				winCheckEdit.Focus();
			else
			{
				String login = (String)userNameEdit.EditValue, password = (String)passwordTextEdit.EditValue;

				// Focus goes to the user name when it is blank or a password is already filled in.
				// Only a known name with an empty password sends focus to the password box.
				if (String.IsNullOrWhiteSpace(login) || !String.IsNullOrEmpty(password))
					userNameEdit.Focus();
				else
					passwordTextEdit.Focus();
			}
		}

		void LayoutControlItem_TextChanged(Object sender, EventArgs e)
		{
			Control control = sender as Control;
			Control editor = control;

			if (editor == null)
				return;
			
			LayoutControlItem item = dataSourceParamsControl.GetItemByControl(editor);

			if (item == null)
				return;

			// The row hides whenever its control's text is blank, so the error line takes up room
			// only while it holds a message.
			item.Visibility = String.IsNullOrWhiteSpace(editor.Text) ? LayoutVisibility.Never : LayoutVisibility.Always;
		}

		private void UserNameEdit_EditValueChanged(Object sender, EventArgs e)
		{
			// When the chosen name is one of the known users, that user's stored password is
			// filled in and the remember box follows whether it is empty.
			if (userNameEdit.Properties.AutoComplete && userNameEdit.Properties.Items.Contains(userNameEdit.EditValue) && availableUsers != null)
			{
				Tuple<String, String> data = availableUsers.FirstOrDefault(_ => _.Item1.Equals(userNameEdit.EditValue));

				if (data != null)
				{
					passwordTextEdit.EditValue = data.Item2;
					rememberPasswordCheckEdit.Checked = !String.IsNullOrEmpty(data.Item2);
				}
			}

			UpdateButtonsAvailable();
		}

		void TextEdit_EditValueChanged(Object sender, EventArgs e)
		{
			UpdateButtonsAvailable();
		}

		void win_CheckedChanged(Object sender, EventArgs e)
		{
			Boolean state = !winCheckEdit.Checked;

			userNameEdit.Enabled = state;
			passwordTextEdit.Enabled = state;
			rememberPasswordCheckEdit.Enabled = state;

			UpdateButtonsAvailable();
		}

		private void RedirectToPortalLabel_Click(Object sender, EventArgs e)
		{
			CancelProgress();
		}

		void BtnConnect_Click(Object sender, EventArgs args)
		{
			// Ignores clicks while an earlier check is still running.
			if (loginTask != null && loginTask.Status != TaskStatus.RanToCompletion)
				return;

			RecentConnectionInfo ci = GetConnectionInfo();

			if (ci == null)
				return;

			ShowProgress();

			IDataLoader dataLoader = getDataLoader(ci);

			tokenSource.Reset();

			loginTask = Task.Factory.StartNew(() =>
			{
				// Whichever finishes first ends the wait: either the authorization or the cancel
				// event being set.
				Task<ServerErrorCode> connectionTask = Task.Factory.StartNew(() => dataLoader.Authorization());
				Task executionCancellationTask = Task.Factory.StartNew(() => tokenSource.Wait());

				Task[] taska = new Task[] { connectionTask, executionCancellationTask };
				Task.WaitAny(taska);

				// After a cancel, no result is reported and the authorization's outcome is
				// ignored.
				if (tokenSource.IsSet)
					return;

				if (connectionTask.Status == TaskStatus.Faulted)
				{
					// A faulted authorization shows the message of its first inner exception.
					Exception ex = connectionTask.Exception?.InnerExceptions.FirstOrDefault();

					if (ex == null)
						return;

					XtraMessageBox.Show(ex.Message);
					return;
				}

				ServerErrorCode ret = connectionTask.Result;

				// Authorized is reported as information, and Unauthorized as a credentials error.
				// Any other code is treated as an unreachable server.
				if (ret == ServerErrorCode.Authorized)
				{
					SetError(str_CorrectCredentials, ErrorType.Information);
					return;
				}
				if (ret == ServerErrorCode.Unauthorized)
				{
					SetError(str_InvalidCredentials, ErrorType.Critical);
					return;
				}

				SetError(str_InvalidConnection, ErrorType.Warning);
			}).ContinueWith(_ =>
			{
				tokenSource.Set();
				HideProgress();
			});
		}

		void BtnOk_Click(Object sender, EventArgs e)
		{
			// OK accepts any valid input, even when the credentials were never tested.
			if (!IsValid())
				return;

			DialogResult = DialogResult.OK;
			Close();
		}

		void PasswordTextEdit_KeyDown(Object sender, KeyEventArgs e)
		{
		}

		void Credentials_Validating(Object sender, CancelEventArgs e)
		{
			// With Windows authentication, the user name and password are not validated.
			if (winCheckEdit.Checked)
				return;

			if (!userNameEdit.DoValidate() || !passwordTextEdit.DoValidate())
				e.Cancel = true;
		}
	}
}
