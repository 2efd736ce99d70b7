/*
 * Builds a login dialog that collects a login, password and Windows-authentication choice for a
 * known host and port, and can test those credentials before the user confirms. The constructor
 * pre-fills the fields from a stored connection and from a list of login and password pairs. Edits
 * re-run validation, which enables or disables both the check button and the OK button. The
 * connection check calls IDataLoader.Authorization on a background task and shows a progress
 * panel; clicking that panel stops the wait, and the outcome is shown through LoadErrors.
 * GetConnectionInfo and GetRememberPassword return the result once the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.Utilities;
using AutoGRAPHShell.Utilities.Extensions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using Task = System.Threading.Tasks.Task;



namespace AutoGRAPHShell.UI.Controls {
   public partial class LoginForm : LoginFormBase {
      /// <summary>
      /// Shown when authorization returns any code other than Successful or Unauthorized.
      /// </summary>
      [Translatable]
      public string str_InvalidConnection = "Устройство отсутствует или связь с устройством отсутствует";
      [Translatable]
      public string str_InvalidCredentials = "Неверный логин или пароль";
      [Translatable]
      public string str_CorrectCredentials = "Соединение установлено";
      [Translatable]
      public string str_CheckingCredentials = "Проверка соединения...";

      /// <summary>
      /// Source of Host, Port and IsWeb for GetConnectionInfo; only login, password and WinAuth
      /// come from the editors.
      /// </summary>
      private readonly RecentConnectionInfo _connectionInfo;
      private readonly Func<RecentConnectionInfo, IDataLoader> _getDataLoader;
      /// <summary>
      /// Pairs of login (Item1, listed in cbLogin) and password (Item2, filled in when that login
      /// is picked); may be null.
      /// </summary>
      private readonly IList<Tuple<string, string>> _availableUsers;
      /// <summary>
      /// When true, OnLoad shows the invalid-credentials error as soon as the form loads.
      /// </summary>
      private readonly bool _authError;

      /// <summary>
      /// Task of the latest connection check; a new check starts only after this one has run to
      /// completion.
      /// </summary>
      private Task _checkTask;
      /// <summary>
      /// Signalled either by a click on the progress panel, which ends the wait, or by the check's
      /// continuation once it finishes.
      /// </summary>
      private readonly ManualResetEventSlim _connectionSet = new ManualResetEventSlim();
      private bool _withWinAuth;
      private Control _parentControl;

      private IContainer components;
      private TextEdit tePassword;
      private SimpleButton sbCheckConnection;
      private SimpleButton sbCancel;
      private DevExpress.XtraLayout.LayoutControl lcBase;
      private DevExpress.XtraLayout.LayoutControlGroup lcgBase;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
      private CheckEdit cbRememberPassword;
      private SimpleButton sbRefresh;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
      private CheckEdit cbUseWinAuth;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
      private ButtonEdit teIp;
      private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
      private DevExpress.XtraLayout.LayoutControlGroup lcgError;
      private DevExpress.XtraWaitForm.ProgressPanel ppPleaseWait;
      private DevExpress.XtraLayout.LayoutControlItem lciPleaseWait;
      private DevExpress.XtraEditors.ComboBoxEdit cbLogin;
      private TextEdit teError;
      private DevExpress.XtraLayout.LayoutControlItem liErrorMessage;
      protected Control ParentControl {
         get { return _parentControl; }
         set { _parentControl = value; }
      }

      /// <summary>
      /// Marked obsolete as an error so code cannot call it; its message marks it for translations,
      /// and it only builds the controls.
      /// </summary>
      [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
      [Obsolete("Для переводов", true)]
      public LoginForm() {
         InitializeForm();
      }

      /// <summary>
      /// Pre-fills the form from connectionInfo, which must not be null because LoadDeviceInfo and
      /// LoadUserInfo read it directly.
      /// </summary>
      [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
      public LoginForm(RecentConnectionInfo connectionInfo, Func<RecentConnectionInfo, IDataLoader> getDataLoader, IList<Tuple<string, string>> availableUsers, bool authError = false) {
         InitializeForm();

         _authError = authError;
         _getDataLoader = getDataLoader;
         _availableUsers = availableUsers;
         _connectionInfo = connectionInfo;
         if (_availableUsers != null)
            cbLogin.Properties.Items.AddRange(_availableUsers.Select(u=>u.Item1).ToArray());

         LoadDeviceInfo(_connectionInfo);
         LoadUserInfo(connectionInfo);
      }

      /// <summary>
      /// Wires the edit and validation handlers after the designer code has built the controls,
      /// then enables Windows authentication by default.
      /// </summary>
      private void InitializeForm() {
         InitializeComponent();
         tePassword.EditValueChanged += BaseEdit_TextChanged;
         tePassword.Validating += BaseEdit_IsEmpty_Validating;
         cbLogin.EditValueChanged += BaseEdit_TextChanged;
         cbLogin.Validating += BaseEdit_IsEmpty_Validating;
         cbLogin.KeyDown += TextEdit_DisableMask_KeyDown;
         // Gives teIp its container's background so it reads as a label rather than an editor.
         teIp.BackColor = teIp.Parent.BackColor;
         teIp.Text = String.Empty;
         tePassword.KeyDown += tePassword_KeyDown;
         AllowWinAuth = true;
      }

      protected override void Dispose(bool disposing) {
         if (disposing && components != null)
            components.Dispose();
         base.Dispose(disposing);
      }

      #region Layout
      /// <summary>
      /// Designer layout: the password and login editors fire EditValueChanged buffered, 400 ms
      /// after typing stops; the progress item starts hidden; Enter maps to the OK button and
      /// Escape to Cancel.
      /// </summary>
      private void InitializeComponent() {
         tePassword = new DevExpress.XtraEditors.TextEdit();
         lcBase = new DevExpress.XtraLayout.LayoutControl();
         ppPleaseWait = new DevExpress.XtraWaitForm.ProgressPanel();
         teIp = new DevExpress.XtraEditors.ButtonEdit();
         sbCheckConnection = new DevExpress.XtraEditors.SimpleButton();
         teError = new DevExpress.XtraEditors.TextEdit();
         sbRefresh = new DevExpress.XtraEditors.SimpleButton();
         cbRememberPassword = new DevExpress.XtraEditors.CheckEdit();
         sbCancel = new DevExpress.XtraEditors.SimpleButton();
         cbUseWinAuth = new DevExpress.XtraEditors.CheckEdit();
         cbLogin = new DevExpress.XtraEditors.ComboBoxEdit();
         lcgBase = new DevExpress.XtraLayout.LayoutControlGroup();
         lcgError = new DevExpress.XtraLayout.LayoutControlGroup();
         layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
         layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
         layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
         layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
         layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
         layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
         layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
         emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
         layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
         layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
         emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
         liErrorMessage = new DevExpress.XtraLayout.LayoutControlItem();
         lciPleaseWait = new DevExpress.XtraLayout.LayoutControlItem();
         ((System.ComponentModel.ISupportInitialize)DxErrorProvider).BeginInit();
         ((System.ComponentModel.ISupportInitialize)tePassword.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)lcBase).BeginInit();
         lcBase.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)teIp.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)teError.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)cbRememberPassword.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)cbUseWinAuth.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)cbLogin.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)lcgBase).BeginInit();
         ((System.ComponentModel.ISupportInitialize)lcgError).BeginInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
         ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
         ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
         ((System.ComponentModel.ISupportInitialize)liErrorMessage).BeginInit();
         ((System.ComponentModel.ISupportInitialize)lciPleaseWait).BeginInit();
         SuspendLayout();
         // 
         // tePassword
         // 
         DxErrorProvider.SetIconAlignment(tePassword, ErrorIconAlignment.MiddleRight);
         tePassword.Location = new Point(61, 96);
         tePassword.Name = "tePassword";
         tePassword.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
         tePassword.Properties.EditValueChangedDelay = 400;
         tePassword.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
         tePassword.Properties.PasswordChar = '•';
         tePassword.Size = new Size(214, 20);
         tePassword.StyleController = lcBase;
         tePassword.TabIndex = 12;
         tePassword.EditValueChanged += TextEdit_TextChanged;
         // 
         // lcBase
         // 
         lcBase.AllowCustomization = false;
         lcBase.AutoScroll = false;
         lcBase.Controls.Add(ppPleaseWait);
         lcBase.Controls.Add(teIp);
         lcBase.Controls.Add(sbCheckConnection);
         lcBase.Controls.Add(teError);
         lcBase.Controls.Add(tePassword);
         lcBase.Controls.Add(sbRefresh);
         lcBase.Controls.Add(cbRememberPassword);
         lcBase.Controls.Add(sbCancel);
         lcBase.Controls.Add(cbUseWinAuth);
         lcBase.Controls.Add(cbLogin);
         lcBase.Dock = DockStyle.Fill;
         lcBase.Location = new Point(5, 5);
         lcBase.Name = "lcBase";
         lcBase.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(815, 562, 912, 524);
         lcBase.Root = lcgBase;
         lcBase.Size = new Size(283, 220);
         lcBase.TabIndex = 4;
         lcBase.Text = "layoutControl1";
         // 
         // ppPleaseWait
         // 
         ppPleaseWait.Appearance.BackColor = Color.Transparent;
         ppPleaseWait.Appearance.Options.UseBackColor = true;
         ppPleaseWait.BarAnimationElementThickness = 2;
         ppPleaseWait.Caption = "Подождите...";
         ppPleaseWait.ContentAlignment = ContentAlignment.MiddleCenter;
         ppPleaseWait.Description = "Выполняется подключение к устройству";
         ppPleaseWait.Location = new Point(2, 202);
         ppPleaseWait.Name = "ppPleaseWait";
         ppPleaseWait.Size = new Size(279, 16);
         ppPleaseWait.StyleController = lcBase;
         ppPleaseWait.TabIndex = 101;
         ppPleaseWait.Click += progressPleaseWait_Click;
         // 
         // teIp
         // 
         teIp.Location = new Point(8, 50);
         teIp.Name = "teIp";
         teIp.Properties.AllowFocused = false;
         teIp.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
         teIp.Properties.Appearance.Options.UseBackColor = true;
         teIp.Properties.BorderStyle = BorderStyles.NoBorder;
         teIp.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
         teIp.Size = new Size(267, 18);
         teIp.StyleController = lcBase;
         teIp.TabIndex = 10;
         teIp.TabStop = false;
         teIp.TextChanged += ctrl_TextChanged;
         // 
         // sbCheckConnection
         // 
         sbCheckConnection.AutoWidthInLayoutControl = true;
         sbCheckConnection.Location = new Point(2, 176);
         sbCheckConnection.Name = "sbCheckConnection";
         sbCheckConnection.Padding = new Padding(7, 0, 7, 0);
         sbCheckConnection.Size = new Size(107, 22);
         sbCheckConnection.StyleController = lcBase;
         sbCheckConnection.TabIndex = 40;
         sbCheckConnection.Text = "Проверить подключение...";
         sbCheckConnection.Click += sbCheckConnection_Click;
         // 
         // teError
         // 
         teError.Location = new System.Drawing.Point(43, 2);
         teError.Name = "teError";
         teError.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
         teError.Properties.EditValueChangedDelay = 400;
         teError.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
         teError.Properties.ReadOnly = true;
         teError.Size = new Size(238, 20);
         teError.StyleController = lcBase;
         teError.TabIndex = 12;
         teError.EditValueChanged += TextEdit_TextChanged;
         // 
         // sbRefresh
         // 
         sbRefresh.AutoWidthInLayoutControl = true;
         sbRefresh.Location = new Point(185, 176);
         sbRefresh.Name = "sbRefresh";
         sbRefresh.Padding = new Padding(7, 0, 7, 0);
         sbRefresh.Size = new Size(37, 22);
         sbRefresh.StyleController = lcBase;
         sbRefresh.TabIndex = 49;
         sbRefresh.Text = "OK";
         sbRefresh.Click += sbRefresh_Click;
         // 
         // cbRememberPassword
         // 
         cbRememberPassword.Location = new Point(8, 120);
         cbRememberPassword.Name = "cbRememberPassword";
         cbRememberPassword.Properties.Caption = "Запомнить пароль";
         cbRememberPassword.Size = new Size(267, 19);
         cbRememberPassword.StyleController = lcBase;
         cbRememberPassword.TabIndex = 13;
         // 
         // sbCancel
         // 
         sbCancel.AutoWidthInLayoutControl = true;
         sbCancel.DialogResult = DialogResult.Cancel;
         sbCancel.Location = new Point(226, 176);
         sbCancel.Name = "sbCancel";
         sbCancel.Padding = new Padding(7, 0, 7, 0);
         sbCancel.Size = new Size(55, 22);
         sbCancel.StyleController = lcBase;
         sbCancel.TabIndex = 50;
         sbCancel.Text = "Отмена";
         // 
         // cbUseWinAuth
         // 
         cbUseWinAuth.Location = new Point(8, 143);
         cbUseWinAuth.Name = "cbUseWinAuth";
         cbUseWinAuth.Properties.Caption = "Windows-аутентификация";
         cbUseWinAuth.Size = new Size(267, 19);
         cbUseWinAuth.StyleController = lcBase;
         cbUseWinAuth.TabIndex = 14;
         cbUseWinAuth.CheckedChanged += cbLDAP_CheckedChanged;
         // 
         // DxErrorProvider
         // 
         DxErrorProvider.SetIconAlignment(cbLogin, ErrorIconAlignment.MiddleRight);
         // 
         // cbLogin
         // 
         cbLogin.Location = new Point(61, 72);
         cbLogin.Name = "cbLogin";
         cbLogin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
         cbLogin.Properties.Buttons.AddRange(new[]
         {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
         });
         cbLogin.Properties.EditValueChangedDelay = 400;
         cbLogin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
         cbLogin.Size = new Size(214, 20);
         cbLogin.StyleController = lcBase;
         cbLogin.TabIndex = 11;
         cbLogin.EditValueChanged += cbLogin_EditValueChanged;
         // 
         // lcgBase
         // 
         lcgBase.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
         lcgBase.GroupBordersVisible = false;
         lcgBase.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
         {
                     lcgError,
                     lciPleaseWait,
         });
         lcgBase.Name = "lcgBase";
         lcgBase.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         lcgBase.Size = new Size(283, 220);
         lcgBase.TextVisible = false;
         // 
         // lcgError
         // 
         lcgError.GroupBordersVisible = false;
         lcgError.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
         {
                     layoutControlItem2,
                     layoutControlGroup1,
                     emptySpaceItem1,
                     layoutControlItem3,
                     layoutControlItem1,
                     emptySpaceItem2,
                     liErrorMessage,
         });
         lcgError.Location = new System.Drawing.Point(0, 0);
         lcgError.Name = "layoutControlGroup1";
         lcgError.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         lcgError.Size = new System.Drawing.Size(283, 200);
         lcgError.Text = "layoutControlGroup1";
         lcgError.TextVisible = false;
         // 
         // layoutControlItem2
         // 
         layoutControlItem2.Control = sbCancel;
         layoutControlItem2.Location = new System.Drawing.Point(224, 174);
         layoutControlItem2.Name = "layoutControlItem2";
         layoutControlItem2.Size = new Size(59, 26);
         layoutControlItem2.Text = "layoutControlItem2";
         layoutControlItem2.TextSize = new Size(0, 0);
         layoutControlItem2.TextVisible = false;
         // 
         // layoutControlGroup1
         // 
         layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
         {
                     layoutControlItem5,
                     layoutControlItem6,
                     layoutControlItem7,
                     layoutControlItem8,
                     layoutControlItem9,
         });
         layoutControlGroup1.Location = new Point(0, 24);
         layoutControlGroup1.Name = "defaultgroup";
         layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
         layoutControlGroup1.Size = new Size(283, 146);
         layoutControlGroup1.Text = "defaultgroup";
         // 
         // layoutControlItem5
         // 
         layoutControlItem5.Control = cbUseWinAuth;
         layoutControlItem5.Location = new Point(0, 93);
         layoutControlItem5.Name = "layoutControlItem5";
         layoutControlItem5.Size = new Size(271, 23);
         layoutControlItem5.Text = "layoutControlItem5";
         layoutControlItem5.TextSize = new Size(0, 0);
         layoutControlItem5.TextVisible = false;
         // 
         // layoutControlItem6
         // 
         layoutControlItem6.Control = cbLogin;
         layoutControlItem6.Location = new Point(0, 22);
         layoutControlItem6.Name = "layoutControlItem6";
         layoutControlItem6.Size = new Size(271, 24);
         layoutControlItem6.Text = "Логин";
         layoutControlItem6.TextSize = new Size(50, 13);
         // 
         // layoutControlItem7
         // 
         layoutControlItem7.Control = teIp;
         layoutControlItem7.Location = new Point(0, 0);
         layoutControlItem7.Name = "layoutControlItem7";
         layoutControlItem7.Size = new Size(271, 22);
         layoutControlItem7.Text = "layoutControlItem7";
         layoutControlItem7.TextSize = new Size(0, 0);
         layoutControlItem7.TextVisible = false;
         // 
         // layoutControlItem8
         // 
         layoutControlItem8.Control = tePassword;
         layoutControlItem8.Location = new Point(0, 46);
         layoutControlItem8.Name = "layoutControlItem8";
         layoutControlItem8.Size = new Size(271, 24);
         layoutControlItem8.Text = "IP устройства";
         layoutControlItem8.TextSize = new Size(50, 13);
         // 
         // layoutControlItem9
         // 
         layoutControlItem9.Control = cbRememberPassword;
         layoutControlItem9.Location = new Point(0, 70);
         layoutControlItem9.Name = "layoutControlItem9";
         layoutControlItem9.Size = new Size(271, 23);
         layoutControlItem9.Text = "layoutControlItem9";
         layoutControlItem9.TextSize = new Size(0, 0);
         layoutControlItem9.TextVisible = false;
         // 
         // emptySpaceItem1
         // 
         emptySpaceItem1.AllowHotTrack = false;
         emptySpaceItem1.Location = new Point(0, 170);
         emptySpaceItem1.MinSize = new Size(1, 1);
         emptySpaceItem1.Name = "emptySpaceItem1";
         emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         emptySpaceItem1.Size = new Size(283, 4);
         emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         emptySpaceItem1.Text = "emptySpaceItem1";
         emptySpaceItem1.TextSize = new Size(0, 0);
         // 
         // layoutControlItem3
         // 
         layoutControlItem3.Control = sbCheckConnection;
         layoutControlItem3.Location = new System.Drawing.Point(0, 174);
         layoutControlItem3.Name = "layoutControlItem3";
         layoutControlItem3.Size = new Size(111, 26);
         layoutControlItem3.Text = "layoutControlItem3";
         layoutControlItem3.TextSize = new Size(0, 0);
         layoutControlItem3.TextVisible = false;
         // 
         // layoutControlItem1
         // 
         layoutControlItem1.Control = sbRefresh;
         layoutControlItem1.Location = new System.Drawing.Point(183, 174);
         layoutControlItem1.Name = "layoutControlItem1";
         layoutControlItem1.Size = new Size(41, 26);
         layoutControlItem1.Text = "layoutControlItem1";
         layoutControlItem1.TextSize = new Size(0, 0);
         layoutControlItem1.TextVisible = false;
         // 
         // emptySpaceItem2
         // 
         emptySpaceItem2.AllowHotTrack = false;
         emptySpaceItem2.Location = new Point(111, 174);
         emptySpaceItem2.MinSize = new Size(1, 1);
         emptySpaceItem2.Name = "emptySpaceItem2";
         emptySpaceItem2.Size = new Size(72, 26);
         emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         emptySpaceItem2.Text = "emptySpaceItem2";
         emptySpaceItem2.TextSize = new Size(0, 0);
         // 
         // liErrorMessage
         // 
         liErrorMessage.Control = teError;
         liErrorMessage.Location = new Point(0, 0);
         liErrorMessage.Name = "liErrorMessage";
         liErrorMessage.Size = new Size(283, 24);
         liErrorMessage.Text = "Ошибка";
         liErrorMessage.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
         liErrorMessage.TextSize = new Size(36, 13);
         liErrorMessage.TextToControlDistance = 5;
         // 
         // lciPleaseWait
         // 
         lciPleaseWait.Control = ppPleaseWait;
         lciPleaseWait.Location = new Point(0, 200);
         lciPleaseWait.MinSize = new Size(54, 20);
         lciPleaseWait.Name = "layoutControlItem4";
         lciPleaseWait.Size = new Size(283, 20);
         lciPleaseWait.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         lciPleaseWait.Text = "layoutControlItem4";
         lciPleaseWait.TextSize = new Size(0, 0);
         lciPleaseWait.TextVisible = false;
         lciPleaseWait.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
         // 
         // LoginForm
         // 
         AcceptButton = sbRefresh;
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         AutoValidate = AutoValidate.EnableAllowFocusChange;
         CancelButton = sbCancel;
         ClientSize = new Size(293, 230);
         Controls.Add(lcBase);
         FormBorderStyle = FormBorderStyle.FixedSingle;
         MaximizeBox = false;
         MaximumSize = new Size(309, 269);
         MinimizeBox = false;
         MinimumSize = new Size(309, 269);
         Name = nameof(LoginForm);
         Padding = new Padding(5);
         ShowIcon = false;
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         Text = "Вход";
         Load += OnLoad;
         Shown += OnShown;
         TextChanged += ctrl_TextChanged;
         ((System.ComponentModel.ISupportInitialize)DxErrorProvider).EndInit();
         ((System.ComponentModel.ISupportInitialize)tePassword.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)lcBase).EndInit();
         lcBase.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)teIp.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)teError.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)cbRememberPassword.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)cbUseWinAuth.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)cbLogin.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)lcgBase).EndInit();
         ((System.ComponentModel.ISupportInitialize)lcgError).EndInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
         ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
         ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
         ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
         ((System.ComponentModel.ISupportInitialize)liErrorMessage).EndInit();
         ((System.ComponentModel.ISupportInitialize)lciPleaseWait).EndInit();
         ResumeLayout(false);
      }
      #endregion
      #region States

      /// <summary>
      /// Switches the login input mask and enables the Windows-authentication checkbox; turning it
      /// off also unchecks that box.
      /// </summary>
      public bool AllowWinAuth {
         get { return _withWinAuth; }
         set {
            _withWinAuth = value;
            // With Windows authentication the mask accepts an optional leading delimiter before
            // the letters, digits, @, dot and underscore that are always allowed.
            cbLogin.Properties.Mask.EditMask = _withWinAuth ? ManualFullSchemeFileNameGenerator.DelimeterString + "?[a-zA-Z@._0-9]+" : "[a-zA-Z@._0-9]+";
            cbUseWinAuth.Enabled = _withWinAuth;
            if (!_withWinAuth)
               cbUseWinAuth.Checked = false;
         }
      }

      /// <summary>
      /// Writes the host, plus ":port" only when Port is positive, into teError; for example, host
      /// "srv" with port 8080 gives "srv:8080", and with port 0 just "srv".
      /// </summary>
      private void LoadDeviceInfo(RecentConnectionInfo connectionInfo) => teError.Text = $"{connectionInfo.Host}{(connectionInfo.Port > 0 ? ":" + connectionInfo.Port : String.Empty)}";

      /// <summary>
      /// For a Windows-auth connection, only the checkbox is set and the login and password stay
      /// empty; otherwise "remember password" is ticked exactly when a password is stored.
      /// </summary>
      private void LoadUserInfo(RecentConnectionInfo connectionInfo) {
         if (connectionInfo.WinAuth) {
            cbUseWinAuth.Checked = true;
            return;
         }

         cbLogin.Text = connectionInfo.Login;
         tePassword.Text = connectionInfo.Password ?? String.Empty;
         cbRememberPassword.Checked = !string.IsNullOrEmpty(connectionInfo.Password);
      }

      /// <summary>
      /// The credentials group must be enabled in addition to the base validation rules.
      /// </summary>
      protected override bool IsValid() => layoutControlGroup1.Enabled && base.IsValid();

      /// <summary>
      /// Intentionally does nothing for ReplacingItemError, so the call in OnLoad has no visible
      /// effect here.
      /// </summary>
      protected override void LoadErrors(ReplacingItemError error) { }

      /// <summary>
      /// Clearing teIp also hides its layout item through ctrl_TextChanged.
      /// </summary>
      protected override void ClearManualErrors() {
         teIp.Text = String.Empty;
         DxErrorProvider.ClearErrors();
      }

      /// <summary>
      /// The OK and check buttons share one validity rule.
      /// </summary>
      protected override void UpdateButtonsAvailable() {
         sbRefresh.Enabled = sbCheckConnection.Enabled = IsValid();
      }

      private void SetConnection() => _connectionSet.Set();

      /// <summary>
      /// Marshals to the UI thread when called from the check task, then swaps the main group for
      /// the progress panel.
      /// </summary>
      private void SetAuthStateChecking() {
         if (InvokeRequired) {
            Invoke(new Action(SetAuthStateChecking));
            return;
         }

         lcgError.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
         lciPleaseWait.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
      }

      /// <summary>
      /// Reverses SetAuthStateChecking; it is run from the check's continuation on a worker thread,
      /// hence the Invoke.
      /// </summary>
      private void SetAuthStateChecked() {
         if (InvokeRequired) {
            Invoke(new Action(SetAuthStateChecked));
            return;
         }

         lcgError.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
         lciPleaseWait.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
      }
      #endregion
      #region External
      /// <summary>
      /// Returns null when the form is invalid, so callers must handle null; Created is stamped
      /// with the local time at the moment of the call.
      /// </summary>
      public RecentConnectionInfo GetConnectionInfo() {
         return IsValid()
            ? new RecentConnectionInfo {
               Created = DateTime.Now,
               Host = _connectionInfo.Host,
               Port = _connectionInfo.Port,
               IsWeb = _connectionInfo.IsWeb,
               Login = cbLogin.Text,
               Password = tePassword.Text,
               WinAuth = cbUseWinAuth.Checked
            }
            : null;
      }
      public bool GetRememberPassword() => cbRememberPassword.Checked;
      #endregion
      #region Handlers

      /// <summary>
      /// OnLoad centers the form over ParentControl when it is set; for example, a 600x400 parent
      /// and a 309x269 form give the point (146, 66) in parent coordinates, because integer
      /// division makes 309/2 equal 154.
      /// </summary>
      private void OnLoad(object sender, EventArgs e) {
         ppPleaseWait.Caption = str_CheckingCredentials;
         UpdateButtonsAvailable();
         LoadErrors(Error);
         if (_authError)
            LoadErrors(str_InvalidCredentials, DXErrorProvider.ErrorType.Critical);
         // Resets the base error once it has been shown, so it is applied only on the first load.
         Error = ReplacingItemError.Undefined;
         if (ParentControl != null) {
            Location = ParentControl.PointToScreen(new Point(ParentControl.Size.Width / 2 - Size.Width / 2, ParentControl.Size.Height / 2 - Size.Height / 2));
         }
      }

      /// <summary>
      /// Focus goes to the checkbox under Windows authentication, to the login when it is blank or
      /// a password is already filled, and to the password only when a login exists without a
      /// password.
      /// </summary>
      private void OnShown(object sender, EventArgs e) {
         if (cbUseWinAuth.Checked) {
            cbUseWinAuth.Focus();
            return;
         }

         var login = (string)cbLogin.EditValue;
         var password = (string)tePassword.EditValue;

         if (string.IsNullOrWhiteSpace(login) || !string.IsNullOrEmpty(password)) {
            cbLogin.Focus();
            return;
         }

         tePassword.Focus();
      }

      private void tePassword_KeyDown(object sender, KeyEventArgs e) {
      }

      /// <summary>
      /// Windows authentication needs neither a login nor a password, so validation is skipped in
      /// that case.
      /// </summary>
      private void Login_Validating(object sender, CancelEventArgs e) {
         if (cbUseWinAuth.Checked)
            return;

         if (!cbLogin.DoValidate() || !tePassword.DoValidate())
            e.Cancel = true;
      }

      /// <summary>
      /// Hides the sender's layout item while its text is blank or whitespace, and shows it again
      /// once there is text.
      /// </summary>
      private void ctrl_TextChanged(object sender, EventArgs e) {

         var senderControl = sender as Control;

         if (senderControl == null)
            return;

         var ctrlItem = lcBase.GetItemByControl(senderControl);

         if (ctrlItem == null)
            return;

         ctrlItem.Visibility = string.IsNullOrWhiteSpace(senderControl.Text)
             ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never
             : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
      }

      /// <summary>
      /// When autocomplete picks a listed login, the password of the first pair with that login is
      /// filled in, and "remember password" follows whether that password is non-empty.
      /// </summary>
      private void cbLogin_EditValueChanged(object sender, EventArgs e) {
         if (cbLogin.Properties.AutoComplete && cbLogin.Properties.Items.Contains(cbLogin.EditValue)) {

            var user = _availableUsers?.FirstOrDefault(q => q.Item1.Equals(cbLogin.EditValue));

            if (user != null) {
               tePassword.EditValue = user.Item2;
               cbRememberPassword.Checked = !string.IsNullOrEmpty(user.Item2);
            }
         }

         UpdateButtonsAvailable();
      }

      private void TextEdit_TextChanged(object sender, EventArgs e) {
         UpdateButtonsAvailable();
      }

      /// <summary>
      /// A click on the progress panel sets the event, which ends the check's wait and discards its
      /// result.
      /// </summary>
      private void progressPleaseWait_Click(object sender, EventArgs e) {
         SetConnection();
      }

      /// <summary>
      /// Runs one credential check at a time: any earlier check task that has not run to completion
      /// makes the click a no-op.
      /// </summary>
      private void sbCheckConnection_Click(object sender, EventArgs e) {
         if (_checkTask != null && _checkTask.Status != TaskStatus.RanToCompletion)
            return;

         RecentConnectionInfo connInfo = GetConnectionInfo();

         if (connInfo == null)
            return;

         SetAuthStateChecking();

         // The loader is built on the UI thread from the current editor values, before the
         // background work starts.
         var dataLoader = _getDataLoader(connInfo);

         // Must be reset before the task starts, otherwise the wait below would end at once as if
         // the user had cancelled.
         _connectionSet.Reset();

         _checkTask = Task.Factory.StartNew(() => {
            var checkTask = Task.Factory.StartNew(() => dataLoader.Authorization());
            // Blocks until either authorization ends or the event is set; the helper task stays
            // blocked in Wait until the continuation sets the event.
            Task.WaitAny(checkTask, Task.Factory.StartNew(() => _connectionSet.Wait()));

            // A set event here means the panel was clicked, so no message is shown even though
            // Authorization may still be running.
            if (_connectionSet.IsSet)
               return;

            // Shows only the first inner exception; an empty exception list ends the check with no
            // message.
            if (checkTask.Status == TaskStatus.Faulted) {
               Exception ex = checkTask.Exception?.InnerExceptions.FirstOrDefault();

               if (ex == null)
                  return;

               XtraMessageBox.Show(ex.Message);
               return;
            }

            // Successful gives an information message, Unauthorized a critical one, and every
            // other code the no-device warning.
            ServerErrorCode result = checkTask.Result;

            if (result == ServerErrorCode.Successful) {
               LoadErrors(str_CorrectCredentials, DXErrorProvider.ErrorType.Information);
               return;
            }

            if (result == ServerErrorCode.Unauthorized) {
               LoadErrors(str_InvalidCredentials, DXErrorProvider.ErrorType.Critical);
               return;
            }

            LoadErrors(str_InvalidConnection, DXErrorProvider.ErrorType.Warning);
         }).ContinueWith(tsk => {
            // Releases the helper task still waiting on the event and restores the form, whichever
            // way the check ended.
            _connectionSet.Set();
            SetAuthStateChecked();
         });
      }

      /// <summary>
      /// Accepts the dialog only when the form is valid; otherwise the click does nothing and the
      /// form stays open.
      /// </summary>
      private void sbRefresh_Click(object sender, EventArgs e) {
         if (!IsValid())
            return;
         DialogResult = DialogResult.OK;
         Close();
      }
      #endregion
   }
}
