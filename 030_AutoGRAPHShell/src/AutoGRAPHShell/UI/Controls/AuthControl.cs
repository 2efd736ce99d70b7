/*
 * Collects a server address and either a login and password or a Windows-authentication choice,
 * builds a data loader through the injected creator, and runs its authorization on a background
 * task, raising AuthenticationStarted, then Error or Authenticated, to the host. Successful
 * connections can be recorded in a recent-connections list kept in recent.dat under the user data
 * folder. FillRecentServers loads that list into the host dropdown, and Host_TextChanged and the
 * login TextChanged handler use it to refill the login list and the password. Every text change
 * re-runs child validation to enable or disable the Connect button. Events raised from the worker
 * task are marshalled to the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace AutoGRAPHShell.UI.Controls
{
	/// <summary>Контрол для ввода данных, требуемых для подключения и аутентификации на сервере.</summary>
	public partial class AuthControl : UserControl, DevExpress.Utils.Controls.IXtraResizableControl
	{
		/// <summary>Порт по умолчанию.</summary>
		public const int DefaultPort = 2231;

		private static readonly string HostEditMask = "";

		/// <summary>
		/// Turns a ServerV5 description plus credentials into an IDataLoader. It is resolved from
		/// the container by the parameterless constructor outside design mode, or passed to the
		/// other constructor.
		/// </summary>
		private readonly IDataLoaderCreator _dataLoaderCreator;
		/// <summary>
		/// Set by LoadRecentConnections and reused by SaveRecent and the save-checkbox handler, so
		/// the list must be loaded before either of them writes.
		/// </summary>
		private RecentStorage _recentStorage;
		/// <summary>
		/// Newest-first after WriteToRecent, which moves the current entry to index 0. Searched by
		/// host and login to refill the login list and the password.
		/// </summary>
		private readonly List<RecentConnectionInfo> _recentConnections = new List<RecentConnectionInfo>();
		private bool _clearPasswordAfterAuth = true;
		/// <summary>
		/// Read in Connect: when true, a successful authorization also calls EnableControl(false).
		/// </summary>
		private bool _canDisconnect;

		/// <summary>
		/// Localized texts. str_CantBeEmpty is shown by the empty-field validation, and
		/// str_AuthError and str_NoConnect replace the raw error-code text for two authorization
		/// results.
		/// </summary>
		[Translatable]
		public string str_PlaceholderServerAddress = "";
		[Translatable]
		public string str_PlaceholderLogin = "";
		[Translatable]
		public string str_PlaceholderPassword = "";
		[Translatable]
		public string str_CantBeEmpty = "";
		[Translatable]
		public string str_AuthError = "";
		[Translatable]
		public string str_NoConnect = "";

		/// <summary>Возникает при начале подключения к серверу.</summary>
		public event EventHandler AuthenticationStarted;

		/// <summary>Возникает при ошибке подключения к серверу.</summary>
		public event EventHandler<ErrorEventArgs> Error;

		/// <summary>Возникает при успешной аутентификации на сервере.</summary>
		public event EventHandler<AuthenticatedEventArgs> Authenticated;

		/// <summary>Возникает при отключении от сервера.</summary>
		public event EventHandler Disconnected;

		/// <summary>Возникает при изменении размеров контрола.</summary>
		public event EventHandler Changed;

		/// <summary>
		/// Also pushes the font into the layout control's appearance and raises Changed so the host
		/// can re-measure. The null check covers the setter running before InitializeComponent has
		/// built the layout control.
		/// </summary>
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				if (layoutControl_Main != null)
				{
					layoutControl_Main.Appearance.Control.Font = base.Font;
					OnChanged();
				}
			}
		}

		[DefaultValue(true)]
		[Description("Указывает, необходимо ли очищать поле пароль после успешной аутентификации, если галка \"Запоминать пароль\" не установлена.")]
		public bool ClearPasswordAfterAuth
		{
			get
			{
				return _clearPasswordAfterAuth;
			}
			set
			{
				_clearPasswordAfterAuth = value;
			}
		}

		/// <summary>
		/// When set, Connect calls EnableControl(false) after a successful authorization.
		/// </summary>
		[DefaultValue(false)]
		[Description("Указывает, что контрол предназначен для постоянного показа на форме и предоставляет функцию \"отключение\"")]
		public bool CanDisconnect
		{
			get
			{
				return _canDisconnect;
			}
			set
			{
				_canDisconnect = value;
			}
		}

		/// <summary>
		/// MinSize and MaxSize forward the layout root group's limits, so a host that sizes
		/// resizable controls fits this one to its content.
		/// </summary>
		public Size MinSize
		{
			get
			{
				return layoutControl_Main.Root.MinSize;
			}
		}

		public Size MaxSize
		{
			get
			{
				return layoutControl_Main.Root.MaxSize;
			}
		}

		/// <summary>
		/// Always false, so the host shows no caption for this control.
		/// </summary>
		public bool IsCaptionVisible
		{
			get
			{
				return false;
			}
		}

		/// <summary>Создает внешний вид контрола.</summary>
		public AuthControl()
		{
			InitializeComponent();
			// In the designer no loader creator is resolved, and _dataLoaderCreator stays null.
			if (!DesignMode)
			{
				_dataLoaderCreator = DryIoc.Resolver.Resolve<IDataLoaderCreator>((DryIoc.IResolverContext)GlobalSettings.Container.WithCurrentScope(((DryIoc.IResolverContext)GlobalSettings.Container).CurrentScope));
			}
		}

		/// <summary>Создает внешний вид контрола, использующий для подключения createLoaderFunction вместо тех, что представляет
		/// AutoGRAPH Server.</summary>
		/// <param name="dataLoaderCreator">Делегат, принимающий адрес сервера и учетные данные и возвращающий коннектор к серверу.</param>
		/// <exception cref="ArgumentNullException">Параметр <paramref name="dataLoaderCreator"/> имеет значение null (C#) или Nothing (VB.NET).</exception>
		public AuthControl(IDataLoaderCreator dataLoaderCreator)
		{
			str_PlaceholderServerAddress = "test_address";
			str_PlaceholderLogin = "test_login";
			str_PlaceholderPassword = "test_password";
			str_CantBeEmpty = "cant_be_empty";
			str_AuthError = "auth_error";
			str_NoConnect = "no_connect";
			InitializeComponent();
			// The check runs after InitializeComponent, so the child controls already exist when
			// the exception is thrown.
			if (dataLoaderCreator == null)
			{
				throw new ArgumentNullException("dataLoaderCreator");
			}
			_dataLoaderCreator = dataLoaderCreator;
			((RepositoryItemTextEdit)edit_Host.Properties).Mask.EditMask = HostEditMask;
			((RepositoryItemTextEdit)edit_Host.Properties).Mask.MaskType = MaskType.RegEx;
			((RepositoryItemTextEdit)edit_Host.Properties).Mask.BeepOnError = true;            // предупреждение
			// Validating flags empty editors, and TextChanged recomputes the Connect button state
			// on every keystroke in any of the three editors.
			edit_Host.Validating += BaseEdit_IsEmpty_Validating;
			edit_Host.TextChanged += Edit_TextChanged;
			edit_Login.TextChanged += Edit_TextChanged;
			edit_Password.TextChanged += Edit_TextChanged;
			((Control)edit_Login).Validating += BaseEdit_IsEmpty_Validating;
			edit_Password.Validating += BaseEdit_IsEmpty_Validating;
			((RepositoryItemTextEdit)edit_Login.Properties).Mask.EditMask = string.Format("{0}{1}", "[^\\{\\}]", @"{0,}");
		}

		/// <summary>
		/// Возвращает сведения о подключении, введенные в контрол: адрес сервера и учетные данные.
		/// Пароль не возвращается, если не установлена галка сохранения учетных данных.
		/// </summary>
		/// <returns>
		/// Сведения о подключении, введенные в контрол.
		/// </returns>
		public RecentConnectionInfo GetConnectionInfo()
		{
			// Port 0 is stored here, and GetServerAddress ignores it and always connects on 2231.
			RecentConnectionInfo rcRes = new RecentConnectionInfo
			{
				Created = DateTime.UtcNow,
				Host = edit_Host.Text,
				Login = edit_Login.Text,
				Password = edit_Password.Text,
				WinAuth = radio_UseWinAuth.Checked,
				Port = 0
			};

			// The password is dropped unless the save checkbox is ticked, so a caller persisting
			// this result keeps no password.
			if (!checkbox_SaveAuthData.Checked)
			{
				rcRes.Password = null;
			}

			return rcRes;
		}

		/// <summary>
		/// Заполняет список серверов ранее использованными адресами.
		/// </summary>
		private void FillRecentServers()
		{
			// Both lists are cleared before reloading so that repeated calls do not pile up
			// duplicates.
			_recentConnections.Clear();
			edit_Host.Properties.Items.Clear();
			_recentConnections.AddRange(LoadRecentConnections());

			// Hosts are deduplicated in list order. For example, hostA/u1, hostB/u2, hostA/u3
			// gives the items hostA, hostB. Selecting index 0 changes the text, which runs
			// Host_TextChanged for that host.
			object[] itemsArray = _recentConnections.Select(s => s.Host).Distinct().Cast<object>().ToArray();
			if (itemsArray.Any())
			{
				edit_Host.Properties.Items.AddRange(itemsArray);
				edit_Host.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Обрабатывает нажатие на кнопку отключения. Извещает об отключении и разрешает редактирование контрола.
		/// </summary>
		/// <param name="obj">Объект, вызвавший событие.</param>
		/// <param name="e">Данные о событии.</param>
		private void DisconnectedEventHandler(object obj, EventArgs e)
		{
			// Listeners hear Disconnected before the editors are re-enabled.
			OnDisconnected();
			EnableControl(true);
		}

		/// <summary>
		/// Обрабатывает нажатие на кнопку "Подключиться". Пытается создать подключение к серверу с учетными данными,
		/// введеными в контрол.
		/// </summary>
		/// <param name="obj">Отправитель.</param>
		/// <param name="e">Данные события.</param>
		private void ConnectButtonClickEvent(object obj, EventArgs e)
		{
			Connect();
		}

		/// <summary>
		/// Пытается создать подключение к серверу с учетными данными, введеными в контрол.
		/// </summary>
		private void Connect()
		{
			// Raised before anything can fail, so every failure reported through Error follows a
			// started notification.
			OnAuthenticationStarted();
			try
			{
				// The address, credentials, loader creation and proxy attachment run synchronously
				// on the calling thread. Any exception here goes to the outer catch and OnError.
				NetServerAddress netServerAddress = GetServerAddress();
				Server obj = new ServerV5
				{
					Address = netServerAddress
				};
				IUserCredentials credentials = GetCredentials();
				IDataLoader loader = _dataLoaderCreator.Create(obj, credentials, 30000);
				// The cast throws InvalidCastException if the loader does not implement
				// Socks.IProxyable, and the outer catch reports it.
				new ShellProvider().ProxyProvider.AttachProxyTo((Socks.IProxyable)loader, ProxyTarget.Server);
				// Authorization runs on the thread pool so the UI stays responsive. Each UI update
				// inside goes through a helper that marshals with Invoke.
				Task.Factory.StartNew(delegate
				{
					try
					{
						DisableControlEvent();
						ServerErrorCode authorization = loader.Authorization();
						string text = authorization.ToString();
						// Zero means success. AuthorizationFailse maps to str_AuthError and
						// NetworkError to str_NoConnect, and any other code is reported by its
						// enum name.
						if (authorization != 0)
						{
							if (authorization == ServerErrorCode.AuthorizationFailse)
							{
								text = str_AuthError;
							}

							if (authorization == ServerErrorCode.NetworkError)
							{
								text = str_NoConnect;
							}

							OnError(text);
						}
						else
						{
							// Runs on the worker task. Its AddLoginToList step marshals itself
							// back to the UI thread.
							WriteToRecent();
							if (CanDisconnect)
							{
								EnableControl(false);
							}

							// The authorized loader is handed to OnAuthenticated only after the
							// recent list has been written.
							OnAuthenticated(loader);
						}
					}
					catch (Exception ex3)
					{
						// Exceptions thrown by Authorization or by the success path are reported
						// instead of being lost in the task.
						OnError(ex3.Message);
					}
					finally
					{
						// The layout is re-enabled even after a failure so the user can retry.
						EnableControlEvent();
					}
				});
			}
			catch (Exception ex)
			{
				OnError(ex.Message);
			}
		}

		/// <summary>
		/// Получает учетные данные, введеные в контрол.
		/// </summary>
		/// <returns>Учетные данные, введеные в контрол.</returns>
		private IUserCredentials GetCredentials()
		{
			// The text of both fields is passed whatever the state of the Windows-authentication
			// flag.
			return UserCredentialsCreator.CreateUserCredentials(radio_UseWinAuth.Checked, edit_Login.Text, edit_Password.Text, false);
		}

		/// <summary>
		/// Выполняет парсинг адреса сервера, введеного в контрол.
		/// </summary>
		/// <returns>Адрес сервера, введеного в контрол.</returns>
		private NetServerAddress GetServerAddress()
		{
			// The literal 2231 equals DefaultPort, and any port typed into the host text is not
			// parsed here.
			return new NetServerAddress(edit_Host.Text, 2231);
		}

		/// <summary>
		/// Отключает возможность редактирования текстовых полей и кнопку подключения.
		/// </summary>
		private void DisableControlEvent()
		{
			// Called from the worker task, so it re-enters itself on the UI thread and returns.
			// Disabling the whole layout control blocks every editor and both buttons at once.
			if (InvokeRequired)
			{
				Invoke(new Action(DisableControlEvent));
				return;
			}

			layoutControl_Main.Enabled = false;
		}

		/// <summary>Включает возможность редактирования текстовых полей и кнопку подключение.</summary>
		private void EnableControlEvent()
		{
			// Same marshalling as DisableControlEvent. This runs from the finally block after
			// every authorization attempt.
			if (InvokeRequired)
			{
				Invoke(new Action(EnableControlEvent));
				return;
			}

			layoutControl_Main.Enabled = true;
		}

		/// <summary>
		/// Меняет ConnectButton.Enabled в соответствии с состоянием контрола: true, если все поля контрола
		/// заполнены, и false в противном случае.
		/// </summary>
		protected void UpdateConnectEnabled()
		{
			// Runs full child validation on every text change, so error icons update while the
			// user types.
			button_Connect.Enabled = CheckValid();
		}

		/// <summary>
		/// Проверяет возможность подключения, заполненность полей и т.д.
		/// </summary>
		/// <returns>Возможно ли предпринять попытку подключения к серверу</returns>
		protected virtual bool CheckValid()
		{
			// Old errors are cleared first, so an icon disappears once its field is filled.
			// ValidateChildren then re-runs each Validating handler and returns false if any of
			// them sets Cancel.
			validationProvider_RegEx.ClearErrors();
			return ValidateChildren();
		}

		/// <summary>
		/// Обрабатывает изменение галки использования Windows-аутентификации.
		/// </summary>
		private void ComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Raised by the Windows-authentication checkbox. Credentials are refilled before
			// validation runs, so the button reflects the new field values.
			FillCredentialFields();
			UpdateConnectEnabled();
		}

		private void Edit_TextChanged(object sender, EventArgs e)
		{
			UpdateConnectEnabled();
		}

		/// <summary>
		/// Проверяем, заполнено ли поле при потере фокуса.
		/// </summary>
		/// <param name="sender">
		/// Объект, порождающий событие.
		/// </param>
		/// <param name="e">
		/// аргумент, содержащий информацию о событии.
		/// </param>
		protected void BaseEdit_IsEmpty_Validating(object sender, CancelEventArgs e)
		{
			// Senders that are not BaseEdit are ignored.
			BaseEdit edit = sender as BaseEdit;
			if (edit == null)
			{
				return;
			}

			// Disabled editors are skipped. For example, an empty login gets a critical
			// str_CantBeEmpty icon and Cancel, so ValidateChildren returns false and Connect stays
			// disabled.
			if (edit.Enabled && string.IsNullOrEmpty((string)edit.EditValue))
			{
				validationProvider_RegEx.SetError(edit, str_CantBeEmpty, ErrorType.Critical);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Этот обработчик используется для вызова подключения нажатием enter.
		/// </summary>
		/// <param name="sender">Вызвавший объект.</param>
		/// <param name="e">Информация о порожденном событии.</param>
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the host, login or password editor is consumed so the editor does not
			// process the key.
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				// It connects only when the button is enabled, giving Enter the same validation
				// gate as a click.
				if (button_Connect.Enabled == true)
				{
					Connect();
				}
			}
		}

		/// <summary>
		/// Метод, определяющий список ранее использованных адресов и учетных данных.
		/// </summary>
		private IEnumerable<RecentConnectionInfo> LoadRecentConnections()
		{
			// The storage is reloaded from recent.dat on every call and kept for later writes.
			_recentStorage = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + "\\recent.dat");
			// Subclasses can override GetRecentCollectionName to keep a separate list in the same
			// file.
			return RecentStorageExtenders.GetValues(_recentStorage, GetRecentCollectionName());
		}

		/// <summary>
		/// Записывает в список ранее использованных сочетаний адрес-учетные данные информацию
		/// о текущем сочетании.
		/// </summary>
		private void WriteToRecent()
		{
			// Nothing is recorded unless the save checkbox is ticked or Windows authentication is
			// chosen.
			if (!checkbox_SaveAuthData.Checked && !radio_UseWinAuth.Checked)
			{
				return;
			}

			string host = edit_Host.Text;
			string login = edit_Login.Text;
			// Removing the old host-and-login entry keeps one entry per pair. For example, logging
			// in as hostA/u1 turns [hostB/u2, hostA/u1] into [hostA/u1, hostB/u2].
			RecentConnectionInfo rcFind = _recentConnections.FirstOrDefault((RecentConnectionInfo s) => s.Host == host && s.Login == login);
			if (rcFind != null)
			{
				_recentConnections.Remove(rcFind);
			}

			RecentConnectionInfo rcCur = CreateConnectionInfo();
			_recentConnections.Insert(0, rcCur);
			// SaveRecent writes only the current entry to storage, through SetValues.
			SaveRecent();
			AddLoginToList(login);
		}

		/// <summary>
		/// Добавляет логин в список ранее использованных.
		/// </summary>
		/// <param name="login">Логин.</param>
		private void AddLoginToList(string login)
		{
			// Reached from the worker task. Invoke blocks that task until the list has been
			// updated on the UI thread.
			if (InvokeRequired)
			{
				Invoke(new Action(delegate
				{
					AddLoginToList(login);
				}));
			}
			else
			{
				// Blank logins are never added to the dropdown.
				if (string.IsNullOrWhiteSpace(login))
				{
					return;
				}

				if (!edit_Login.Properties.Items.Contains(login))
				{
					edit_Login.Properties.Items.Add(login);
				}
			}
		}

		/// <summary>
		/// Сохраняет текущее сочетание хоста и учетных данных в хранилище ранее использованных.
		/// </summary>
		private void SaveRecent()
		{
			RecentStorageExtenders.SetValues(_recentStorage, GetRecentCollectionName(), CreateConnectionInfo(), true);
		}

		/// <summary>Получает имя текущего набора.</summary>
		/// <returns>Имя текущего набора</returns>
		protected virtual string GetRecentCollectionName()
		{
			// Uses typeof(AuthControl), not GetType(), so subclasses share this collection unless
			// they override the method.
			return typeof(AuthControl).FullName;
		}

		/// <summary>
		/// Создает структуру RecentConnectionInfo, помещая в неё текущие адрессник, порт и учетные данные.
		/// </summary>
		/// <returns>Структура RecentConnectionInfo, соответствующая текущему состоянию контрола.</returns>
		private RecentConnectionInfo CreateConnectionInfo()
		{
			// Unlike GetConnectionInfo, this always includes the password text and does not set
			// WinAuth.
			return new RecentConnectionInfo
			{
				Created = DateTime.UtcNow,
				Host = edit_Host.Text,
				Login = edit_Login.Text,
				Password = edit_Password.Text,
				Port = 0
			};
		}

		/// <summary>
		/// Обрабатывает изменения состояния CheckBox checkbox_SaveAuthData. При снятии галки удаляет
		/// сохраненные данные текущего сочетания.
		/// </summary>
		/// <param name="sender">Отправитель.</param>
		/// <param name="e">Данные события.</param>
		private void CheckBox_SaveAuthDataCheckedChanged(object sender, EventArgs e)
		{
			// Only unticking acts. Ticking the box writes nothing until the next successful login.
			if (checkbox_SaveAuthData.Checked)
			{
				return;
			}

			// The entry is built from the current host, login and password and removed from
			// storage under the runtime type's full name. The current login is also removed from
			// the dropdown.
			RecentConnectionInfo rcCur = CreateConnectionInfo();
			RecentStorageExtenders.RemoveValues(_recentStorage, GetType().FullName, rcCur, true);
			_recentConnections.Remove(rcCur);
			edit_Login.Properties.Items.Remove(edit_Login.Text);
		}

		/// <summary>
		/// Обрабатывает изменение адреса сервера. Если не используется Windows-аутентификация, очищает поле
		/// имени пользователя и подставляет данные, сохраненные для этого адреса.
		/// </summary>
		/// <param name="sender">Отправитель.</param>
		/// <param name="e">Данные события.</param>
		private void Host_TextChanged(object sender, EventArgs e)
		{
			// With Windows authentication the login is left alone. Clearing the login first fires
			// the login TextChanged handler, which clears the password before FillCredentialFields
			// repopulates both.
			if (!radio_UseWinAuth.Checked)
			{
				edit_Login.Text = string.Empty;
				FillCredentialFields(edit_Host.Text);
			}
		}

		/// <summary>
		/// Обрабатывает изменение имени пользователя: очищает пароль и подставляет сохраненный.
		/// </summary>
		/// <param name="sender">Отправитель.</param>
		/// <param name="e">Аргументы события.</param>
		private void ComboBoxEdit_ButtonClick(object sender, EventArgs e)
		{
			// Wired to edit_Login.TextChanged, so it runs on every login change: the password is
			// cleared, then the saved one is looked up.
			edit_Password.Text = string.Empty;
			FillPassword(edit_Login.Text);
		}

		/// <summary>
		/// Заполняет список имен пользователей, ранее использованных для хоста, и подставляет сохраненный пароль.
		/// </summary>
		/// <param name="host">хост, по которому будут выбираться учетные данные</param>
		private void FillCredentialFields(string host)
		{
			// With no recent entries the fields are left untouched.
			if (!_recentConnections.Any())
			{
				return;
			}

			// Hosts are matched with ordinal string equality, so case and spacing must match
			// exactly.
			RecentConnectionInfo[] matches = _recentConnections.Where(s => s.Host == host).ToArray();
			if (matches.Any())
			{
				// Empty logins are left out of the list. Selecting index 0 sets the login text,
				// and FillPassword then looks up its password.
				object[] itemsArray = matches.Select(s => s.Login).Where(s => !string.IsNullOrEmpty(s)).Cast<object>().ToArray();
				edit_Login.Properties.Items.Clear();
				edit_Login.Properties.Items.AddRange(itemsArray);
				edit_Login.SelectedIndex = 0;
				FillPassword(edit_Login.Text);
				return;
			}

			// For an unknown host, the login, password and dropdown are all cleared.
			edit_Login.Text = null;
			edit_Password.Text = null;
			edit_Login.Properties.Items.Clear();
			edit_Login.SelectedIndex = -1;
		}

		/// <summary>
		/// Подставляет пароль, сохраненный для текущего хоста и указанного имени пользователя.
		/// </summary>
		/// <param name="login">Имя пользователя.</param>
		private void FillPassword(string login)
		{
			if (!_recentConnections.Any())
			{
				return;
			}

			string host = edit_Host.Text;
			// Takes the first entry matching both host and login, which is the most recent one
			// after WriteToRecent.
			RecentConnectionInfo info = _recentConnections.FirstOrDefault((RecentConnectionInfo s) => s.Host == host && s.Login == login);
			if (info == null)
			{
				edit_Password.Text = string.Empty;
				// If the box was ticked, unticking it here fires
				// CheckBox_SaveAuthDataCheckedChanged.
				checkbox_SaveAuthData.Checked = false;
				return;
			}

			edit_Password.Text = info.Password;
			// The checkbox mirrors whether a password was saved. For example, an entry with a null
			// Password leaves it unticked.
			checkbox_SaveAuthData.Checked = !string.IsNullOrEmpty(info.Password);
		}

		/// <summary>
		/// Извещает об изменении размеров контрола.
		/// </summary>
		protected virtual void OnChanged()
		{
			// Copying the delegate to a local avoids a race with unsubscription between the null
			// check and the call.
			EventHandler changedEvent = Changed;
			if (changedEvent != null)
			{
				changedEvent(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Извещает о том, что началось подключение к серверу.
		/// </summary>
		protected virtual void OnAuthenticationStarted()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(delegate
				{
					OnAuthenticationStarted();
				}));
				return;
			}

			EventHandler authenticationStartedEvent = AuthenticationStarted;
			if (authenticationStartedEvent != null)
			{
				authenticationStartedEvent(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Извещает о том, что при подключении к серверу возникла ошибка.
		/// </summary>
		/// <param name="message">Описание ошибки.</param>
		protected virtual void OnError(string message)
		{
			// Invoke blocks the worker task until the Error handlers finish, so the re-enable step
			// in the finally block runs after them.
			if (InvokeRequired)
			{
				Invoke(new Action(delegate
				{
					OnError(message);
				}));
				return;
			}

			EventHandler<ErrorEventArgs> errorEvent = Error;
			if (errorEvent != null)
			{
				errorEvent(this, new ErrorEventArgs(message));
			}
		}

		/// <summary>
		/// Вызывает событие Disconnected.
		/// </summary>
		protected virtual void OnDisconnected()
		{
			// Not marshalled, because it is raised from the Disconnect button's click on the UI
			// thread.
			EventHandler disconnectedEvent = Disconnected;
			if (disconnectedEvent != null)
			{
				disconnectedEvent(this, EventArgs.Empty);
			}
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
		/// Both Load and ParentChanged are hooked to AuthControl_Load. The Disconnect layout item
		/// starts with LayoutVisibility.Never.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			layoutControl_Main = new LayoutControl();
			radio_UseWinAuth = new CheckEdit();
			checkbox_SaveAuthData = new CheckEdit();
			edit_Password = new TextEdit();
			edit_Login = new ComboBoxEdit();
			edit_Host = new ComboBoxEdit();
			button_Disconnect = new SimpleButton();
			button_Connect = new SimpleButton();
			layoutControlGroup_Root = new LayoutControlGroup();
			layoutItem_Host = new LayoutControlItem();
			layoutItem_Login = new LayoutControlItem();
			layoutItem_Password = new LayoutControlItem();
			layoutItem_SaveAuthData = new LayoutControlItem();
			layoutItem_UseWinAuth = new LayoutControlItem();
			layoutItem_Disconnect = new LayoutControlItem();
			layoutItem_Connect = new LayoutControlItem();
			emptySpaceItem_Buttons = new EmptySpaceItem();
			validationProvider_RegEx = new DXErrorProvider(components);
			layoutGroup_Credentials = new LayoutControlGroup();
			layoutGroup_Options = new LayoutControlGroup();
			((ISupportInitialize)layoutControl_Main).BeginInit();
			layoutControl_Main.SuspendLayout();
			((ISupportInitialize)radio_UseWinAuth.Properties).BeginInit();
			((ISupportInitialize)checkbox_SaveAuthData.Properties).BeginInit();
			((ISupportInitialize)edit_Password.Properties).BeginInit();
			((ISupportInitialize)edit_Login.Properties).BeginInit();
			((ISupportInitialize)edit_Host.Properties).BeginInit();
			((ISupportInitialize)layoutControlGroup_Root).BeginInit();
			((ISupportInitialize)layoutItem_Host).BeginInit();
			((ISupportInitialize)layoutItem_Login).BeginInit();
			((ISupportInitialize)layoutItem_Password).BeginInit();
			((ISupportInitialize)layoutItem_SaveAuthData).BeginInit();
			((ISupportInitialize)layoutItem_UseWinAuth).BeginInit();
			((ISupportInitialize)layoutItem_Disconnect).BeginInit();
			((ISupportInitialize)layoutItem_Connect).BeginInit();
			((ISupportInitialize)emptySpaceItem_Buttons).BeginInit();
			((ISupportInitialize)validationProvider_RegEx).BeginInit();
			((ISupportInitialize)layoutGroup_Credentials).BeginInit();
			((ISupportInitialize)layoutGroup_Options).BeginInit();
			SuspendLayout();
			// 
			// layoutControl_Main
			// 
			layoutControl_Main.AllowCustomization = false;
			layoutControl_Main.AutoSize = true;
			layoutControl_Main.Controls.Add(radio_UseWinAuth);
			layoutControl_Main.Controls.Add(checkbox_SaveAuthData);
			layoutControl_Main.Controls.Add(edit_Password);
			layoutControl_Main.Controls.Add(edit_Login);
			layoutControl_Main.Controls.Add(edit_Host);
			layoutControl_Main.Controls.Add(button_Disconnect);
			layoutControl_Main.Controls.Add(button_Connect);
			layoutControl_Main.Dock = DockStyle.Top;
			layoutControl_Main.Location = new Point(0, 0);
			layoutControl_Main.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			layoutControl_Main.Name = "layoutControl_Main";
			layoutControl_Main.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(863, 447, 650, 400);
			layoutControl_Main.OptionsFocus.EnableAutoTabOrder = false;
			layoutControl_Main.Root = layoutControlGroup_Root;
			layoutControl_Main.Size = new Size(341, 100);
			layoutControl_Main.TabIndex = 0;
			// 
			// radio_UseWinAuth
			// 
			radio_UseWinAuth.AutoSizeInLayoutControl = true;
			radio_UseWinAuth.Location = new Point(5, 76);
			radio_UseWinAuth.Name = "radio_UseWinAuth";
			radio_UseWinAuth.Properties.Caption = "";
			radio_UseWinAuth.Size = new Size(137, 19);
			radio_UseWinAuth.StyleController = layoutControl_Main;
			radio_UseWinAuth.TabIndex = 5;
			radio_UseWinAuth.CheckedChanged += ComboBoxEdit_SelectedIndexChanged;
			// 
			// checkbox_SaveAuthData
			// 
			checkbox_SaveAuthData.AutoSizeInLayoutControl = true;
			checkbox_SaveAuthData.Location = new Point(5, 53);
			checkbox_SaveAuthData.Name = "checkbox_SaveAuthData";
			checkbox_SaveAuthData.Properties.Caption = "";
			checkbox_SaveAuthData.Size = new Size(122, 19);
			checkbox_SaveAuthData.StyleController = layoutControl_Main;
			checkbox_SaveAuthData.TabIndex = 4;
			checkbox_SaveAuthData.CheckedChanged += CheckBox_SaveAuthDataCheckedChanged;
			// 
			// edit_Password
			// 
			edit_Password.EditValue = "";
			validationProvider_RegEx.SetIconAlignment(edit_Password, ErrorIconAlignment.MiddleRight);
			edit_Password.Location = new Point(175, 29);
			edit_Password.Name = "edit_Password";
			edit_Password.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			edit_Password.Properties.EditValueChangedDelay = 400;
			edit_Password.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			edit_Password.Properties.NullValuePrompt = "";
			edit_Password.Properties.NullValuePromptShowForEmptyValue = true;
			edit_Password.Properties.ShowNullValuePromptWhenFocused = true;
			edit_Password.Properties.UseSystemPasswordChar = true;
			edit_Password.Size = new Size(161, 20);
			edit_Password.StyleController = layoutControl_Main;
			edit_Password.TabIndex = 3;
			edit_Password.KeyDown += OnKeyDown;
			// 
			// edit_Login
			// 
			edit_Login.EditValue = "";
			validationProvider_RegEx.SetIconAlignment(edit_Login, ErrorIconAlignment.MiddleRight);
			edit_Login.Location = new Point(5, 29);
			edit_Login.Name = "edit_Login";
			edit_Login.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			edit_Login.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			edit_Login.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.F5);
			edit_Login.Properties.EditValueChangedDelay = 400;
			edit_Login.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			edit_Login.Properties.NullValuePrompt = "";
			edit_Login.Properties.NullValuePromptShowForEmptyValue = true;
			edit_Login.Properties.ShowNullValuePromptWhenFocused = true;
			edit_Login.Size = new Size(161, 20);
			edit_Login.StyleController = layoutControl_Main;
			edit_Login.TabIndex = 2;
			edit_Login.TextChanged += ComboBoxEdit_ButtonClick;
			edit_Login.KeyDown += OnKeyDown;
			// 
			// edit_Host
			// 
			edit_Host.EditValue = "";
			validationProvider_RegEx.SetIconAlignment(edit_Host, ErrorIconAlignment.MiddleRight);
			edit_Host.Location = new Point(5, 5);
			edit_Host.Name = "edit_Host";
			edit_Host.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			edit_Host.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			edit_Host.Properties.EditValueChangedDelay = 400;
			edit_Host.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			edit_Host.Properties.NullValuePrompt = "";
			edit_Host.Properties.NullValuePromptShowForEmptyValue = true;
			edit_Host.Properties.ShowNullValuePromptWhenFocused = true;
			edit_Host.Size = new Size(331, 20);
			edit_Host.StyleController = layoutControl_Main;
			edit_Host.TabIndex = 1;
			edit_Host.TextChanged += Host_TextChanged;
			edit_Host.KeyDown += OnKeyDown;
			// 
			// button_Disconnect
			// 
			button_Disconnect.AutoWidthInLayoutControl = true;
			button_Disconnect.Location = new Point(182, 73);
			button_Disconnect.Name = "button_Disconnect";
			button_Disconnect.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			button_Disconnect.Size = new Size(81, 22);
			button_Disconnect.StyleController = layoutControl_Main;
			button_Disconnect.TabIndex = 6;
			button_Disconnect.Text = "";
			button_Disconnect.Click += DisconnectedEventHandler;
			// 
			// button_Connect
			// 
			button_Connect.AutoWidthInLayoutControl = true;
			button_Connect.Location = new Point(267, 73);
			button_Connect.Name = "button_Connect";
			button_Connect.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			button_Connect.Size = new Size(69, 22);
			button_Connect.StyleController = layoutControl_Main;
			button_Connect.TabIndex = 6;
			button_Connect.Text = "";
			button_Connect.Click += ConnectButtonClickEvent;
			// 
			// layoutControlGroup_Root
			// 
			layoutControlGroup_Root.CustomizationFormText = "";
			layoutControlGroup_Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlGroup_Root.GroupBordersVisible = false;
			layoutControlGroup_Root.Items.AddRange(new BaseLayoutItem[] { layoutItem_Disconnect, layoutItem_Connect, emptySpaceItem_Buttons, layoutGroup_Credentials, layoutGroup_Options });
			layoutControlGroup_Root.Name = "layoutControlGroup_Root";
			layoutControlGroup_Root.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			layoutControlGroup_Root.Size = new Size(341, 100);
			layoutControlGroup_Root.Text = "";
			layoutControlGroup_Root.TextVisible = false;
			// 
			// layoutItem_Host
			// 
			layoutItem_Host.Control = edit_Host;
			layoutItem_Host.CustomizationFormText = "";
			layoutItem_Host.Location = new Point(0, 0);
			layoutItem_Host.Name = "layoutItem_Host";
			layoutItem_Host.Size = new Size(335, 24);
			layoutItem_Host.Text = "";
			layoutItem_Host.TextSize = new Size(0, 0);
			layoutItem_Host.TextVisible = false;
			// 
			// layoutItem_Login
			// 
			layoutItem_Login.Control = edit_Login;
			layoutItem_Login.CustomizationFormText = "";
			layoutItem_Login.Location = new Point(0, 24);
			layoutItem_Login.Name = "layoutItem_Login";
			layoutItem_Login.Size = new Size(170, 24);
			layoutItem_Login.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 5, 0, 0);
			layoutItem_Login.Text = "";
			layoutItem_Login.TextSize = new Size(0, 0);
			layoutItem_Login.TextVisible = false;
			// 
			// layoutItem_Password
			// 
			layoutItem_Password.Control = edit_Password;
			layoutItem_Password.CustomizationFormText = "";
			layoutItem_Password.Location = new Point(170, 24);
			layoutItem_Password.Name = "layoutItem_Password";
			layoutItem_Password.Size = new Size(165, 24);
			layoutItem_Password.Text = "";
			layoutItem_Password.TextSize = new Size(0, 0);
			layoutItem_Password.TextVisible = false;
			// 
			// layoutItem_SaveAuthData
			// 
			layoutItem_SaveAuthData.Control = checkbox_SaveAuthData;
			layoutItem_SaveAuthData.CustomizationFormText = "";
			layoutItem_SaveAuthData.Location = new Point(0, 0);
			layoutItem_SaveAuthData.Name = "layoutItem_SaveAuthData";
			layoutItem_SaveAuthData.Size = new Size(141, 23);
			layoutItem_SaveAuthData.Text = "";
			layoutItem_SaveAuthData.TextSize = new Size(0, 0);
			layoutItem_SaveAuthData.TextVisible = false;
			// 
			// layoutItem_UseWinAuth
			// 
			layoutItem_UseWinAuth.Control = radio_UseWinAuth;
			layoutItem_UseWinAuth.ControlAlignment = ContentAlignment.BottomLeft;
			layoutItem_UseWinAuth.CustomizationFormText = "layoutItem_UseWinAuth";
			layoutItem_UseWinAuth.Location = new Point(0, 23);
			layoutItem_UseWinAuth.Name = "layoutItem_UseWinAuth";
			layoutItem_UseWinAuth.Size = new Size(141, 23);
			layoutItem_UseWinAuth.Text = "";
			layoutItem_UseWinAuth.TextSize = new Size(0, 0);
			layoutItem_UseWinAuth.TextVisible = false;
			layoutItem_UseWinAuth.TrimClientAreaToControl = false;
			// 
			// layoutItem_Disconnect
			// 
			layoutItem_Disconnect.Control = button_Disconnect;
			layoutItem_Disconnect.ControlAlignment = ContentAlignment.BottomRight;
			layoutItem_Disconnect.Location = new Point(177, 48);
			layoutItem_Disconnect.Name = "layoutItem_Disconnect";
			layoutItem_Disconnect.Size = new Size(85, 46);
			layoutItem_Disconnect.Text = "";
			layoutItem_Disconnect.TextSize = new Size(0, 0);
			layoutItem_Disconnect.TextVisible = false;
			layoutItem_Disconnect.TrimClientAreaToControl = false;
			layoutItem_Disconnect.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// layoutItem_Connect
			// 
			layoutItem_Connect.Control = button_Connect;
			layoutItem_Connect.ControlAlignment = ContentAlignment.BottomRight;
			layoutItem_Connect.CustomizationFormText = "";
			layoutItem_Connect.Location = new Point(262, 48);
			layoutItem_Connect.Name = "layoutItem_Connect";
			layoutItem_Connect.Size = new Size(73, 46);
			layoutItem_Connect.Text = "";
			layoutItem_Connect.TextSize = new Size(0, 0);
			layoutItem_Connect.TextVisible = false;
			layoutItem_Connect.TrimClientAreaToControl = false;
			// 
			// emptySpaceItem_Buttons
			// 
			emptySpaceItem_Buttons.AllowHotTrack = false;
			emptySpaceItem_Buttons.Location = new Point(141, 48);
			emptySpaceItem_Buttons.Name = "emptySpaceItem_Buttons";
			emptySpaceItem_Buttons.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			emptySpaceItem_Buttons.Size = new Size(36, 46);
			emptySpaceItem_Buttons.Text = "";
			emptySpaceItem_Buttons.TextSize = new Size(0, 0);
			// 
			// validationProvider_RegEx
			// 
			validationProvider_RegEx.ContainerControl = this;
			// 
			// layoutGroup_Credentials
			// 
			layoutGroup_Credentials.GroupBordersVisible = false;
			layoutGroup_Credentials.Items.AddRange(new BaseLayoutItem[] { layoutItem_Password, layoutItem_Host, layoutItem_Login });
			layoutGroup_Credentials.Location = new Point(0, 0);
			layoutGroup_Credentials.Name = "layoutGroup_Credentials";
			layoutGroup_Credentials.Size = new Size(335, 48);
			layoutGroup_Credentials.Text = "";
			layoutGroup_Credentials.TextVisible = false;
			// 
			// layoutGroup_Options
			// 
			layoutGroup_Options.GroupBordersVisible = false;
			layoutGroup_Options.Items.AddRange(new BaseLayoutItem[] { layoutItem_UseWinAuth, layoutItem_SaveAuthData });
			layoutGroup_Options.Location = new Point(0, 48);
			layoutGroup_Options.Name = "layoutGroup_Options";
			layoutGroup_Options.Size = new Size(141, 46);
			layoutGroup_Options.Text = "";
			layoutGroup_Options.TextVisible = false;
			// 
			// AuthControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoValidate = AutoValidate.EnableAllowFocusChange;
			Controls.Add(layoutControl_Main);
			Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			MinimumSize = new Size(250, 80);
			Name = "AuthControl";
			Size = new Size(341, 144);
			Load += AuthControl_Load;
			ParentChanged += AuthControl_Load;
			((ISupportInitialize)layoutControl_Main).EndInit();
			layoutControl_Main.ResumeLayout(false);
			((ISupportInitialize)radio_UseWinAuth.Properties).EndInit();
			((ISupportInitialize)checkbox_SaveAuthData.Properties).EndInit();
			((ISupportInitialize)edit_Password.Properties).EndInit();
			((ISupportInitialize)edit_Login.Properties).EndInit();
			((ISupportInitialize)edit_Host.Properties).EndInit();
			((ISupportInitialize)layoutControlGroup_Root).EndInit();
			((ISupportInitialize)layoutItem_Host).EndInit();
			((ISupportInitialize)layoutItem_Login).EndInit();
			((ISupportInitialize)layoutItem_Password).EndInit();
			((ISupportInitialize)layoutItem_SaveAuthData).EndInit();
			((ISupportInitialize)layoutItem_UseWinAuth).EndInit();
			((ISupportInitialize)layoutItem_Disconnect).EndInit();
			((ISupportInitialize)layoutItem_Connect).EndInit();
			((ISupportInitialize)emptySpaceItem_Buttons).EndInit();
			((ISupportInitialize)validationProvider_RegEx).EndInit();
			((ISupportInitialize)layoutGroup_Credentials).EndInit();
			((ISupportInitialize)layoutGroup_Options).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private IContainer components;
		private LayoutControlGroup layoutControlGroup_Root;
		private TextEdit edit_Password;
		private ComboBoxEdit edit_Login;
		private ComboBoxEdit edit_Host;
		private LayoutControlItem layoutItem_Host;
		private LayoutControlItem layoutItem_Login;
		private LayoutControlItem layoutItem_Password;
		private SimpleButton button_Connect;
		private CheckEdit checkbox_SaveAuthData;
		private LayoutControlItem layoutItem_SaveAuthData;
		private LayoutControlItem layoutItem_Connect;
		/// <summary>
		/// Shows str_CantBeEmpty icons at the middle right of each editor, and is cleared at the
		/// start of every CheckValid call.
		/// </summary>
		private DXErrorProvider validationProvider_RegEx;
		private LayoutControl layoutControl_Main;
		private CheckEdit radio_UseWinAuth;
		private LayoutControlItem layoutItem_UseWinAuth;
		private SimpleButton button_Disconnect;
		private LayoutControlItem layoutItem_Disconnect;
		private EmptySpaceItem emptySpaceItem_Buttons;
		private LayoutControlGroup layoutGroup_Credentials;
		private LayoutControlGroup layoutGroup_Options;
	}
}
