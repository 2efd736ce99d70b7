using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using Polenter.Serialization;

namespace AutoGRAPHShell.UI
{
	public partial class NetworkSettings : XtraForm
	{
		private NetworkSetting currentSetting;

		private NetworkLoginPasswordCredential currentCredential;

		private IContainer components;

		private LayoutControl layoutControl;

		private LayoutControlGroup rootGroup;

		private SimpleButton okButton;

		private SimpleButton cancelButton;

		private CheckedListBoxControl proxyTargetsListBox;

		private LookUpEdit proxyVersionLookUp;

		private TextEdit passwordEdit;

		private CheckEdit manualProxyCheck;

		private CheckEdit systemProxyCheck;

		private TextEdit loginEdit;

		private SpinEdit portEdit;

		private TextEdit hostEdit;

		private LayoutControlGroup settingsGroup;

		private LayoutControlItem systemProxyItem;

		private LayoutControlItem manualProxyItem;

		private LayoutControlItem hostItem;

		private LayoutControlItem portItem;

		private LayoutControlItem loginItem;

		private LayoutControlItem proxyVersionItem;

		private LayoutControlItem passwordItem;

		private LayoutControlItem proxyTargetsItem;

		private DXValidationProvider validationProvider;

		private CheckEdit noProxyCheck;

		private LayoutControlItem noProxyItem;

		private CheckEdit winAuthCheck;

		private LayoutControlItem winAuthItem;

		[Translatable]
		public LookUpEditItem[] proxyVersionComboBoxItems = new LookUpEditItem[3]
		{
			new LookUpEditItem(ProxyVersion.Socks4, StringResolver.Decode("", 60276)),
			new LookUpEditItem(ProxyVersion.Socks4A, StringResolver.Decode("", 62765)),
			new LookUpEditItem(ProxyVersion.Socks5, StringResolver.Decode("", 58142))
		};

		[Translatable]
		public LookUpEditItem[] proxyTargetItems = new LookUpEditItem[6]
		{
			new LookUpEditItem(ProxyTarget.LocalNetwork, StringResolver.Decode("", 63485)),
			new LookUpEditItem(ProxyTarget.HTTP, StringResolver.Decode("", 60372)),
			new LookUpEditItem(ProxyTarget.HTTPS, StringResolver.Decode("", 61396)),
			new LookUpEditItem(ProxyTarget.FTP, StringResolver.Decode("", 63632)),
			new LookUpEditItem(ProxyTarget.TCP, StringResolver.Decode("", 63129)),
			new LookUpEditItem(ProxyTarget.NetBIOS, StringResolver.Decode("", 61154))
		};

		private bool UseManualProxy => manualProxyCheck.Checked;

		private ProxyVersion SelectedProxyVersion
		{
			get
			{
				object editValue = proxyVersionLookUp.EditValue;
				if (editValue == null)
				{
					editValue = ProxyVersion.Socks5;
				}
				return (ProxyVersion)editValue;
			}
		}

		public NetworkSettings()
		{
			Init();
		}

