/*
 * Collects a server host, login and password, checks that the fields are not empty, and
 * authenticates against the server on a background task, raising events when authentication
 * starts, fails or succeeds, and on disconnect. Recent connections are read from recent.xml in the
 * user data folder and fill the host list. Changing the host fills the login list, and changing
 * the login fills the password. Once authorization succeeds, the connection is saved at the top of
 * the in-memory list. When CanDisconnect is set, the inputs are then locked and a Disconnect
 * button replaces Connect. Every UI update from the worker thread is marshalled through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;

namespace AutoGRAPHShell.UI.Controls
{
	public partial class AuthControl : UserControl, DevExpress.Utils.Controls.IXtraResizableControl
	{
		/// <summary>
		/// Translated text fields: AuthControl_Load copies the three placeholders into the editors'
		/// null-value prompts; the messages are used for empty-field validation and for mapping
		/// authorization results.
		/// </summary>
		[AGInterfaces.Translatable]
		public string str_PlaceholderServerAddress = "";
		[AGInterfaces.Translatable]
		public string str_PlaceholderLogin = "";
		[AGInterfaces.Translatable]
		public string str_PlaceholderPassword = "";
		[AGInterfaces.Translatable]
		public string str_CantBeEmpty = "";
		[AGInterfaces.Translatable]
		public string str_AuthError = "";
		[AGInterfaces.Translatable]
		public string str_NoConnect = "";

		private static readonly string netAddressMask = $@"!!I\b*\.[^\\]*$;0;_";
		/// <summary>
		/// GetServerAddress pairs the typed host with this port on every connection; recent records
		/// store Port as 0.
		/// </summary>
		public const int DefaultPort = 2231;
		private readonly IDataLoaderCreator dataLoaderCreator;
		/// <summary>
		/// Set by LoadRecentConnections and reused by the save and remove paths, so it stays null
		/// until the control has loaded.
		/// </summary>
		private RecentStorage recentStorage;
		/// <summary>
		/// Host and login history that FillLogins and FillPassword read; SaveRecentAuthRecord keeps
		/// the latest successful connection at index 0.
		/// </summary>
		private readonly List<RecentConnectionInfo> recentConnections = new List<RecentConnectionInfo>();
		private bool canDisconnect;

		#region Events

		public event EventHandler AuthenticationStarted;

		public event EventHandler<ErrorEventArgs> Error;

		public event EventHandler<AuthenticatedEventArgs> Authenticated;

		public event EventHandler Disconnected;
		#endregion

		#region IXtraResizableControl Members
		/// <summary>
		/// Pushes the font into the layout control's appearance and raises Changed so a hosting
		/// DevExpress layout re-reads the sizes.
		/// </summary>
		public override Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;

				if (this.layoutControl != null)
				{
					this.layoutControl.Appearance.Control.Font = base.Font;

					OnChanged();
				}
			}
		}

		[DefaultValue(true)]
		[Description("Указывает, необходимо ли очищать поле пароль после успешной аутентификации, если галка \"Запоминать пароль\" не установлена.")]
		public bool ClearPasswordAfterAuth { get; set; } = true;

		[DefaultValue(false)]
		[Description("Указывает, что контрол предназначен для постоянного показа на форме и предоставляет функцию \"отключение\"")]
		public bool CanDisconnect
		{
			get { return this.canDisconnect; }
			set { this.canDisconnect = value; }
		}


		/// <summary>
		/// Sizes come from the root layout group, so the hosting layout resizes this control within
		/// its content limits.
		/// </summary>
		public Size MinSize => this.layoutControl.Root.MinSize;

		public Size MaxSize => this.layoutControl.Root.MaxSize;

		public bool IsCaptionVisible => false;

		#endregion

		#region Public members
		public event EventHandler Changed;

		/// <summary>
		/// Copies the delegate into a local first, so a handler removed between the null check and
		/// the call cannot cause a null reference.
		/// </summary>
		protected virtual void OnChanged()
		{
			var x = Changed;

			if (x == null)
				return;

			x(this, EventArgs.Empty);
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Designer and default constructor: it resolves the loader creator from the container only
		/// at runtime. It does not attach the empty-field validators, the Edit_TextChanged handlers
		/// or the address mask that the injected constructor adds.
		/// </summary>
		public AuthControl()
		{
			InitializeComponent();
			if (!this.DesignMode)
				this.dataLoaderCreator = DryIoc.Resolver.Resolve<IDataLoaderCreator>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope));
		}

		/// <summary>
		/// Null creators are rejected. Validation and TextChanged on all three editors keep the
		/// Connect button in step with ValidateChildren.
		/// </summary>
		public AuthControl(IDataLoaderCreator dataLoaderCreator)
		{
			InitializeComponent();

			if (dataLoaderCreator == null)
				throw new ArgumentNullException(nameof(dataLoaderCreator));

			this.dataLoaderCreator = dataLoaderCreator;

			this.ledtNetAddress.Validating += BaseEdit_IsEmpty_Validating;
			this.txtLogin.Validating += BaseEdit_IsEmpty_Validating;
			this.txtPassword.Validating += BaseEdit_IsEmpty_Validating;

			this.ledtNetAddress.TextChanged += Edit_TextChanged;
			this.txtLogin.TextChanged += Edit_TextChanged;
			this.txtPassword.TextChanged += Edit_TextChanged;

			this.ledtNetAddress.Properties.Mask.BeepOnError = true;
			this.ledtNetAddress.Properties.Mask.EditMask = netAddressMask;
			this.ledtNetAddress.Properties.Mask.MaskType = MaskType.RegEx;
			this.txtLogin.Properties.Mask.EditMask = string.Format("", "", "");
		}
		#endregion

		#region Methods

		//Получить параметры подключения к серверу
		public RecentConnectionInfo GetConnectionInfo()
		{
			// The password is kept only when Remember is checked; Port is left at 0 because
			// GetServerAddress always applies DefaultPort.
			var connectionInfo = new RecentConnectionInfo
			{
				Created = DateTime.UtcNow,
				Host = this.ledtNetAddress.Text,
				Login = this.txtLogin.Text,
				Password = this.txtPassword.Text,
				WinAuth = this.chWindowsAuthentication.Checked,
				Port = 0
			};

			if (!this.chRemember.Checked)
				connectionInfo.Password = null;

			return connectionInfo;
		}

		/// <summary>
		/// Wired to both Load and ParentChanged, so recent values reload and focus resets each time
		/// the control is reparented. Placeholders are set before the DesignMode check so the
		/// designer shows them too.
		/// </summary>
		private void AuthControl_Load(object sender, EventArgs e)
		{
			this.ledtNetAddress.Properties.NullValuePrompt = str_PlaceholderServerAddress;
			this.txtLogin.Properties.NullValuePrompt = str_PlaceholderLogin;
			this.txtPassword.Properties.NullValuePrompt = str_PlaceholderPassword;

			if (this.DesignMode)
				return;

			FillRecentValues();

			this.UpdateConnectEnabled();

			this.ledtNetAddress.Focus();
		}

		/// <summary>
		/// Hosts keep their stored order with duplicates dropped: records (a,u1),(b,u2),(a,u3) give
		/// items a,b. Selecting index 0 changes the host text, which starts the login and password
		/// fill.
		/// </summary>
		private void FillRecentValues()
		{
			this.recentConnections.Clear();
			this.ledtNetAddress.Properties.Items.Clear();

			this.recentConnections.AddRange(this.LoadRecentConnections());

			var addresses = this.recentConnections.Select(x => x.Host).Distinct().Cast<object>()
				.ToArray();
			if (addresses.Any())
			{
				this.ledtNetAddress.Properties.Items.AddRange(addresses);
				this.ledtNetAddress.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// true shows Connect and enables both input groups; false shows only Disconnect and
		/// disables the inputs. BeginUpdate/EndUpdate in finally batches the layout changes even if
		/// one assignment throws.
		/// </summary>
		private void SetFormUnlocked(bool val)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((Action)(() => this.SetFormUnlocked(val)));
				return;
			}

			try
			{
				this.layoutControl.BeginUpdate();
				this.liConnect.Visibility = val ? LayoutVisibility.Always : LayoutVisibility.Never;
				this.btnConnect.Enabled = val;
				this.liDisconnect.Visibility = !val ? LayoutVisibility.Always : LayoutVisibility.Never;
				this.btnDisconnect.Enabled = !val;
				this.liForm.Enabled = val;
				this.liAuthorize.Enabled = val;
			}
			finally
			{
				this.layoutControl.EndUpdate();
			}
		}

		/// <summary>
		/// Subscribers are told about the disconnect before the inputs are unlocked again.
		/// </summary>
		private void btnDisconnect_Click(object sender, EventArgs e)
		{
			this.OnDisconnected();

			//Разблокируем элементы формы	
			this.SetFormUnlocked(true);
		}

		private void btnConnect_Click(object sender, EventArgs e)
		{
			this.ConnectServer();
		}

		//Подключение к серверу
		private void ConnectServer()
		{
			// AuthenticationStarted is raised first. Address and credentials are then read from
			// the editors on the UI thread, and only the network call moves to a task. Failures
			// while building the loader or attaching the proxy go to OnError; failures inside the
			// task are handled by Authorize.
			this.OnAuthenticationStarted();

			try
			{
				NetServerAddress address = this.GetServerAddress();
				IUserCredentials credentials = this.GetCredentials();
				ServerV5 server = new ServerV5 { Address = address };

				IDataLoader dataLoader = this.dataLoaderCreator.Create(server, credentials, 30000);

				// A loader that does not implement Socks.IProxyable throws here, and the catch
				// below reports that exception.
				new AutoGRAPHShell.UI.Classes.ShellProvider().ProxyProvider.AttachProxyTo((Socks.IProxyable)dataLoader, ProxyTarget.Server);

				Task.Factory.StartNew(() => this.Authorize(dataLoader));
			}
			catch (Exception ex)
			{
				this.OnError(ex.Message);
			}
		}

		/// <summary>
		/// Runs on the worker task. The whole layout is disabled for the duration of the request,
		/// and the finally block re-enables it whatever the outcome. After a successful login with
		/// CanDisconnect, the inner groups stay disabled, so only Disconnect remains usable.
		/// </summary>
		private void Authorize(IDataLoader dataLoader)
		{
			try
			{
				this.LockLayout();

				ServerErrorCode serverErrorCode = dataLoader.Authorization();

				if (serverErrorCode == ServerErrorCode.Authorized)
				{
					this.SaveRecentAuthRecord();

					if (this.CanDisconnect)
						this.SetFormUnlocked(false);

					this.OnAuthenticated(dataLoader);
					return;
				}

				string msg;

				// Two codes map to translated messages; any other failure code is shown by its
				// enum name.
				switch (serverErrorCode)
				{
					case ServerErrorCode.Unauthorized:
						msg = this.str_AuthError;
						break;
					case ServerErrorCode.AppNotRegistered:
						msg = this.str_NoConnect;
						break;
					default:
						msg = serverErrorCode.ToString();
						break;
				}

				this.OnError(msg);//Запрос не выполнен
			}
			catch (Exception ex)
			{
				this.OnError(ex.Message);
			}
			finally
			{
				this.UnlockLayout();
			}
		}

		private IUserCredentials GetCredentials()
		{
			return UserCredentialsCreator.CreateUserCredentials(this.chWindowsAuthentication.Checked, this.txtLogin.Text, this.txtPassword.Text, false);
		}

		private NetServerAddress GetServerAddress()
		{
			return new NetServerAddress(this.ledtNetAddress.Text, DefaultPort);
		}

		private void LockLayout()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((Action)this.LockLayout);
				return;
			}

			this.layoutControl.Enabled = false;
		}

		private void UnlockLayout()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((Action)this.UnlockLayout);
				return;
			}

			this.layoutControl.Enabled = true;
		}

		/// <summary>
		/// Connect is enabled only when every child validates. Old error icons are cleared first,
		/// so only the current failures stay marked.
		/// </summary>
		protected void UpdateConnectEnabled()
		{
			this.btnConnect.Enabled = this.CheckValid();
		}

		protected virtual bool CheckValid()
		{
			this.errorProvider.ClearErrors();
			return this.ValidateChildren();
		}

		private void chWindowsAuthentication_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateCredentialsEnabled();
			this.UpdateConnectEnabled();
		}

		private void Edit_TextChanged(object sender, EventArgs e)
		{
			this.UpdateConnectEnabled();
		}

		/// <summary>
		/// Disabled editors are skipped. A null or empty value gets a critical error icon and
		/// cancels validation, which makes ValidateChildren return false.
		/// </summary>
		protected void BaseEdit_IsEmpty_Validating(object sender, CancelEventArgs e)
		{
			var edit = sender as BaseEdit;
			if (edit == null || !edit.Enabled)
				return;

			if (!string.IsNullOrEmpty((string)edit.EditValue))
				return;

			this.errorProvider.SetError(edit, str_CantBeEmpty, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
			e.Cancel = true;
		}

		/// <summary>
		/// Enter starts a connection only when Connect is enabled, that is when validation passed.
		/// SuppressKeyPress keeps the key from reaching the editor.
		/// </summary>
		private void Edit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return)
				return;

			e.Handled = true;
			e.SuppressKeyPress = true;

			if (this.btnConnect.Enabled)
				this.ConnectServer();
		}

		/// <summary>
		/// The collection key comes from GetRecentCollectionName, so derived controls can keep
		/// separate histories in the same file.
		/// </summary>
		private IEnumerable<RecentConnectionInfo> LoadRecentConnections()
		{
			this.recentStorage = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + @"\recent.xml");
			return RecentStorageExtenders.GetValues(this.recentStorage, this.GetRecentCollectionName());
		}

		/// <summary>
		/// Saves only when Remember or Windows authentication is checked. Any entry with the same
		/// host and login is removed before the new one is inserted at 0, so the list holds one
		/// entry per pair, newest first.
		/// </summary>
		private void SaveRecentAuthRecord()
		{
			//Сохраняем параметры подключения

			bool act1 = this.chRemember.Checked;
			if (!act1)
			{
				bool act2 = this.chWindowsAuthentication.Checked;

				if (!act2)
					return;
			}

			string host = this.ledtNetAddress.Text;
			string login = this.txtLogin.Text;

			RecentConnectionInfo existing = this.recentConnections.FirstOrDefault(x => x.Host == host && x.Login == login);
			if (existing != null)
				this.recentConnections.Remove(existing);

			RecentConnectionInfo connection = this.CreateRecentRecord();

			this.recentConnections.Insert(0, connection);
			this.SaveRecentDictionary();
			this.AddRecentLogin(login);
		}

		private void SaveRecentDictionary()
		{
			RecentStorageExtenders.SetValues(this.recentStorage, this.GetRecentCollectionName(), this.CreateRecentRecord(), true);
		}

		protected virtual string GetRecentCollectionName()
		{
			return typeof(AuthControl).FullName;
		}

		/// <summary>
		/// Unlike GetConnectionInfo, this always includes the typed password and leaves WinAuth
		/// unset.
		/// </summary>
		private RecentConnectionInfo CreateRecentRecord()
		{
			return new RecentConnectionInfo
			{
				Created = DateTime.UtcNow,
				Host = this.ledtNetAddress.Text,
				Login = this.txtLogin.Text,
				Password = this.txtPassword.Text,
				Port = 0
			};
		}

		/// <summary>
		/// Unchecking Remember deletes the record for the current host, login and password from
		/// storage and from the list, and removes the login from the drop-down.
		/// </summary>
		private void chRemember_CheckedChanged(object sender, EventArgs e)
		{
			if (this.chRemember.Checked)
				return;

			var recentConnectionInfo = this.CreateRecentRecord();

			RecentStorageExtenders.RemoveValues(this.recentStorage, this.GetType().FullName, recentConnectionInfo, true);
			this.recentConnections.Remove(recentConnectionInfo);
			this.txtLogin.Properties.Items.Remove(this.txtLogin.Text);
		}

		/// <summary>
		/// With Windows authentication checked, the login is left alone. Otherwise clearing the
		/// login also clears the password through txtLogin_TextChanged, and the login list is
		/// refilled for the new host.
		/// </summary>
		private void ledtNetAddress_TextChanged(object sender, EventArgs e)
		{
			if (this.chWindowsAuthentication.Checked)
				return;

			//Очищаем поле логина
			this.txtLogin.Text = string.Empty;

			this.FillLogins(this.ledtNetAddress.Text);
		}

		private void txtLogin_TextChanged(object sender, EventArgs e)
		{
			//Очищаем поле Пароля
			this.txtPassword.Text = string.Empty;

			this.FillPassword(this.txtLogin.Text);
		}

		/// <summary>
		/// When the host has history, selecting the first login sets the login text, and
		/// FillPassword is then called explicitly. For an unknown host, the login, password and
		/// login list are emptied.
		/// </summary>
		private void FillLogins(string netAddress)
		{
			if (!this.recentConnections.Any())
				return;

			var hostConnections = this.recentConnections.Where(x => x.Host == netAddress).ToArray();

			if (hostConnections.Any())
			{
				object[] logins = hostConnections.Select(x => x.Login).Where(x => !string.IsNullOrEmpty(x)).Cast<object>()
					.ToArray();

				this.txtLogin.Properties.Items.Clear();
				this.txtLogin.Properties.Items.AddRange(logins);
				this.txtLogin.SelectedIndex = 0;

				this.FillPassword(this.txtLogin.Text);
				return;
			}

			this.txtLogin.Text = null;
			this.txtPassword.Text = null;
			this.txtLogin.Properties.Items.Clear();
			this.txtLogin.SelectedIndex = -1;
		}

		/// <summary>
		/// The Remember box mirrors whether a stored password exists: host a, login u1 with stored
		/// "secret" fills it and checks Remember, while an empty stored password leaves it
		/// unchecked.
		/// </summary>
		private void FillPassword(string login)
		{
			if (!this.recentConnections.Any())
				return;

			string host = this.ledtNetAddress.Text;

			var recentConnectionPass = this.recentConnections.FirstOrDefault(x => x.Host == host && x.Login == login);
			if (recentConnectionPass != null)
			{
				this.txtPassword.Text = recentConnectionPass.Password;
				this.chRemember.Checked = !string.IsNullOrEmpty(recentConnectionPass.Password);
			}
			else
			{
				this.txtPassword.Text = string.Empty;
				this.chRemember.Checked = false;
			}
		}

		protected virtual void OnAuthenticationStarted()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((Action)(() => this.OnAuthenticationStarted()));
			}
			else
			{
				EventHandler eventHandler = this.AuthenticationStarted;
				if (eventHandler == null)
					return;

				eventHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Handlers run on the UI thread. The finally block clears the password even if a handler
		/// throws, when ClearPasswordAfterAuth is set and Remember is unchecked.
		/// </summary>
		protected virtual void OnAuthenticated(IDataLoader dataLoader)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((Action)(() => this.OnAuthenticated(dataLoader)));
				return;
			}

			try
			{
				this.Authenticated?.Invoke(this, new AuthenticatedEventArgs(dataLoader));
			}
			finally
			{
				if (ClearPasswordAfterAuth && !this.chRemember.Checked)
					this.txtPassword.Text = string.Empty;
			}
		}

		/// <summary>
		/// Raised on the calling thread without marshalling; btnDisconnect_Click already runs on
		/// the UI thread.
		/// </summary>
		protected virtual void OnDisconnected()
		{
			EventHandler eventHandler = this.Disconnected;

			if (eventHandler == null)
				return;

			eventHandler(this, EventArgs.Empty);
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Designer

		private IContainer components;
		private LayoutControlGroup lcgRoot;
		private TextEdit txtPassword;
		private ComboBoxEdit txtLogin;
		private ComboBoxEdit ledtNetAddress;
		private LayoutControlItem liNetAddress;
		private LayoutControlItem liLogin;
		private LayoutControlItem liPassword;
		private SimpleButton btnConnect;
		private CheckEdit chRemember;
		private LayoutControlItem liRemember;
		private LayoutControlItem liConnect;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
		private LayoutControl layoutControl;
		private CheckEdit chWindowsAuthentication;
		private LayoutControlItem liWindowsAuthentication;
		private SimpleButton btnDisconnect;
		private LayoutControlItem liDisconnect;
		private EmptySpaceItem emptySpaceItem;
		private LayoutControlGroup liForm;
		private LayoutControlGroup liAuthorize;

		/// <summary>
		/// Designer layout: the form group holds host, login and password; the authorize group
		/// holds the two check boxes; Disconnect starts hidden. AutoValidate EnableAllowFocusChange
		/// lets focus leave a field that fails validation.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.layoutControl = new LayoutControl();
			this.chWindowsAuthentication = new CheckEdit();
			this.chRemember = new CheckEdit();
			this.txtPassword = new TextEdit();
			this.txtLogin = new ComboBoxEdit();
			this.ledtNetAddress = new ComboBoxEdit();
			this.btnDisconnect = new SimpleButton();
			this.btnConnect = new SimpleButton();
			this.lcgRoot = new LayoutControlGroup();
			this.liNetAddress = new LayoutControlItem();
			this.liLogin = new LayoutControlItem();
			this.liPassword = new LayoutControlItem();
			this.liRemember = new LayoutControlItem();
			this.liWindowsAuthentication = new LayoutControlItem();
			this.liDisconnect = new LayoutControlItem();
			this.liConnect = new LayoutControlItem();
			this.emptySpaceItem = new EmptySpaceItem();
			this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.liForm = new LayoutControlGroup();
			this.liAuthorize = new LayoutControlGroup();
			((ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((ISupportInitialize)(this.chWindowsAuthentication.Properties)).BeginInit();
			((ISupportInitialize)(this.chRemember.Properties)).BeginInit();
			((ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
			((ISupportInitialize)(this.txtLogin.Properties)).BeginInit();
			((ISupportInitialize)(this.ledtNetAddress.Properties)).BeginInit();
			((ISupportInitialize)(this.lcgRoot)).BeginInit();
			((ISupportInitialize)(this.liNetAddress)).BeginInit();
			((ISupportInitialize)(this.liLogin)).BeginInit();
			((ISupportInitialize)(this.liPassword)).BeginInit();
			((ISupportInitialize)(this.liRemember)).BeginInit();
			((ISupportInitialize)(this.liWindowsAuthentication)).BeginInit();
			((ISupportInitialize)(this.liDisconnect)).BeginInit();
			((ISupportInitialize)(this.liConnect)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItem)).BeginInit();
			((ISupportInitialize)(this.errorProvider)).BeginInit();
			((ISupportInitialize)(this.liForm)).BeginInit();
			((ISupportInitialize)(this.liAuthorize)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.AllowCustomization = false;
			this.layoutControl.AutoSize = true;
			this.layoutControl.Controls.Add(this.chWindowsAuthentication);
			this.layoutControl.Controls.Add(this.chRemember);
			this.layoutControl.Controls.Add(this.txtPassword);
			this.layoutControl.Controls.Add(this.txtLogin);
			this.layoutControl.Controls.Add(this.ledtNetAddress);
			this.layoutControl.Controls.Add(this.btnDisconnect);
			this.layoutControl.Controls.Add(this.btnConnect);
			this.layoutControl.Dock = DockStyle.Top;
			this.layoutControl.Location = new Point(0, 0);
			this.layoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.layoutControl.Name = "";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(863, 447, 650, 400);
			this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
			this.layoutControl.Root = this.lcgRoot;
			this.layoutControl.Size = new Size(341, 100);
			this.layoutControl.TabIndex = 0;
			// 
			// chWindowsAuthentication
			// 
			this.chWindowsAuthentication.AutoSizeInLayoutControl = true;
			this.chWindowsAuthentication.Location = new Point(5, 76);
			this.chWindowsAuthentication.Name = "";
			this.chWindowsAuthentication.Properties.Caption = "";
			this.chWindowsAuthentication.Size = new Size(137, 19);
			this.chWindowsAuthentication.StyleController = this.layoutControl;
			this.chWindowsAuthentication.TabIndex = 5;
			this.chWindowsAuthentication.CheckedChanged += new EventHandler(this.chWindowsAuthentication_CheckedChanged);
			// 
			// chRemember
			// 
			this.chRemember.AutoSizeInLayoutControl = true;
			this.chRemember.Location = new Point(5, 53);
			this.chRemember.Name = "";
			this.chRemember.Properties.Caption = "";
			this.chRemember.Size = new Size(122, 19);
			this.chRemember.StyleController = this.layoutControl;
			this.chRemember.TabIndex = 4;
			this.chRemember.CheckedChanged += new EventHandler(this.chRemember_CheckedChanged);
			// 
			// txtPassword
			// 
			this.txtPassword.EditValue = "";
			this.errorProvider.SetIconAlignment(this.txtPassword, ErrorIconAlignment.MiddleRight);
			this.txtPassword.Location = new Point(175, 29);
			this.txtPassword.Name = "";
			this.txtPassword.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.txtPassword.Properties.EditValueChangedDelay = 400;
			this.txtPassword.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			this.txtPassword.Properties.NullValuePrompt = "";
			this.txtPassword.Properties.NullValuePromptShowForEmptyValue = true;
			this.txtPassword.Properties.ShowNullValuePromptWhenFocused = true;
			this.txtPassword.Properties.UseSystemPasswordChar = true;
			this.txtPassword.Size = new Size(161, 20);
			this.txtPassword.StyleController = this.layoutControl;
			this.txtPassword.TabIndex = 3;
			this.txtPassword.KeyDown += new KeyEventHandler(this.Edit_KeyDown);
			// 
			// txtLogin
			// 
			this.txtLogin.EditValue = "";
			this.errorProvider.SetIconAlignment(this.txtLogin, ErrorIconAlignment.MiddleRight);
			this.txtLogin.Location = new Point(5, 29);
			this.txtLogin.Name = "";
			this.txtLogin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.txtLogin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.txtLogin.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.F5);
			this.txtLogin.Properties.EditValueChangedDelay = 400;
			this.txtLogin.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			this.txtLogin.Properties.NullValuePrompt = "";
			this.txtLogin.Properties.NullValuePromptShowForEmptyValue = true;
			this.txtLogin.Properties.ShowNullValuePromptWhenFocused = true;
			this.txtLogin.Size = new Size(161, 20);
			this.txtLogin.StyleController = this.layoutControl;
			this.txtLogin.TabIndex = 2;
			this.txtLogin.TextChanged += new EventHandler(this.txtLogin_TextChanged);
			this.txtLogin.KeyDown += new KeyEventHandler(this.Edit_KeyDown);
			// 
			// ledtNetAddress
			// 
			this.ledtNetAddress.EditValue = "";
			this.errorProvider.SetIconAlignment(this.ledtNetAddress, ErrorIconAlignment.MiddleRight);
			this.ledtNetAddress.Location = new Point(5, 5);
			this.ledtNetAddress.Name = "";
			this.ledtNetAddress.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.ledtNetAddress.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.ledtNetAddress.Properties.EditValueChangedDelay = 400;
			this.ledtNetAddress.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			this.ledtNetAddress.Properties.NullValuePrompt = "";
			this.ledtNetAddress.Properties.NullValuePromptShowForEmptyValue = true;
			this.ledtNetAddress.Properties.ShowNullValuePromptWhenFocused = true;
			this.ledtNetAddress.Size = new Size(331, 20);
			this.ledtNetAddress.StyleController = this.layoutControl;
			this.ledtNetAddress.TabIndex = 1;
			this.ledtNetAddress.TextChanged += new EventHandler(this.ledtNetAddress_TextChanged);
			this.ledtNetAddress.KeyDown += new KeyEventHandler(this.Edit_KeyDown);
			// 
			// btnDisconnect
			// 
			this.btnDisconnect.AutoWidthInLayoutControl = true;
			this.btnDisconnect.Location = new Point(182, 73);
			this.btnDisconnect.Name = "";
			this.btnDisconnect.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.btnDisconnect.Size = new Size(81, 22);
			this.btnDisconnect.StyleController = this.layoutControl;
			this.btnDisconnect.TabIndex = 6;
			this.btnDisconnect.Text = "";
			this.btnDisconnect.Click += new EventHandler(this.btnDisconnect_Click);
			// 
			// btnConnect
			// 
			this.btnConnect.AutoWidthInLayoutControl = true;
			this.btnConnect.Location = new Point(267, 73);
			this.btnConnect.Name = "";
			this.btnConnect.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.btnConnect.Size = new Size(69, 22);
			this.btnConnect.StyleController = this.layoutControl;
			this.btnConnect.TabIndex = 6;
			this.btnConnect.Text = "";
			this.btnConnect.Click += new EventHandler(this.btnConnect_Click);
			// 
			// lcgRoot
			// 
			this.lcgRoot.CustomizationFormText = "";
			this.lcgRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.lcgRoot.GroupBordersVisible = false;
			this.lcgRoot.Items.AddRange(new BaseLayoutItem[] {
				this.liDisconnect,
				this.liConnect,
				this.emptySpaceItem,
				this.liForm,
				this.liAuthorize});
			this.lcgRoot.Name = "";
			this.lcgRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this.lcgRoot.Size = new Size(341, 100);
			this.lcgRoot.Text = "";
			this.lcgRoot.TextVisible = false;
			// 
			// liNetAddress
			// 
			this.liNetAddress.Control = this.ledtNetAddress;
			this.liNetAddress.CustomizationFormText = "";
			this.liNetAddress.Location = new Point(0, 0);
			this.liNetAddress.Name = "";
			this.liNetAddress.Size = new Size(335, 24);
			this.liNetAddress.Text = "";
			this.liNetAddress.TextSize = new Size(0, 0);
			this.liNetAddress.TextVisible = false;
			// 
			// liLogin
			// 
			this.liLogin.Control = this.txtLogin;
			this.liLogin.CustomizationFormText = "";
			this.liLogin.Location = new Point(0, 24);
			this.liLogin.Name = "";
			this.liLogin.Size = new Size(170, 24);
			this.liLogin.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 5, 0, 0);
			this.liLogin.Text = "";
			this.liLogin.TextSize = new Size(0, 0);
			this.liLogin.TextVisible = false;
			// 
			// liPassword
			// 
			this.liPassword.Control = this.txtPassword;
			this.liPassword.CustomizationFormText = "";
			this.liPassword.Location = new Point(170, 24);
			this.liPassword.Name = "";
			this.liPassword.Size = new Size(165, 24);
			this.liPassword.Text = "";
			this.liPassword.TextSize = new Size(0, 0);
			this.liPassword.TextVisible = false;
			// 
			// liRemember
			// 
			this.liRemember.Control = this.chRemember;
			this.liRemember.CustomizationFormText = "";
			this.liRemember.Location = new Point(0, 0);
			this.liRemember.Name = "";
			this.liRemember.Size = new Size(141, 23);
			this.liRemember.Text = "";
			this.liRemember.TextSize = new Size(0, 0);
			this.liRemember.TextVisible = false;
			// 
			// liWindowsAuthentication
			// 
			this.liWindowsAuthentication.Control = this.chWindowsAuthentication;
			this.liWindowsAuthentication.ControlAlignment = ContentAlignment.BottomLeft;
			this.liWindowsAuthentication.CustomizationFormText = "";
			this.liWindowsAuthentication.Location = new Point(0, 23);
			this.liWindowsAuthentication.Name = "";
			this.liWindowsAuthentication.Size = new Size(141, 23);
			this.liWindowsAuthentication.Text = "";
			this.liWindowsAuthentication.TextSize = new Size(0, 0);
			this.liWindowsAuthentication.TextVisible = false;
			this.liWindowsAuthentication.TrimClientAreaToControl = false;
			// 
			// liDisconnect
			// 
			this.liDisconnect.Control = this.btnDisconnect;
			this.liDisconnect.ControlAlignment = ContentAlignment.BottomRight;
			this.liDisconnect.Location = new Point(177, 48);
			this.liDisconnect.Name = "";
			this.liDisconnect.Size = new Size(85, 46);
			this.liDisconnect.Text = "";
			this.liDisconnect.TextSize = new Size(0, 0);
			this.liDisconnect.TextVisible = false;
			this.liDisconnect.TrimClientAreaToControl = false;
			this.liDisconnect.Visibility = LayoutVisibility.Never;
			// 
			// liConnect
			// 
			this.liConnect.Control = this.btnConnect;
			this.liConnect.ControlAlignment = ContentAlignment.BottomRight;
			this.liConnect.CustomizationFormText = "";
			this.liConnect.Location = new Point(262, 48);
			this.liConnect.Name = "";
			this.liConnect.Size = new Size(73, 46);
			this.liConnect.Text = "";
			this.liConnect.TextSize = new Size(0, 0);
			this.liConnect.TextVisible = false;
			this.liConnect.TrimClientAreaToControl = false;
			// 
			// emptySpaceItem
			// 
			this.emptySpaceItem.AllowHotTrack = false;
			this.emptySpaceItem.Location = new Point(141, 48);
			this.emptySpaceItem.Name = "";
			this.emptySpaceItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.emptySpaceItem.Size = new Size(36, 46);
			this.emptySpaceItem.Text = "";
			this.emptySpaceItem.TextSize = new Size(0, 0);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// liForm
			// 
			this.liForm.GroupBordersVisible = false;
			this.liForm.Items.AddRange(new BaseLayoutItem[] {
				this.liPassword,
				this.liNetAddress,
				this.liLogin});
			this.liForm.Location = new Point(0, 0);
			this.liForm.Name = "";
			this.liForm.Size = new Size(335, 48);
			this.liForm.Text = "";
			this.liForm.TextVisible = false;
			// 
			// liAuthorize
			// 
			this.liAuthorize.GroupBordersVisible = false;
			this.liAuthorize.Items.AddRange(new BaseLayoutItem[] {
				this.liWindowsAuthentication,
				this.liRemember});
			this.liAuthorize.Location = new Point(0, 48);
			this.liAuthorize.Name = "";
			this.liAuthorize.Size = new Size(141, 46);
			this.liAuthorize.Text = "";
			this.liAuthorize.TextVisible = false;
			// 
			// AuthControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoValidate = AutoValidate.EnableAllowFocusChange;
			this.Controls.Add(this.layoutControl);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MinimumSize = new Size(250, 80);
			this.Name = "";
			this.Size = new Size(341, 144);
			this.Load += new EventHandler(this.AuthControl_Load);
			this.ParentChanged += new EventHandler(this.AuthControl_Load);
			((ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((ISupportInitialize)(this.chWindowsAuthentication.Properties)).EndInit();
			((ISupportInitialize)(this.chRemember.Properties)).EndInit();
			((ISupportInitialize)(this.txtPassword.Properties)).EndInit();
			((ISupportInitialize)(this.txtLogin.Properties)).EndInit();
			((ISupportInitialize)(this.ledtNetAddress.Properties)).EndInit();
			((ISupportInitialize)(this.lcgRoot)).EndInit();
			((ISupportInitialize)(this.liNetAddress)).EndInit();
			((ISupportInitialize)(this.liLogin)).EndInit();
			((ISupportInitialize)(this.liPassword)).EndInit();
			((ISupportInitialize)(this.liRemember)).EndInit();
			((ISupportInitialize)(this.liWindowsAuthentication)).EndInit();
			((ISupportInitialize)(this.liDisconnect)).EndInit();
			((ISupportInitialize)(this.liConnect)).EndInit();
			((ISupportInitialize)(this.emptySpaceItem)).EndInit();
			((ISupportInitialize)(this.errorProvider)).EndInit();
			((ISupportInitialize)(this.liForm)).EndInit();
			((ISupportInitialize)(this.liAuthorize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
