/*
 * Shows the stored proxy settings and the per-user proxy credential in a dialog, keeps the
 * editors' enabled state in step with the three radio choices and the chosen proxy version, and on
 * OK writes back only what changed. Load fills the editors from GlobalSettings and keeps both
 * loaded objects as snapshots. The OK click builds new objects from the editors and compares each
 * with its snapshot. Each changed object is serialized, encrypted and written to the per-system or
 * per-user file, then logged and announced through AppState. FormClosing stops an OK close while
 * "Set proxy" is chosen and validation fails.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using Polenter.Serialization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
	public class NetworkSettings : XtraForm
	{
		
		/// <summary>
		/// Settings as loaded; the OK handler compares against it to decide whether the per-system
		/// file is rewritten.
		/// </summary>
		private NetworkSetting settingsStart;

		
		/// <summary>
		/// Credential as loaded; the OK handler compares against it to decide whether the per-user
		/// file is rewritten.
		/// </summary>
		private NetworkLoginPasswordCredential credentialStart;

		
		private IContainer components;

		
		private LayoutControl layoutControlMain;

		
		private LayoutControlGroup layoutControlGroupMain;

		
		private SimpleButton simpleButtonOK;

		
		private SimpleButton simpleButtonCancel;

		
		private CheckedListBoxControl checkedListBoxControlUseProxyFor;

		
		private LookUpEdit lookUpEditProxyVersion;

		
		private TextEdit textEditPassword;

		
		private CheckEdit checkEditProxyUse;

		
		private CheckEdit checkEditProxyUseSystem;

		
		private TextEdit textEditLogin;

		
		private SpinEdit spinEditProxyPort;

		
		private TextEdit textEditProxyHost;

		
		private LayoutControlGroup layoutControlGroupProxyServerSettings;

		
		private LayoutControlItem layoutControlItemProxyUseSystem;

		
		private LayoutControlItem layoutControlItemProxyUse;

		
		private LayoutControlItem layoutControlItemProxyHost;

		
		private LayoutControlItem layoutControlItemProxyPort;

		
		private LayoutControlItem layoutControlItemLogin;

		
		private LayoutControlItem layoutControlItemPassword;

		
		private LayoutControlItem layoutControlItemProxyUseFor;

		
		private LayoutControlItem layoutControlItemProxyVersion;

		
		private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProviderMain;

		
		private CheckEdit checkEditDoNoUseProxy;

		
		private LayoutControlItem layoutControlItemUseNoProxy;

		
		private CheckEdit checkEditProxyUseWinAuth;

		
		private LayoutControlItem layoutControlItemUseWinAuth;

		/// <summary>
		/// True only while the "Set proxy" radio is checked; it gates the host, port, version,
		/// target list and credential editors.
		/// </summary>
		private bool proxyUseSelected
		{
			get
			{
				return this.checkEditProxyUse.Checked;
			}
		}

		/// <summary>
		/// Falls back to GWTProxy when nothing is selected in the version editor.
		/// </summary>
		private ProxyVersion selectedProxyVersion
		{
			get
			{
				object obj = this.lookUpEditProxyVersion.EditValue;
				if (obj == null)
				{
					obj = ProxyVersion.GWTProxy;
				}
				return (ProxyVersion)obj;
			}
		}

		
		/// <summary>
		/// Becomes the version editor's data source in Load, and its length sets DropDownRows so
		/// all three entries show without scrolling.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] proxyVersionComboBoxItems = new LookUpEditItem[]
		{
			new LookUpEditItem(ProxyVersion.Socks4, StringDecoder.DecodeString("", 63422)),
			new LookUpEditItem(ProxyVersion.Socks5, StringDecoder.DecodeString("", 59751)),
			new LookUpEditItem(ProxyVersion.GWTProxy, StringDecoder.DecodeString("", 58612))
		};

		
		/// <summary>
		/// Each Value is a ProxyTarget used as a flag; Load rebuilds the target checklist from this
		/// array, replacing the items set in the designer.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] proxyTargetItems = new LookUpEditItem[]
		{
			new LookUpEditItem(ProxyTarget.gromada, StringDecoder.DecodeString("", 61411)),
			new LookUpEditItem(ProxyTarget.gpp, StringDecoder.DecodeString("", 61636)),
			new LookUpEditItem(ProxyTarget.updateAgControls, StringDecoder.DecodeString("", 62224)),
			new LookUpEditItem(ProxyTarget.powersoft, StringDecoder.DecodeString("", 58740)),
			new LookUpEditItem(ProxyTarget.autoGRAPH, StringDecoder.DecodeString("", 60160)),
			new LookUpEditItem(ProxyTarget.setupEmail, StringDecoder.DecodeString("", 59708))
		};

		#region settings updating

		/// <summary>
		/// Only builds the controls; stored values are read in Load.
		/// </summary>
		public NetworkSettings()
		{
			this.InitializeComponent();
		}
		
		private void NetworkSettings_Load(object sender, EventArgs e)
		{
			// In the designer there are no stored settings to read, so nothing is loaded.
			if (!base.DesignMode)
			{
				settingsStart = AutoGRAPHShell.UI.Classes.GlobalSettings.LoadNetworkSetting();
				this.lookUpEditProxyVersion.Properties.DropDownRows = this.proxyVersionComboBoxItems.Length;
				((RepositoryItemLookUpEditBase)this.lookUpEditProxyVersion.Properties).DataSource = this.proxyVersionComboBoxItems;
				// The three radios share RadioGroupIndex 1, so checking one clears the others, and
				// their CheckedChanged handler then sets the enabled state; UseSystemProxy counts
				// only when UseProxy is true.
				if (this.settingsStart.UseProxy)
				{
					if (this.settingsStart.UseSystemProxy)
					{
						this.checkEditProxyUseSystem.Checked = true;
					}
					else
					{
						this.checkEditProxyUse.Checked = true;
					}
				}
				else
				{
					this.checkEditDoNoUseProxy.Checked = true;
				}
				this.textEditProxyHost.Text = this.settingsStart.ProxyHost;
				this.spinEditProxyPort.Value = (decimal)this.settingsStart.ProxyPort;
				this.lookUpEditProxyVersion.EditValue = this.settingsStart.ProxyVersion;
				this.checkedListBoxControlUseProxyFor.Items.Clear();
				foreach (LookUpEditItem lookUpEditItem in this.proxyTargetItems)
				{
					// An item starts checked when its flag is set in UseProxyFor, e.g.
					// gromada|autoGRAPH checks exactly those two items.
					this.checkedListBoxControlUseProxyFor.Items.Add(lookUpEditItem.Value, lookUpEditItem.Display, this.settingsStart.UseProxyFor.HasFlag((Enum)lookUpEditItem.Value) ? CheckState.Checked : CheckState.Unchecked, true);
				}
				this.credentialStart = AutoGRAPHShell.UI.Classes.GlobalSettings.GetNetworkCredentialOrDefault();
				this.checkEditProxyUseWinAuth.Checked = this.credentialStart.WinAuth;
				this.textEditLogin.Text = this.credentialStart.Login;
				this.textEditPassword.Text = this.credentialStart.Password;
			}
		}

		/// <summary>
		/// Shared CheckedChanged handler of all three radios. The Windows-auth box is updated first
		/// because it may be cleared, and the login and password state depends on it.
		/// </summary>
		private void setNetworkSetting_EditValueChanged(object sender, EventArgs e)
		{
			this.lookUpEditProxyVersion.Enabled = this.proxyUseSelected;
			this.textEditProxyHost.Enabled = this.proxyUseSelected;
			this.spinEditProxyPort.Enabled = this.proxyUseSelected;
			this.checkedListBoxControlUseProxyFor.Enabled = this.proxyUseSelected;
			this.setCheckEditProxyUseWinAuth();
			this.textEditPassword.Enabled = (this.textEditLogin.Enabled = (this.proxyUseSelected && !this.checkEditProxyUseWinAuth.Checked));
			if (this.textEditProxyHost.Enabled)
			{
				this.textEditProxyHost.Focus();
			}
		}

		/// <summary>
		/// Wired to the Windows-auth box: login and password stay editable only with "Set proxy"
		/// chosen and Windows authentication off.
		/// </summary>
		private void checkEditProxyUse_CheckedChanged(object sender, EventArgs e)
		{
			bool checked2 = this.checkEditProxyUse.Checked;
			this.textEditLogin.Enabled = (this.textEditPassword.Enabled = (checked2 && !this.checkEditProxyUseWinAuth.Checked));
		}
		
		/// <summary>
		/// Only an OK close with "Set proxy" chosen runs the rules on host (not blank), port
		/// (greater than 0) and version; Cancel always closes.
		/// </summary>
		private void NetworkSettings_FormClosing(object sender, FormClosingEventArgs e)
		{
			DialogResult dialogResult = base.DialogResult;
			if (dialogResult == DialogResult.OK && this.checkEditProxyUse.Checked && !this.dxValidationProviderMain.Validate())
			{
				e.Cancel = true;
				this.textEditProxyHost.Focus();
			}
		}

		private void simpleButtonApply_Click(object sender, EventArgs e)
		{
			// Settings that fail the check are not kept: the closing check keeps the window open for them.
			if (this.checkEditProxyUse.Checked && !this.dxValidationProviderMain.Validate())
				return;
			// Radios map as: "Do not use proxy" gives UseProxy false; "Use system proxy" gives
			// UseProxy and UseSystemProxy true; "Set proxy" gives UseProxy true and UseSystemProxy
			// false. Host, port and version are taken in every case.
			NetworkSetting networkSetting = new NetworkSetting
			{
				ProxyHost = this.textEditProxyHost.Text,
				ProxyPort = (int)this.spinEditProxyPort.Value,
				ProxyVersion = this.selectedProxyVersion,
				// Filter only checked proxy traffic
				UseProxyFor =
					this.checkedListBoxControlUseProxyFor
						.Items
						.Cast<CheckedListBoxItem>()
						.Where(item => item.CheckState == CheckState.Checked)
						.Aggregate((ProxyTarget)0, (a, item) => a | (ProxyTarget)item.Value),
				UseSystemProxy = this.checkEditProxyUseSystem.Checked,
				UseProxy = !this.checkEditDoNoUseProxy.Checked
			};
			// Records whether either file was written, so the log entry and the change notice fire
			// once for both.
			bool flag = false;
			if (!networkSetting.settingsEquals(this.settingsStart))
			{
				MemoryStream memoryStream = new MemoryStream();
				try
				{
					// The XML form is encrypted as a whole byte array and handed to
					// FileExtenders.WriteAsync for the per-system settings file.
					new SharpSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings).Serialize(networkSetting, memoryStream);
					FileExtenders.WriteAsync(EncryptHandler.Encrypt(memoryStream.ToArray()), AutoGRAPHShell.Classes.GlobalSettings.settingsFilePerSystem, null, true);
				}
				finally
				{
					if (memoryStream != null)
					{
						((IDisposable)memoryStream).Dispose();
					}
				}
				flag = true;
			}
			NetworkLoginPasswordCredential networkLoginPasswordCredential = new NetworkLoginPasswordCredential
			{
				WinAuth = checkEditProxyUseWinAuth.Checked,
				Login = this.textEditLogin.Text,
				Password = this.textEditPassword.Text
			};
			// The credential is compared and stored on its own, in the per-user file, so a login
			// change alone leaves the per-system file untouched.
			if (!networkLoginPasswordCredential.settingsEquals(this.credentialStart))
			{
				MemoryStream memoryStream = new MemoryStream();
				new SharpSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings).Serialize(networkLoginPasswordCredential, memoryStream);
				FileExtenders.WriteAsync(EncryptHandler.Encrypt(memoryStream.ToArray()), AutoGRAPHShell.Classes.GlobalSettings.settingsFilePerUser, null, true);
				flag = true;
			}
			if (flag)
			{
				// The entry joins the setting's text with the login; the password text is not part
				// of it.
				AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringDecoder.DecodeString("", 60846) + networkSetting + StringDecoder.DecodeString("", 59853) + networkLoginPasswordCredential.Login, Array.Empty<object>());
				// Listeners get the new setting object built from the editors.
				AppState.AppSettings.NetworkSettingsChangedInvoke(networkSetting, new NetworkCredential());
			}
		}

		/// <summary>
		/// Windows authentication is offered only for GWTProxy under "Set proxy"; picking another
		/// version also clears the box, which fires its CheckedChanged and re-enables login and
		/// password.
		/// </summary>
		private void setCheckEditProxyUseWinAuth()
		{
			this.checkEditProxyUseWinAuth.Enabled =
				(this.proxyUseSelected && this.selectedProxyVersion == ProxyVersion.GWTProxy);

			if (this.selectedProxyVersion != ProxyVersion.GWTProxy)
				this.checkEditProxyUseWinAuth.Checked = false;
		}

		/// <summary>
		/// EventHandler form of the method above, wired to the version editor's EditValueChanged.
		/// </summary>
		private void setCheckEditProxyUseWinAuth(object sender, EventArgs e)
		{
			this.setCheckEditProxyUseWinAuth();
		}

		#endregion

		#region designer

		/// <summary> 
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			// components holds the validation provider, so it is released with the form.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Код, автоматически созданный конструктором форм Windows

		/// <summary> 
		/// Обязательный метод для поддержки конструктора - не изменяйте 
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule2 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule3 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditProxyUseWinAuth = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDoNoUseProxy = new DevExpress.XtraEditors.CheckEdit();
            this.checkedListBoxControlUseProxyFor = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.lookUpEditProxyVersion = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.checkEditProxyUse = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditProxyUseSystem = new DevExpress.XtraEditors.CheckEdit();
            this.textEditLogin = new DevExpress.XtraEditors.TextEdit();
            this.spinEditProxyPort = new DevExpress.XtraEditors.SpinEdit();
            this.textEditProxyHost = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupProxyServerSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemProxyUseSystem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProxyUse = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProxyHost = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProxyPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProxyUseFor = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProxyVersion = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUseNoProxy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUseWinAuth = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.dxValidationProviderMain = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProxyUseWinAuth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDoNoUseProxy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlUseProxyFor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProxyVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProxyUse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProxyUseSystem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditProxyPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProxyHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupProxyServerSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyUseSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyUse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyUseFor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseNoProxy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseWinAuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderMain)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControlMain.Controls.Add(this.checkEditProxyUseWinAuth);
            this.layoutControlMain.Controls.Add(this.checkEditDoNoUseProxy);
            this.layoutControlMain.Controls.Add(this.checkedListBoxControlUseProxyFor);
            this.layoutControlMain.Controls.Add(this.lookUpEditProxyVersion);
            this.layoutControlMain.Controls.Add(this.textEditPassword);
            this.layoutControlMain.Controls.Add(this.checkEditProxyUse);
            this.layoutControlMain.Controls.Add(this.checkEditProxyUseSystem);
            this.layoutControlMain.Controls.Add(this.textEditLogin);
            this.layoutControlMain.Controls.Add(this.spinEditProxyPort);
            this.layoutControlMain.Controls.Add(this.textEditProxyHost);
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(483, 317);
            this.layoutControlMain.TabIndex = 0;
            // 
            // checkEditProxyUseWinAuth
            // 
            this.checkEditProxyUseWinAuth.Location = new System.Drawing.Point(15, 150);
            this.checkEditProxyUseWinAuth.Name = "checkEditProxyUseWinAuth";
            this.checkEditProxyUseWinAuth.Properties.Caption = "Windows Authentication";
            this.checkEditProxyUseWinAuth.Size = new System.Drawing.Size(453, 19);
            this.checkEditProxyUseWinAuth.StyleController = this.layoutControlMain;
            this.checkEditProxyUseWinAuth.TabIndex = 6;
            this.checkEditProxyUseWinAuth.CheckedChanged += new System.EventHandler(this.checkEditProxyUse_CheckedChanged);
            // 
            // checkEditDoNoUseProxy
            // 
            this.checkEditDoNoUseProxy.Location = new System.Drawing.Point(15, 33);
            this.checkEditDoNoUseProxy.Name = "checkEditDoNoUseProxy";
            this.checkEditDoNoUseProxy.Properties.Caption = "Do not use proxy";
            this.checkEditDoNoUseProxy.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditDoNoUseProxy.Properties.RadioGroupIndex = 1;
            this.checkEditDoNoUseProxy.Size = new System.Drawing.Size(453, 19);
            this.checkEditDoNoUseProxy.StyleController = this.layoutControlMain;
            this.checkEditDoNoUseProxy.TabIndex = 0;
            this.checkEditDoNoUseProxy.TabStop = false;
            this.checkEditDoNoUseProxy.CheckedChanged += new System.EventHandler(this.setNetworkSetting_EditValueChanged);
            // 
            // checkedListBoxControlUseProxyFor
            // 
            this.checkedListBoxControlUseProxyFor.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkedListBoxControlUseProxyFor.Enabled = false;
            this.checkedListBoxControlUseProxyFor.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(1, "GPP"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(2, "Gromada"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(4, "AutoGRAPH")});
            this.checkedListBoxControlUseProxyFor.Location = new System.Drawing.Point(15, 215);
            this.checkedListBoxControlUseProxyFor.Name = "checkedListBoxControlUseProxyFor";
            this.checkedListBoxControlUseProxyFor.Size = new System.Drawing.Size(453, 87);
            this.checkedListBoxControlUseProxyFor.StyleController = this.layoutControlMain;
            this.checkedListBoxControlUseProxyFor.TabIndex = 9;
            // 
            // lookUpEditProxyVersion
            // 
            this.lookUpEditProxyVersion.Enabled = false;
            this.lookUpEditProxyVersion.Location = new System.Drawing.Point(43, 126);
            this.lookUpEditProxyVersion.Name = "lookUpEditProxyVersion";
            this.lookUpEditProxyVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditProxyVersion.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Version")});
            this.lookUpEditProxyVersion.Properties.DisplayMember = "Display";
            this.lookUpEditProxyVersion.Properties.ShowFooter = false;
            this.lookUpEditProxyVersion.Properties.ShowHeader = false;
            this.lookUpEditProxyVersion.Properties.ShowLines = false;
            this.lookUpEditProxyVersion.Properties.ValueMember = "Value";
            this.lookUpEditProxyVersion.Size = new System.Drawing.Size(425, 20);
            this.lookUpEditProxyVersion.StyleController = this.layoutControlMain;
            this.lookUpEditProxyVersion.TabIndex = 5;
            conditionValidationRule.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.NotEquals;
            conditionValidationRule.ErrorText = "Value is empty";
            this.dxValidationProviderMain.SetValidationRule(this.lookUpEditProxyVersion, conditionValidationRule);
            this.lookUpEditProxyVersion.EditValueChanged += new System.EventHandler(this.setCheckEditProxyUseWinAuth);
            // 
            // textEditPassword
            // 
            this.textEditPassword.Enabled = false;
            this.textEditPassword.Location = new System.Drawing.Point(316, 173);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '*';
            this.textEditPassword.Size = new System.Drawing.Size(152, 20);
            this.textEditPassword.StyleController = this.layoutControlMain;
            this.textEditPassword.TabIndex = 8;
            // 
            // checkEditProxyUse
            // 
            this.checkEditProxyUse.Location = new System.Drawing.Point(15, 79);
            this.checkEditProxyUse.Name = "checkEditProxyUse";
            this.checkEditProxyUse.Properties.Caption = "Set proxy";
            this.checkEditProxyUse.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditProxyUse.Properties.RadioGroupIndex = 1;
            this.checkEditProxyUse.Size = new System.Drawing.Size(453, 19);
            this.checkEditProxyUse.StyleController = this.layoutControlMain;
            this.checkEditProxyUse.TabIndex = 2;
            this.checkEditProxyUse.TabStop = false;
            this.checkEditProxyUse.CheckedChanged += new System.EventHandler(this.setNetworkSetting_EditValueChanged);
            // 
            // checkEditProxyUseSystem
            // 
            this.checkEditProxyUseSystem.EditValue = true;
            this.checkEditProxyUseSystem.Location = new System.Drawing.Point(15, 56);
            this.checkEditProxyUseSystem.Name = "checkEditProxyUseSystem";
            this.checkEditProxyUseSystem.Properties.Caption = "Use system proxy";
            this.checkEditProxyUseSystem.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditProxyUseSystem.Properties.RadioGroupIndex = 1;
            this.checkEditProxyUseSystem.Size = new System.Drawing.Size(453, 19);
            this.checkEditProxyUseSystem.StyleController = this.layoutControlMain;
            this.checkEditProxyUseSystem.TabIndex = 1;
            this.checkEditProxyUseSystem.CheckedChanged += new System.EventHandler(this.setNetworkSetting_EditValueChanged);
            // 
            // textEditLogin
            // 
            this.textEditLogin.Enabled = false;
            this.textEditLogin.Location = new System.Drawing.Point(43, 173);
            this.textEditLogin.Name = "textEditLogin";
            this.textEditLogin.Size = new System.Drawing.Size(208, 20);
            this.textEditLogin.StyleController = this.layoutControlMain;
            this.textEditLogin.TabIndex = 7;
            // 
            // spinEditProxyPort
            // 
            this.spinEditProxyPort.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditProxyPort.Enabled = false;
            this.spinEditProxyPort.Location = new System.Drawing.Point(385, 102);
            this.spinEditProxyPort.Name = "spinEditProxyPort";
            this.spinEditProxyPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditProxyPort.Properties.IsFloatValue = false;
            this.spinEditProxyPort.Properties.Mask.EditMask = "N00";
            this.spinEditProxyPort.Size = new System.Drawing.Size(83, 20);
            this.spinEditProxyPort.StyleController = this.layoutControlMain;
            this.spinEditProxyPort.TabIndex = 4;
            conditionValidationRule2.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Greater;
            conditionValidationRule2.ErrorText = "Value is empty";
            conditionValidationRule2.Value1 = 0;
            this.dxValidationProviderMain.SetValidationRule(this.spinEditProxyPort, conditionValidationRule2);
            // 
            // textEditProxyHost
            // 
            this.textEditProxyHost.Enabled = false;
            this.textEditProxyHost.Location = new System.Drawing.Point(43, 102);
            this.textEditProxyHost.Name = "textEditProxyHost";
            this.textEditProxyHost.Size = new System.Drawing.Size(303, 20);
            this.textEditProxyHost.StyleController = this.layoutControlMain;
            this.textEditProxyHost.TabIndex = 3;
            conditionValidationRule3.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule3.ErrorText = "Value is empty";
            this.dxValidationProviderMain.SetValidationRule(this.textEditProxyHost, conditionValidationRule3);
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupProxyServerSettings});
            this.layoutControlGroupMain.Name = "layoutControlGroup1";
            this.layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.layoutControlGroupMain.Size = new System.Drawing.Size(483, 317);
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlGroupProxyServerSettings
            // 
            this.layoutControlGroupProxyServerSettings.CustomizationFormText = "Proxy server settings";
            this.layoutControlGroupProxyServerSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemProxyUseSystem,
            this.layoutControlItemProxyUse,
            this.layoutControlItemProxyHost,
            this.layoutControlItemProxyPort,
            this.layoutControlItemLogin,
            this.layoutControlItemPassword,
            this.layoutControlItemProxyUseFor,
            this.layoutControlItemProxyVersion,
            this.layoutControlItemUseNoProxy,
            this.layoutControlItemUseWinAuth});
            this.layoutControlGroupProxyServerSettings.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupProxyServerSettings.Name = "layoutControlGroupProxyServerSettings";
            this.layoutControlGroupProxyServerSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlGroupProxyServerSettings.Size = new System.Drawing.Size(471, 305);
            this.layoutControlGroupProxyServerSettings.Text = "Proxy server settings";
            // 
            // layoutControlItemProxyUseSystem
            // 
            this.layoutControlItemProxyUseSystem.Control = this.checkEditProxyUseSystem;
            this.layoutControlItemProxyUseSystem.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItemProxyUseSystem.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItemProxyUseSystem.Name = "layoutControlItem5";
            this.layoutControlItemProxyUseSystem.Size = new System.Drawing.Size(457, 23);
            this.layoutControlItemProxyUseSystem.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemProxyUseSystem.TextVisible = false;
            // 
            // layoutControlItemProxyUse
            // 
            this.layoutControlItemProxyUse.Control = this.checkEditProxyUse;
            this.layoutControlItemProxyUse.CustomizationFormText = "layoutControlItemUser";
            this.layoutControlItemProxyUse.Location = new System.Drawing.Point(0, 46);
            this.layoutControlItemProxyUse.Name = "layoutControlItemUser";
            this.layoutControlItemProxyUse.Size = new System.Drawing.Size(457, 23);
            this.layoutControlItemProxyUse.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemProxyUse.TextVisible = false;
            // 
            // layoutControlItemProxyHost
            // 
            this.layoutControlItemProxyHost.Control = this.textEditProxyHost;
            this.layoutControlItemProxyHost.CustomizationFormText = "Host:";
            this.layoutControlItemProxyHost.Location = new System.Drawing.Point(0, 69);
            this.layoutControlItemProxyHost.Name = "layoutControlItemProxyHost";
            this.layoutControlItemProxyHost.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemProxyHost.Text = "Host:";
            this.layoutControlItemProxyHost.TextSize = new System.Drawing.Size(25, 13);
            // 
            // layoutControlItemProxyPort
            // 
            this.layoutControlItemProxyPort.Control = this.spinEditProxyPort;
            this.layoutControlItemProxyPort.CustomizationFormText = "Port:";
            this.layoutControlItemProxyPort.Location = new System.Drawing.Point(335, 69);
            this.layoutControlItemProxyPort.MaxSize = new System.Drawing.Size(122, 0);
            this.layoutControlItemProxyPort.MinSize = new System.Drawing.Size(122, 24);
            this.layoutControlItemProxyPort.Name = "layoutControlItemProxyPort";
            this.layoutControlItemProxyPort.Size = new System.Drawing.Size(122, 24);
            this.layoutControlItemProxyPort.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemProxyPort.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            this.layoutControlItemProxyPort.Text = "Port:";
            this.layoutControlItemProxyPort.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemProxyPort.TextSize = new System.Drawing.Size(20, 13);
            this.layoutControlItemProxyPort.TextToControlDistance = 5;
            // 
            // layoutControlItemLogin
            // 
            this.layoutControlItemLogin.Control = this.textEditLogin;
            this.layoutControlItemLogin.CustomizationFormText = "Login";
            this.layoutControlItemLogin.Location = new System.Drawing.Point(0, 140);
            this.layoutControlItemLogin.Name = "layoutControlItemLogin";
            this.layoutControlItemLogin.Size = new System.Drawing.Size(240, 24);
            this.layoutControlItemLogin.Text = "Login";
            this.layoutControlItemLogin.TextSize = new System.Drawing.Size(25, 13);
            // 
            // layoutControlItemPassword
            // 
            this.layoutControlItemPassword.Control = this.textEditPassword;
            this.layoutControlItemPassword.CustomizationFormText = "Password";
            this.layoutControlItemPassword.Location = new System.Drawing.Point(240, 140);
            this.layoutControlItemPassword.Name = "layoutControlItemPassword";
            this.layoutControlItemPassword.Size = new System.Drawing.Size(217, 24);
            this.layoutControlItemPassword.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
            this.layoutControlItemPassword.Text = "Password";
            this.layoutControlItemPassword.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemPassword.TextSize = new System.Drawing.Size(46, 13);
            this.layoutControlItemPassword.TextToControlDistance = 5;
            // 
            // layoutControlItemProxyUseFor
            // 
            this.layoutControlItemProxyUseFor.Control = this.checkedListBoxControlUseProxyFor;
            this.layoutControlItemProxyUseFor.CustomizationFormText = "Use proxy for";
            this.layoutControlItemProxyUseFor.Location = new System.Drawing.Point(0, 164);
            this.layoutControlItemProxyUseFor.Name = "layoutControlItemProxyUseFor";
            this.layoutControlItemProxyUseFor.Size = new System.Drawing.Size(457, 109);
            this.layoutControlItemProxyUseFor.Text = "Use proxy for";
            this.layoutControlItemProxyUseFor.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItemProxyUseFor.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemProxyUseFor.TextSize = new System.Drawing.Size(70, 13);
            this.layoutControlItemProxyUseFor.TextToControlDistance = 5;
            // 
            // layoutControlItemProxyVersion
            // 
            this.layoutControlItemProxyVersion.Control = this.lookUpEditProxyVersion;
            this.layoutControlItemProxyVersion.CustomizationFormText = "Proxy version:";
            this.layoutControlItemProxyVersion.Location = new System.Drawing.Point(0, 93);
            this.layoutControlItemProxyVersion.Name = "layoutControlItemProxyVersion";
            this.layoutControlItemProxyVersion.Size = new System.Drawing.Size(457, 24);
            this.layoutControlItemProxyVersion.Text = "Proxy version:";
            this.layoutControlItemProxyVersion.TextSize = new System.Drawing.Size(25, 13);
            // 
            // layoutControlItemUseNoProxy
            // 
            this.layoutControlItemUseNoProxy.Control = this.checkEditDoNoUseProxy;
            this.layoutControlItemUseNoProxy.CustomizationFormText = "layoutControlItemUseNoProxy";
            this.layoutControlItemUseNoProxy.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemUseNoProxy.Name = "layoutControlItemUseNoProxy";
            this.layoutControlItemUseNoProxy.Size = new System.Drawing.Size(457, 23);
            this.layoutControlItemUseNoProxy.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUseNoProxy.TextVisible = false;
            // 
            // layoutControlItemUseWinAuth
            // 
            this.layoutControlItemUseWinAuth.Control = this.checkEditProxyUseWinAuth;
            this.layoutControlItemUseWinAuth.Location = new System.Drawing.Point(0, 117);
            this.layoutControlItemUseWinAuth.Name = "layoutControlItemUseWinAuth";
            this.layoutControlItemUseWinAuth.Size = new System.Drawing.Size(457, 23);
            this.layoutControlItemUseWinAuth.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUseWinAuth.TextVisible = false;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(317, 319);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 100;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonApply_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(401, 319);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 101;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // dxValidationProviderMain
            // 
            this.dxValidationProviderMain.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
            // 
            // NetworkSettings
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(484, 351);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.layoutControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 390);
            this.Name = "NetworkSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proxy server settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NetworkSettings_FormClosing);
            this.Load += new System.EventHandler(this.NetworkSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProxyUseWinAuth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDoNoUseProxy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControlUseProxyFor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProxyVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProxyUse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditProxyUseSystem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditProxyPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditProxyHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupProxyServerSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyUseSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyUse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyUseFor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseNoProxy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseWinAuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProviderMain)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