		private void NetworkSettings_Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				currentSetting = AutoGRAPHShell.UI.Classes.GlobalSettings.GetNetworkSetting();
				proxyVersionLookUp.Properties.DataSource = proxyVersionComboBoxItems;
				proxyVersionLookUp.Properties.DropDownRows = proxyVersionComboBoxItems.Length;
				if (currentSetting.UseProxy)
				{
					if (currentSetting.UseSystemProxy)
					{
						systemProxyCheck.Checked = true;
					}
					else
					{
						manualProxyCheck.Checked = true;
					}
				}
				else
				{
					noProxyCheck.Checked = true;
				}
				hostEdit.Text = currentSetting.ProxyHost;
				portEdit.Value = currentSetting.ProxyPort;
				proxyVersionLookUp.EditValue = currentSetting.ProxyVersion;
				proxyTargetsListBox.Items.Clear();
				LookUpEditItem[] array = proxyTargetItems;
				foreach (LookUpEditItem lookUpEditItem in array)
				{
					proxyTargetsListBox.Items.Add(lookUpEditItem.Value, lookUpEditItem.Display, currentSetting.UseProxyFor.HasFlag((ProxyTarget)lookUpEditItem.Value) ? CheckState.Checked : CheckState.Unchecked, true);
				}
				currentCredential = AutoGRAPHShell.UI.Classes.GlobalSettings.GetNetworkCredential();
				winAuthCheck.Checked = currentCredential.WinAuth;
				loginEdit.Text = currentCredential.Login;
				passwordEdit.Text = currentCredential.Password;
			}
		}

		private void proxyVersionLookUp_EditValueChanged(object sender, EventArgs e)
		{
			UpdateWinAuthState();
		}

		private void winAuthCheck_CheckedChanged(object sender, EventArgs e)
		{
			loginEdit.Enabled = (passwordEdit.Enabled = manualProxyCheck.Checked && !winAuthCheck.Checked);
		}

		private void NetworkSettings_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (base.DialogResult == DialogResult.OK)
			{
				if (UseManualProxy && !validationProvider.Validate())
				{
					e.Cancel = true;
					hostEdit.Focus();
				}
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Settings that fail the check are not kept: the closing check keeps the window open for them.
			if (UseManualProxy && !validationProvider.Validate())
				return;
			NetworkSetting networkSetting = new NetworkSetting
			{
				ProxyHost = hostEdit.Text,
				ProxyPort = (int)portEdit.Value,
				ProxyVersion = SelectedProxyVersion,
				UseProxyFor = proxyTargetsListBox.Items.Cast<CheckedListBoxItem>().Where((CheckedListBoxItem item) => item.CheckState == CheckState.Checked).Aggregate((ProxyTarget)0, (ProxyTarget targets, CheckedListBoxItem item) => targets | (ProxyTarget)item.Value),
				UseSystemProxy = systemProxyCheck.Checked,
				UseProxy = !noProxyCheck.Checked
			};
			NetworkLoginPasswordCredential networkLoginPasswordCredential = new NetworkLoginPasswordCredential
			{
				WinAuth = winAuthCheck.Checked,
				Login = loginEdit.Text,
				Password = passwordEdit.Text
			};
			bool flag = false;
			if (!InstalledModuleExtenders.settingsEquals(networkSetting, currentSetting))
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					new SharpSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings).Serialize((object)networkSetting, (Stream)memoryStream);
					FileExtenders.WriteAsync(EncryptHandler.Encrypt(memoryStream.ToArray()), AutoGRAPHShell.Classes.GlobalSettings.settingsFilePerSystem, null, true);
				}
				flag = true;
			}
			if (!InstalledModuleExtenders.settingsEquals(networkLoginPasswordCredential, currentCredential))
			{
				using (MemoryStream memoryStream2 = new MemoryStream())
				{
					new SharpSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings).Serialize((object)networkLoginPasswordCredential, (Stream)memoryStream2);
					FileExtenders.WriteAsync(EncryptHandler.Encrypt(memoryStream2.ToArray()), AutoGRAPHShell.Classes.GlobalSettings.settingsFilePerUser, null, true);
				}
				flag = true;
			}
			if (flag)
			{
				AutoGRAPHShell.Classes.GlobalSettings.LogInfo(StringResolver.Decode("", 60801) + networkSetting?.ToString() + StringResolver.Decode("", 63727) + networkLoginPasswordCredential.Login, Array.Empty<object>());
				AppStartup.AppSettings.NetworkSettingsChangedInvoke(networkSetting, new NetworkCredential());
			}
		}

		private void UpdateWinAuthState()
		{
			winAuthCheck.Enabled = UseManualProxy && SelectedProxyVersion == ProxyVersion.Socks5;
			if (SelectedProxyVersion != ProxyVersion.Socks5)
			{
				winAuthCheck.Checked = false;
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

		private void Init()
		{
			components = new System.ComponentModel.Container();
			DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
			DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule2 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
			DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule3 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
			layoutControl = new DevExpress.XtraLayout.LayoutControl();
			winAuthCheck = new DevExpress.XtraEditors.CheckEdit();
			noProxyCheck = new DevExpress.XtraEditors.CheckEdit();
			proxyTargetsListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
			proxyVersionLookUp = new DevExpress.XtraEditors.LookUpEdit();
			passwordEdit = new DevExpress.XtraEditors.TextEdit();
			manualProxyCheck = new DevExpress.XtraEditors.CheckEdit();
			systemProxyCheck = new DevExpress.XtraEditors.CheckEdit();
			loginEdit = new DevExpress.XtraEditors.TextEdit();
			portEdit = new DevExpress.XtraEditors.SpinEdit();
			hostEdit = new DevExpress.XtraEditors.TextEdit();
			rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			settingsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			systemProxyItem = new DevExpress.XtraLayout.LayoutControlItem();
			manualProxyItem = new DevExpress.XtraLayout.LayoutControlItem();
			hostItem = new DevExpress.XtraLayout.LayoutControlItem();
			portItem = new DevExpress.XtraLayout.LayoutControlItem();
			loginItem = new DevExpress.XtraLayout.LayoutControlItem();
			passwordItem = new DevExpress.XtraLayout.LayoutControlItem();
			proxyTargetsItem = new DevExpress.XtraLayout.LayoutControlItem();
			noProxyItem = new DevExpress.XtraLayout.LayoutControlItem();
			winAuthItem = new DevExpress.XtraLayout.LayoutControlItem();
			proxyVersionItem = new DevExpress.XtraLayout.LayoutControlItem();
			okButton = new DevExpress.XtraEditors.SimpleButton();
			cancelButton = new DevExpress.XtraEditors.SimpleButton();
			validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(components);
			((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
			layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)winAuthCheck.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)noProxyCheck.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)proxyTargetsListBox).BeginInit();
			((System.ComponentModel.ISupportInitialize)proxyVersionLookUp.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)passwordEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)manualProxyCheck.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)systemProxyCheck.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)loginEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)portEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)hostEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)rootGroup).BeginInit();
			((System.ComponentModel.ISupportInitialize)settingsGroup).BeginInit();
			((System.ComponentModel.ISupportInitialize)systemProxyItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)manualProxyItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)hostItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)portItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)loginItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)passwordItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)proxyTargetsItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)noProxyItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)winAuthItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)proxyVersionItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)validationProvider).BeginInit();
			SuspendLayout();
			layoutControl.AllowCustomization = false;
			layoutControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			layoutControl.Controls.Add(winAuthCheck);
			layoutControl.Controls.Add(noProxyCheck);
			layoutControl.Controls.Add(proxyTargetsListBox);
			layoutControl.Controls.Add(proxyVersionLookUp);
			layoutControl.Controls.Add(passwordEdit);
			layoutControl.Controls.Add(manualProxyCheck);
			layoutControl.Controls.Add(systemProxyCheck);
			layoutControl.Controls.Add(loginEdit);
			layoutControl.Controls.Add(portEdit);
			layoutControl.Controls.Add(hostEdit);
			layoutControl.Location = new System.Drawing.Point(0, 0);
			layoutControl.Name = StringResolver.Decode("", 57542);
			layoutControl.Root = rootGroup;
			layoutControl.Size = new System.Drawing.Size(483, 317);
			layoutControl.TabIndex = 0;
			winAuthCheck.Location = new System.Drawing.Point(15, 150);
			winAuthCheck.Name = StringResolver.Decode("", 61069);
			winAuthCheck.Properties.Caption = StringResolver.Decode("", 60175);
			winAuthCheck.Size = new System.Drawing.Size(453, 19);
			winAuthCheck.StyleController = layoutControl;
			winAuthCheck.TabIndex = 6;
			winAuthCheck.CheckedChanged += new System.EventHandler(winAuthCheck_CheckedChanged);
			noProxyCheck.Location = new System.Drawing.Point(15, 33);
			noProxyCheck.Name = StringResolver.Decode("", 59452);
			noProxyCheck.Properties.Caption = StringResolver.Decode("", 60331);
			noProxyCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			noProxyCheck.Properties.RadioGroupIndex = 1;
			noProxyCheck.Size = new System.Drawing.Size(453, 19);
			noProxyCheck.StyleController = layoutControl;
			noProxyCheck.TabIndex = 0;
			noProxyCheck.TabStop = false;
			noProxyCheck.CheckedChanged += new System.EventHandler(proxyMode_CheckedChanged);
			proxyTargetsListBox.Cursor = System.Windows.Forms.Cursors.Default;
			proxyTargetsListBox.Enabled = false;
			proxyTargetsListBox.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[3]
			{
				new DevExpress.XtraEditors.Controls.CheckedListBoxItem(1, StringResolver.Decode("", 59207)),
				new DevExpress.XtraEditors.Controls.CheckedListBoxItem(2, StringResolver.Decode("", 63519)),
				new DevExpress.XtraEditors.Controls.CheckedListBoxItem(4, StringResolver.Decode("", 62976))
			});
			proxyTargetsListBox.Location = new System.Drawing.Point(15, 215);
			proxyTargetsListBox.Name = StringResolver.Decode("", 63133);
			proxyTargetsListBox.Size = new System.Drawing.Size(453, 87);
			proxyTargetsListBox.StyleController = layoutControl;
			proxyTargetsListBox.TabIndex = 9;
			proxyVersionLookUp.Enabled = false;
			proxyVersionLookUp.Location = new System.Drawing.Point(43, 126);
			proxyVersionLookUp.Name = StringResolver.Decode("", 59161);
			proxyVersionLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			proxyVersionLookUp.Properties.Columns.AddRange(new LookUpColumnInfo[1]
			{
				new LookUpColumnInfo(StringResolver.Decode("", 57627), StringResolver.Decode("", 61179))
			});
			proxyVersionLookUp.Properties.DisplayMember = StringResolver.Decode("", 57627);
			proxyVersionLookUp.Properties.ShowFooter = false;
			proxyVersionLookUp.Properties.ShowHeader = false;
			proxyVersionLookUp.Properties.ShowLines = false;
			proxyVersionLookUp.Properties.ValueMember = StringResolver.Decode("", 59253);
			proxyVersionLookUp.Size = new System.Drawing.Size(425, 20);
			proxyVersionLookUp.StyleController = layoutControl;
			proxyVersionLookUp.TabIndex = 5;
			conditionValidationRule.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.NotEquals;
			conditionValidationRule.ErrorText = StringResolver.Decode("", 60438);
			validationProvider.SetValidationRule(proxyVersionLookUp, conditionValidationRule);
			proxyVersionLookUp.EditValueChanged += new System.EventHandler(proxyVersionLookUp_EditValueChanged);
			passwordEdit.Enabled = false;
			passwordEdit.Location = new System.Drawing.Point(316, 173);
			passwordEdit.Name = StringResolver.Decode("", 61133);
			passwordEdit.Properties.PasswordChar = '*';
			passwordEdit.Size = new System.Drawing.Size(152, 20);
			passwordEdit.StyleController = layoutControl;
			passwordEdit.TabIndex = 8;
			manualProxyCheck.Location = new System.Drawing.Point(15, 79);
			manualProxyCheck.Name = StringResolver.Decode("", 60453);
			manualProxyCheck.Properties.Caption = StringResolver.Decode("", 58509);
			manualProxyCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			manualProxyCheck.Properties.RadioGroupIndex = 1;
			manualProxyCheck.Size = new System.Drawing.Size(453, 19);
			manualProxyCheck.StyleController = layoutControl;
			manualProxyCheck.TabIndex = 2;
			manualProxyCheck.TabStop = false;
			manualProxyCheck.CheckedChanged += new System.EventHandler(proxyMode_CheckedChanged);
			systemProxyCheck.EditValue = true;
			systemProxyCheck.Location = new System.Drawing.Point(15, 56);
			systemProxyCheck.Name = StringResolver.Decode("", 58955);
			systemProxyCheck.Properties.Caption = StringResolver.Decode("", 60059);
			systemProxyCheck.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			systemProxyCheck.Properties.RadioGroupIndex = 1;
			systemProxyCheck.Size = new System.Drawing.Size(453, 19);
			systemProxyCheck.StyleController = layoutControl;
			systemProxyCheck.TabIndex = 1;
			systemProxyCheck.CheckedChanged += new System.EventHandler(proxyMode_CheckedChanged);
			loginEdit.Enabled = false;
			loginEdit.Location = new System.Drawing.Point(43, 173);
			loginEdit.Name = StringResolver.Decode("", 61179);
			loginEdit.Size = new System.Drawing.Size(208, 20);
			loginEdit.StyleController = layoutControl;
			loginEdit.TabIndex = 7;
			portEdit.EditValue = 0m;
			portEdit.Enabled = false;
			portEdit.Location = new System.Drawing.Point(385, 102);
			portEdit.Name = StringResolver.Decode("", 57383);
			portEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			portEdit.Properties.IsFloatValue = false;
			portEdit.Properties.Mask.EditMask = StringResolver.Decode("", 62302);
			portEdit.Size = new System.Drawing.Size(83, 20);
			portEdit.StyleController = layoutControl;
			portEdit.TabIndex = 4;
			conditionValidationRule2.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.Greater;
			conditionValidationRule2.ErrorText = StringResolver.Decode("", 60438);
			conditionValidationRule2.Value1 = 0;
			validationProvider.SetValidationRule(portEdit, conditionValidationRule2);
			hostEdit.Enabled = false;
			hostEdit.Location = new System.Drawing.Point(43, 102);
			hostEdit.Name = StringResolver.Decode("", 60969);
			hostEdit.Size = new System.Drawing.Size(303, 20);
			hostEdit.StyleController = layoutControl;
			hostEdit.TabIndex = 3;
			conditionValidationRule3.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
			conditionValidationRule3.ErrorText = StringResolver.Decode("", 60438);
			validationProvider.SetValidationRule(hostEdit, conditionValidationRule3);
			rootGroup.CustomizationFormText = StringResolver.Decode("", 60508);
			rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			rootGroup.GroupBordersVisible = false;
			rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[1]
			{
				settingsGroup
			});
			rootGroup.Name = StringResolver.Decode("", 60508);
			rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
			rootGroup.Size = new System.Drawing.Size(483, 317);
			rootGroup.TextVisible = false;
			settingsGroup.CustomizationFormText = StringResolver.Decode("", 62693);
			settingsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[10]
			{
				systemProxyItem,
				manualProxyItem,
				hostItem,
				portItem,
				loginItem,
				passwordItem,
				proxyTargetsItem,
				noProxyItem,
				winAuthItem,
				proxyVersionItem
			});
			settingsGroup.Location = new System.Drawing.Point(0, 0);
			settingsGroup.Name = StringResolver.Decode("", 63361);
			settingsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
			settingsGroup.Size = new System.Drawing.Size(471, 305);
			settingsGroup.Text = StringResolver.Decode("", 62693);
			systemProxyItem.Control = systemProxyCheck;
			systemProxyItem.CustomizationFormText = StringResolver.Decode("", 62557);
			systemProxyItem.Location = new System.Drawing.Point(0, 23);
			systemProxyItem.Name = StringResolver.Decode("", 62557);
			systemProxyItem.Size = new System.Drawing.Size(457, 23);
			systemProxyItem.TextSize = new System.Drawing.Size(0, 0);
			systemProxyItem.TextVisible = false;
			manualProxyItem.Control = manualProxyCheck;
			manualProxyItem.CustomizationFormText = StringResolver.Decode("", 63432);
			manualProxyItem.Location = new System.Drawing.Point(0, 46);
			manualProxyItem.Name = StringResolver.Decode("", 63432);
			manualProxyItem.Size = new System.Drawing.Size(457, 23);
			manualProxyItem.TextSize = new System.Drawing.Size(0, 0);
			manualProxyItem.TextVisible = false;
			hostItem.Control = hostEdit;
			hostItem.CustomizationFormText = StringResolver.Decode("", 59884);
			hostItem.Location = new System.Drawing.Point(0, 69);
			hostItem.Name = StringResolver.Decode("", 62343);
			hostItem.Size = new System.Drawing.Size(335, 24);
			hostItem.Text = StringResolver.Decode("", 59884);
			hostItem.TextSize = new System.Drawing.Size(25, 13);
			portItem.Control = portEdit;
			portItem.CustomizationFormText = StringResolver.Decode("", 62712);
			portItem.Location = new System.Drawing.Point(335, 69);
			portItem.MaxSize = new System.Drawing.Size(122, 0);
			portItem.MinSize = new System.Drawing.Size(122, 24);
			portItem.Name = StringResolver.Decode("", 58671);
			portItem.Size = new System.Drawing.Size(122, 24);
			portItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			portItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
			portItem.Text = StringResolver.Decode("", 62712);
			portItem.TextAlignMode = TextAlignModeItem.CustomSize;
			portItem.TextSize = new System.Drawing.Size(20, 13);
			portItem.TextToControlDistance = 5;
			loginItem.Control = loginEdit;
			loginItem.CustomizationFormText = StringResolver.Decode("", 63193);
			loginItem.Location = new System.Drawing.Point(0, 140);
			loginItem.Name = StringResolver.Decode("", 58198);
			loginItem.Size = new System.Drawing.Size(240, 24);
			loginItem.Text = StringResolver.Decode("", 63193);
			loginItem.TextSize = new System.Drawing.Size(25, 13);
			passwordItem.Control = passwordEdit;
			passwordItem.CustomizationFormText = StringResolver.Decode("", 63398);
			passwordItem.Location = new System.Drawing.Point(240, 140);
			passwordItem.Name = StringResolver.Decode("", 59668);
			passwordItem.Size = new System.Drawing.Size(217, 24);
			passwordItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 0, 0);
			passwordItem.Text = StringResolver.Decode("", 63398);
			passwordItem.TextAlignMode = TextAlignModeItem.CustomSize;
			passwordItem.TextSize = new System.Drawing.Size(46, 13);
			passwordItem.TextToControlDistance = 5;
			proxyTargetsItem.Control = proxyTargetsListBox;
			proxyTargetsItem.CustomizationFormText = StringResolver.Decode("", 58762);
			proxyTargetsItem.Location = new System.Drawing.Point(0, 164);
			proxyTargetsItem.Name = StringResolver.Decode("", 63342);
			proxyTargetsItem.Size = new System.Drawing.Size(457, 109);
			proxyTargetsItem.Text = StringResolver.Decode("", 58762);
			proxyTargetsItem.TextAlignMode = TextAlignModeItem.CustomSize;
			proxyTargetsItem.TextLocation = Locations.Top;
			proxyTargetsItem.TextSize = new System.Drawing.Size(70, 13);
			proxyTargetsItem.TextToControlDistance = 5;
			noProxyItem.Control = noProxyCheck;
			noProxyItem.CustomizationFormText = StringResolver.Decode("", 58058);
			noProxyItem.Location = new System.Drawing.Point(0, 0);
			noProxyItem.Name = StringResolver.Decode("", 58058);
			noProxyItem.Size = new System.Drawing.Size(457, 23);
			noProxyItem.TextSize = new System.Drawing.Size(0, 0);
			noProxyItem.TextVisible = false;
			winAuthItem.Control = winAuthCheck;
			winAuthItem.Location = new System.Drawing.Point(0, 117);
			winAuthItem.Name = StringResolver.Decode("", 63270);
			winAuthItem.Size = new System.Drawing.Size(457, 23);
			winAuthItem.TextSize = new System.Drawing.Size(0, 0);
			winAuthItem.TextVisible = false;
			proxyVersionItem.Control = proxyVersionLookUp;
			proxyVersionItem.CustomizationFormText = StringResolver.Decode("", 60350);
			proxyVersionItem.Location = new System.Drawing.Point(0, 93);
			proxyVersionItem.Name = StringResolver.Decode("", 61679);
			proxyVersionItem.Size = new System.Drawing.Size(457, 24);
			proxyVersionItem.Text = StringResolver.Decode("", 60350);
			proxyVersionItem.TextSize = new System.Drawing.Size(25, 13);
			okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Location = new System.Drawing.Point(317, 319);
			okButton.Name = StringResolver.Decode("", 62226);
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 100;
			okButton.Text = StringResolver.Decode("", 60881);
			okButton.Click += new System.EventHandler(okButton_Click);
			cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(401, 319);
			cancelButton.Name = StringResolver.Decode("", 60586);
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 101;
			cancelButton.Text = StringResolver.Decode("", 58450);
			validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(484, 351);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Controls.Add(layoutControl);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(500, 390);
			Name = StringResolver.Decode("", 62492);
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = StringResolver.Decode("", 60337);
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(NetworkSettings_FormClosing);
			Load += new System.EventHandler(NetworkSettings_Load);
			((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
			layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)winAuthCheck.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)noProxyCheck.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)proxyTargetsListBox).EndInit();
			((System.ComponentModel.ISupportInitialize)proxyVersionLookUp.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)passwordEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)manualProxyCheck.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)systemProxyCheck.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)loginEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)portEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)hostEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)rootGroup).EndInit();
			((System.ComponentModel.ISupportInitialize)settingsGroup).EndInit();
			((System.ComponentModel.ISupportInitialize)systemProxyItem).EndInit();
			((System.ComponentModel.ISupportInitialize)manualProxyItem).EndInit();
			((System.ComponentModel.ISupportInitialize)hostItem).EndInit();
			((System.ComponentModel.ISupportInitialize)portItem).EndInit();
			((System.ComponentModel.ISupportInitialize)loginItem).EndInit();
			((System.ComponentModel.ISupportInitialize)passwordItem).EndInit();
			((System.ComponentModel.ISupportInitialize)proxyTargetsItem).EndInit();
			((System.ComponentModel.ISupportInitialize)noProxyItem).EndInit();
			((System.ComponentModel.ISupportInitialize)winAuthItem).EndInit();
			((System.ComponentModel.ISupportInitialize)proxyVersionItem).EndInit();
			((System.ComponentModel.ISupportInitialize)validationProvider).EndInit();
			ResumeLayout(false);
		}
	}
}
