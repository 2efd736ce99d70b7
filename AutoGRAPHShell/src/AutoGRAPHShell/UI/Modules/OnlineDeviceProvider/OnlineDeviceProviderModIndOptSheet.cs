/*
 * Options sheet for a module: spin, check and lookup editors are bound by dotted property paths to
 * the binding source bs, and a grid lists saved host logins and passwords. On load it reads the
 * module's Options settings from Shell and turns their Saved map into a list of HostSetting rows
 * for the grid. Each committed row edit, single-row delete or clear-all rebuilds that map from the
 * whole list. Shell must be set before Load fires, because both the load and the save paths call
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	public class OnlineDeviceProviderModIndOptSheet : ModuleControl
	{
		public OnlineDeviceProviderModIndOptSheet()
		{
			this.InitializeComponent();
		}

		private void OnlineDeviceProviderModIndOptSheet_Load(object sender, EventArgs e)
		{
			// Nothing is read from the shell in the designer.
			if (!base.DesignMode)
			{
				this.lkupeREQUEST_PERIOD.Properties.DataSource = this.requestPeriodComboBoxItems;
				IAutoGRAPHSettings[] mySettings = this.Shell.GetMySettings(SettingsType.Options, ElementType.Module, default(Guid), InheritType.Default);
				// Only the first returned settings object is used; if it is missing or of another
				// type, the grid stays unbound and mSAVED_HOSTS stays null.
				ModIndViewSettings modIndViewSettings = (((mySettings != null) && (mySettings.Length >= 1)) ? (mySettings[0] as ModIndViewSettings) : null);
				// Sizing the drop-down to the item count lets all 13 periods show without
				// scrolling.
				this.lkupeREQUEST_PERIOD.Properties.DropDownRows = this.requestPeriodComboBoxItems.Length;
				if (modIndViewSettings != null)
				{
					this.mSAVED_HOSTS = (from l in modIndViewSettings.Saved
						select new HostSetting
						{
							Host = l.Key,
							Login = l.Value.User,
							Password = l.Value.Pass
						}).ToList<HostSetting>();
					this.bsSAVED_HOSTS.DataSource = this.mSAVED_HOSTS;
				}
			}
		}

		private void chkAFTER_REQUEST_INTERVAL_EDIT_CheckedChanged(object sender, EventArgs e)
		{
			// The interval spin editor is editable only while the checkbox is ticked.
			this.seAFTER_REQUEST_INTERVAL.Enabled = this.chkAFTER_REQUEST_INTERVAL_EDIT.Checked;
		}

		private void SaveDataFromSource()
		{
			IAutoGRAPHSettings[] mySettings = this.Shell.GetMySettings(SettingsType.Options, ElementType.Module, default(Guid), InheritType.Default);
			ModIndViewSettings modIndViewSettings = (((mySettings != null) && (mySettings.Length >= 1)) ? (mySettings[0] as ModIndViewSettings) : null);
			if (modIndViewSettings != null)
			{
				// The map is replaced, not merged, so removed rows vanish from the settings;
				// ToDictionary throws on a repeated Host. Host is read-only in the grid, so edits
				// cannot create one. Every row is stored with SavedPass set to true.
				modIndViewSettings.Saved = new SortedDictionary<string, ModIndSettingUserPass>(this.mSAVED_HOSTS.ToDictionary((HostSetting i) => i.Host, (HostSetting i) => new ModIndSettingUserPass
				{
					Pass = i.Password,
					SavedPass = true,
					User = i.Login
				}));
			}
		}

		/// <summary>
		/// Fires once a row edit is committed, so login and password changes reach the settings
		/// immediately.
		/// </summary>
		private void gridViewSAVED_HOSTS_RowUpdated(object sender, RowObjectEventArgs e)
		{
			this.SaveDataFromSource();
		}

		private void repositoryItemButtonEditSAVED_HOSTS_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			HostSetting hostSetting;
			// The close button in a password cell deletes the focused row, not necessarily the one
			// clicked.
			if ((hostSetting = this.gridViewSAVED_HOSTS.GetFocusedRow() as HostSetting) != null)
			{
				this.mSAVED_HOSTS.Remove(hostSetting);
				// A plain List raises no change events, so detaching and reattaching makes the
				// binding source re-read it.
				this.bsSAVED_HOSTS.DataSource = null;
				this.bsSAVED_HOSTS.DataSource = this.mSAVED_HOSTS;
				this.SaveDataFromSource();
			}
		}

		private void btnSAVED_CLEAR_ALL_Click(object sender, EventArgs e)
		{
			this.bsSAVED_HOSTS.DataSource = null;
			// A new list replaces the old one; saving it then writes an empty map.
			this.mSAVED_HOSTS = new List<HostSetting>();
			this.bsSAVED_HOSTS.DataSource = this.mSAVED_HOSTS;
			this.SaveDataFromSource();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Editor ranges are set here, for example timeout 10 to 1000 and reconnections 1 to 100;
		/// bindings use formatting so decimal spin values convert to the bound types.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.seRECEIVE_TIME = new DevExpress.XtraEditors.SpinEdit();
			this.lblREQUEST_PERIOD_EDIT = new DevExpress.XtraEditors.LabelControl();
			this.lblREPEAT_COUNTER_EDIT = new DevExpress.XtraEditors.LabelControl();
			this.chkAFTER_REQUEST_INTERVAL_EDIT = new DevExpress.XtraEditors.CheckEdit();
			this.lkupeREQUEST_PERIOD = new DevExpress.XtraEditors.LookUpEdit();
			this.lblCHK_AFTER_REQUEST_INTERVAL_EDIT = new DevExpress.XtraEditors.LabelControl();
			this.groupControlStart = new DevExpress.XtraEditors.GroupControl();
			this.seTIMEOUT = new DevExpress.XtraEditors.SpinEdit();
			this.lblTIMEOUT_EDIT = new DevExpress.XtraEditors.LabelControl();
			this.seSENSOR_POWER = new DevExpress.XtraEditors.SpinEdit();
			this.lblWATT_EDIT = new DevExpress.XtraEditors.LabelControl();
			this.seAFTER_REQUEST_INTERVAL = new DevExpress.XtraEditors.SpinEdit();
			this.seREPEAT_COUNTER = new DevExpress.XtraEditors.SpinEdit();
			this.gridControlSAVED_HISTS = new GridControl();
			this.bsSAVED_HOSTS = new BindingSource(this.components);
			this.gridViewSAVED_HOSTS = new GridView();
			this.gcSAVED_HOST = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcSAVED_LOGIN = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcSAVED_PASS = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemButtonEditSAVED_HOSTS = new RepositoryItemButtonEdit();
			this.btnSAVED_CLEAR_ALL = new DevExpress.XtraEditors.SimpleButton();
			((ISupportInitialize)this.bs).BeginInit();
			((ISupportInitialize)this.seRECEIVE_TIME.Properties).BeginInit();
			((ISupportInitialize)this.chkAFTER_REQUEST_INTERVAL_EDIT.Properties).BeginInit();
			((ISupportInitialize)this.lkupeREQUEST_PERIOD.Properties).BeginInit();
			((ISupportInitialize)this.groupControlStart).BeginInit();
			this.groupControlStart.SuspendLayout();
			((ISupportInitialize)this.seTIMEOUT.Properties).BeginInit();
			((ISupportInitialize)this.seSENSOR_POWER.Properties).BeginInit();
			((ISupportInitialize)this.seAFTER_REQUEST_INTERVAL.Properties).BeginInit();
			((ISupportInitialize)this.seREPEAT_COUNTER.Properties).BeginInit();
			((ISupportInitialize)this.gridControlSAVED_HISTS).BeginInit();
			((ISupportInitialize)this.bsSAVED_HOSTS).BeginInit();
			((ISupportInitialize)this.gridViewSAVED_HOSTS).BeginInit();
			((ISupportInitialize)this.repositoryItemButtonEditSAVED_HOSTS).BeginInit();
			base.SuspendLayout();
			this.seRECEIVE_TIME.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.seRECEIVE_TIME.DataBindings.Add(new Binding("EditValue", this.bs, "CHANNEL.RECEIVE-TIME", true));
			this.seRECEIVE_TIME.EditValue = new decimal(new int[]
			{
				2230,
				0,
				0,
				0
			});
			this.seRECEIVE_TIME.Location = new Point(224, 97);
			this.seRECEIVE_TIME.Margin = new Padding(0);
			this.seRECEIVE_TIME.Name = "seRECEIVE_TIME";
			this.seRECEIVE_TIME.Properties.Mask.EditMask = "d";
			this.seRECEIVE_TIME.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.seRECEIVE_TIME.Properties.MaxValue = new decimal(new int[]
			{
				65535,
				0,
				0,
				0
			});
			this.seRECEIVE_TIME.Properties.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.seRECEIVE_TIME.Size = new Size(46, 20);
			this.seRECEIVE_TIME.TabIndex = 4;
			this.lblREQUEST_PERIOD_EDIT.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblREQUEST_PERIOD_EDIT.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.lblREQUEST_PERIOD_EDIT.Location = new Point(6, 97);
			this.lblREQUEST_PERIOD_EDIT.Margin = new Padding(0);
			this.lblREQUEST_PERIOD_EDIT.Name = "lblREQUEST_PERIOD_EDIT";
			this.lblREQUEST_PERIOD_EDIT.Size = new Size(215, 20);
			this.lblREQUEST_PERIOD_EDIT.TabIndex = 7;
			this.lblREQUEST_PERIOD_EDIT.Text = "Time for data reception and processing, sec";
			this.lblREPEAT_COUNTER_EDIT.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblREPEAT_COUNTER_EDIT.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.lblREPEAT_COUNTER_EDIT.Location = new Point(6, 73);
			this.lblREPEAT_COUNTER_EDIT.Margin = new Padding(0);
			this.lblREPEAT_COUNTER_EDIT.Name = "lblREPEAT_COUNTER_EDIT";
			this.lblREPEAT_COUNTER_EDIT.Size = new Size(215, 20);
			this.lblREPEAT_COUNTER_EDIT.TabIndex = 5;
			this.lblREPEAT_COUNTER_EDIT.Text = "Number of reconnections";
			this.chkAFTER_REQUEST_INTERVAL_EDIT.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.chkAFTER_REQUEST_INTERVAL_EDIT.DataBindings.Add(new Binding("EditValue", this.bs, "SCAN.OBJECTIVE.KEEP-TARGETS", true));
			this.chkAFTER_REQUEST_INTERVAL_EDIT.Location = new Point(4, 49);
			this.chkAFTER_REQUEST_INTERVAL_EDIT.Margin = new Padding(0);
			this.chkAFTER_REQUEST_INTERVAL_EDIT.Name = "chkAFTER_REQUEST_INTERVAL_EDIT";
			this.chkAFTER_REQUEST_INTERVAL_EDIT.Properties.Caption = "Keep targets";
			this.chkAFTER_REQUEST_INTERVAL_EDIT.Size = new Size(218, 19);
			this.chkAFTER_REQUEST_INTERVAL_EDIT.TabIndex = 1;
			this.chkAFTER_REQUEST_INTERVAL_EDIT.CheckedChanged += this.chkAFTER_REQUEST_INTERVAL_EDIT_CheckedChanged;
			this.lkupeREQUEST_PERIOD.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lkupeREQUEST_PERIOD.DataBindings.Add(new Binding("EditValue", this.bs, "CHANNEL.REQUEST-PERIOD", true));
			this.lkupeREQUEST_PERIOD.Location = new Point(159, 25);
			this.lkupeREQUEST_PERIOD.Margin = new Padding(0);
			this.lkupeREQUEST_PERIOD.Name = "lkupeREQUEST_PERIOD";
			this.lkupeREQUEST_PERIOD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.lkupeREQUEST_PERIOD.Properties.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo("Text", "Свойство")
			});
			this.lkupeREQUEST_PERIOD.Properties.DisplayMember = "Text";
			this.lkupeREQUEST_PERIOD.Properties.NullText = "";
			this.lkupeREQUEST_PERIOD.Properties.PopupFormMinSize = new Size(20, 0);
			this.lkupeREQUEST_PERIOD.Properties.ShowFooter = false;
			this.lkupeREQUEST_PERIOD.Properties.ShowHeader = false;
			this.lkupeREQUEST_PERIOD.Properties.ValueMember = "Value";
			this.lkupeREQUEST_PERIOD.Size = new Size(111, 20);
			this.lkupeREQUEST_PERIOD.TabIndex = 0;
			this.lblCHK_AFTER_REQUEST_INTERVAL_EDIT.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblCHK_AFTER_REQUEST_INTERVAL_EDIT.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.lblCHK_AFTER_REQUEST_INTERVAL_EDIT.Location = new Point(6, 25);
			this.lblCHK_AFTER_REQUEST_INTERVAL_EDIT.Margin = new Padding(0);
			this.lblCHK_AFTER_REQUEST_INTERVAL_EDIT.Name = "lblCHK_AFTER_REQUEST_INTERVAL_EDIT";
			this.lblCHK_AFTER_REQUEST_INTERVAL_EDIT.Size = new Size(153, 20);
			this.lblCHK_AFTER_REQUEST_INTERVAL_EDIT.TabIndex = 1;
			this.lblCHK_AFTER_REQUEST_INTERVAL_EDIT.Text = "Request period, sec";
			this.groupControlStart.Controls.Add(this.seTIMEOUT);
			this.groupControlStart.Controls.Add(this.lblTIMEOUT_EDIT);
			this.groupControlStart.Controls.Add(this.seSENSOR_POWER);
			this.groupControlStart.Controls.Add(this.lblWATT_EDIT);
			this.groupControlStart.Controls.Add(this.seAFTER_REQUEST_INTERVAL);
			this.groupControlStart.Controls.Add(this.seREPEAT_COUNTER);
			this.groupControlStart.Controls.Add(this.seRECEIVE_TIME);
			this.groupControlStart.Controls.Add(this.lblCHK_AFTER_REQUEST_INTERVAL_EDIT);
			this.groupControlStart.Controls.Add(this.lblREQUEST_PERIOD_EDIT);
			this.groupControlStart.Controls.Add(this.lkupeREQUEST_PERIOD);
			this.groupControlStart.Controls.Add(this.chkAFTER_REQUEST_INTERVAL_EDIT);
			this.groupControlStart.Controls.Add(this.lblREPEAT_COUNTER_EDIT);
			this.groupControlStart.Location = new Point(2, 2);
			this.groupControlStart.Name = "groupControlStart";
			this.groupControlStart.Size = new Size(275, 171);
			this.groupControlStart.TabIndex = 0;
			this.groupControlStart.Text = "Объект";
			this.seTIMEOUT.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.seTIMEOUT.DataBindings.Add(new Binding("EditValue", this.bs, "CHANNEL.PORT.NETWORK_SETTINGS.TIMEOUT", true));
			this.seTIMEOUT.EditValue = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			this.seTIMEOUT.Location = new Point(224, 145);
			this.seTIMEOUT.Name = "seTIMEOUT";
			this.seTIMEOUT.Properties.IsFloatValue = false;
			this.seTIMEOUT.Properties.Mask.EditMask = "N00";
			this.seTIMEOUT.Properties.MaxValue = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			this.seTIMEOUT.Properties.MinValue = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			this.seTIMEOUT.Size = new Size(46, 20);
			this.seTIMEOUT.TabIndex = 10;
			this.lblTIMEOUT_EDIT.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblTIMEOUT_EDIT.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.lblTIMEOUT_EDIT.Location = new Point(6, 145);
			this.lblTIMEOUT_EDIT.Margin = new Padding(0);
			this.lblTIMEOUT_EDIT.Name = "lblTIMEOUT_EDIT";
			this.lblTIMEOUT_EDIT.Size = new Size(215, 20);
			this.lblTIMEOUT_EDIT.TabIndex = 11;
			this.lblTIMEOUT_EDIT.Text = "Request delay, ms";
			this.seSENSOR_POWER.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.seSENSOR_POWER.DataBindings.Add(new Binding("EditValue", this.bs, "SCAN.OBJECTIVE.KEEP-TARGETS.ENERGIZATION", true));
			this.seSENSOR_POWER.EditValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.seSENSOR_POWER.Location = new Point(224, 121);
			this.seSENSOR_POWER.Name = "seSENSOR_POWER";
			this.seSENSOR_POWER.Properties.IsFloatValue = false;
			this.seSENSOR_POWER.Properties.Mask.EditMask = "N00";
			this.seSENSOR_POWER.Properties.MaxValue = new decimal(new int[]
			{
				16,
				0,
				0,
				0
			});
			this.seSENSOR_POWER.Properties.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.seSENSOR_POWER.Size = new Size(46, 20);
			this.seSENSOR_POWER.TabIndex = 8;
			this.lblWATT_EDIT.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblWATT_EDIT.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.lblWATT_EDIT.Location = new Point(6, 121);
			this.lblWATT_EDIT.Margin = new Padding(0);
			this.lblWATT_EDIT.Name = "lblWATT_EDIT";
			this.lblWATT_EDIT.Size = new Size(215, 20);
			this.lblWATT_EDIT.TabIndex = 9;
			this.lblWATT_EDIT.Text = "Sensor power, W";
			this.seAFTER_REQUEST_INTERVAL.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.seAFTER_REQUEST_INTERVAL.DataBindings.Add(new Binding("EditValue", this.bs, "SCAN.OBJECTIVE.KEEP-TARGETS.AFTER-INTERVAL", true));
			this.seAFTER_REQUEST_INTERVAL.EditValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.seAFTER_REQUEST_INTERVAL.Location = new Point(224, 49);
			this.seAFTER_REQUEST_INTERVAL.Name = "seAFTER_REQUEST_INTERVAL";
			this.seAFTER_REQUEST_INTERVAL.Properties.IsFloatValue = false;
			this.seAFTER_REQUEST_INTERVAL.Properties.Mask.EditMask = "N00";
			this.seAFTER_REQUEST_INTERVAL.Properties.MaxValue = new decimal(new int[]
			{
				100,
				0,
				0,
				0
			});
			this.seAFTER_REQUEST_INTERVAL.Properties.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.seAFTER_REQUEST_INTERVAL.Size = new Size(46, 20);
			this.seAFTER_REQUEST_INTERVAL.TabIndex = 2;
			this.seREPEAT_COUNTER.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.seREPEAT_COUNTER.DataBindings.Add(new Binding("EditValue", this.bs, "CHANNEL.PORT.NETWORK_SETTINGS.RECONNECTION", true));
			this.seREPEAT_COUNTER.EditValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.seREPEAT_COUNTER.Location = new Point(224, 73);
			this.seREPEAT_COUNTER.Name = "seREPEAT_COUNTER";
			this.seREPEAT_COUNTER.Properties.IsFloatValue = false;
			this.seREPEAT_COUNTER.Properties.Mask.EditMask = "N00";
			this.seREPEAT_COUNTER.Properties.MaxValue = new decimal(new int[]
			{
				100,
				0,
				0,
				0
			});
			this.seREPEAT_COUNTER.Properties.MinValue = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.seREPEAT_COUNTER.Size = new Size(46, 20);
			this.seREPEAT_COUNTER.TabIndex = 3;
			this.gridControlSAVED_HISTS.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.gridControlSAVED_HISTS.DataSource = this.bsSAVED_HOSTS;
			this.gridControlSAVED_HISTS.Location = new Point(280, 2);
			this.gridControlSAVED_HISTS.MainView = this.gridViewSAVED_HOSTS;
			this.gridControlSAVED_HISTS.Name = "gridControlSAVED_HISTS";
			this.gridControlSAVED_HISTS.RepositoryItems.AddRange(new RepositoryItem[]
			{
				this.repositoryItemButtonEditSAVED_HOSTS
			});
			this.gridControlSAVED_HISTS.Size = new Size(355, 424);
			this.gridControlSAVED_HISTS.TabIndex = 1;
			this.gridControlSAVED_HISTS.ViewCollection.AddRange(new BaseView[]
			{
				this.gridViewSAVED_HOSTS
			});
			this.gridViewSAVED_HOSTS.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
			{
				this.gcSAVED_HOST,
				this.gcSAVED_LOGIN,
				this.gcSAVED_PASS
			});
			this.gridViewSAVED_HOSTS.GridControl = this.gridControlSAVED_HISTS;
			this.gridViewSAVED_HOSTS.Name = "gridViewSAVED_HOSTS";
			this.gridViewSAVED_HOSTS.OptionsView.ShowDetailButtons = false;
			this.gridViewSAVED_HOSTS.OptionsView.ShowGroupPanel = false;
			this.gridViewSAVED_HOSTS.OptionsView.ShowIndicator = false;
			this.gridViewSAVED_HOSTS.OptionsView.ShowViewCaption = true;
			this.gridViewSAVED_HOSTS.ViewCaption = "Saved targets";
			this.gridViewSAVED_HOSTS.RowUpdated += this.gridViewSAVED_HOSTS_RowUpdated;
			this.gcSAVED_HOST.Caption = "Host";
			this.gcSAVED_HOST.FieldName = "Host";
			this.gcSAVED_HOST.Name = "gcSAVED_HOST";
			this.gcSAVED_HOST.OptionsColumn.AllowEdit = false;
			this.gcSAVED_HOST.OptionsColumn.AllowFocus = false;
			this.gcSAVED_HOST.OptionsColumn.ReadOnly = true;
			this.gcSAVED_HOST.Visible = true;
			this.gcSAVED_HOST.VisibleIndex = 0;
			this.gcSAVED_LOGIN.Caption = "Login";
			this.gcSAVED_LOGIN.FieldName = "Login";
			this.gcSAVED_LOGIN.Name = "gcSAVED_LOGIN";
			this.gcSAVED_LOGIN.Visible = true;
			this.gcSAVED_LOGIN.VisibleIndex = 1;
			this.gcSAVED_PASS.Caption = "Password";
			this.gcSAVED_PASS.ColumnEdit = this.repositoryItemButtonEditSAVED_HOSTS;
			this.gcSAVED_PASS.FieldName = "Password";
			this.gcSAVED_PASS.Name = "gcSAVED_PASS";
			this.gcSAVED_PASS.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
			this.gcSAVED_PASS.Visible = true;
			this.gcSAVED_PASS.VisibleIndex = 2;
			this.repositoryItemButtonEditSAVED_HOSTS.AutoHeight = false;
			this.repositoryItemButtonEditSAVED_HOSTS.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)
			});
			this.repositoryItemButtonEditSAVED_HOSTS.Name = "repositoryItemButtonEditSAVED_HOSTS";
			this.repositoryItemButtonEditSAVED_HOSTS.PasswordChar = '*';
			this.repositoryItemButtonEditSAVED_HOSTS.ButtonClick += this.repositoryItemButtonEditSAVED_HOSTS_ButtonClick;
			this.btnSAVED_CLEAR_ALL.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnSAVED_CLEAR_ALL.Location = new Point(536, 4);
			this.btnSAVED_CLEAR_ALL.Name = "btnSAVED_CLEAR_ALL";
			this.btnSAVED_CLEAR_ALL.Size = new Size(97, 20);
			this.btnSAVED_CLEAR_ALL.TabIndex = 2;
			this.btnSAVED_CLEAR_ALL.Text = "Clear all";
			this.btnSAVED_CLEAR_ALL.Click += this.btnSAVED_CLEAR_ALL_Click;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.Controls.Add(this.btnSAVED_CLEAR_ALL);
			base.Controls.Add(this.gridControlSAVED_HISTS);
			base.Controls.Add(this.groupControlStart);
			base.Name = "OnlineDeviceProviderModIndOptSheet";
			base.Size = new Size(638, 429);
			this.Text = "Interrogator";
			this.Load += this.OnlineDeviceProviderModIndOptSheet_Load;
			((ISupportInitialize)this.bs).EndInit();
			((ISupportInitialize)this.seRECEIVE_TIME.Properties).EndInit();
			((ISupportInitialize)this.chkAFTER_REQUEST_INTERVAL_EDIT.Properties).EndInit();
			((ISupportInitialize)this.lkupeREQUEST_PERIOD.Properties).EndInit();
			((ISupportInitialize)this.groupControlStart).EndInit();
			this.groupControlStart.ResumeLayout(false);
			((ISupportInitialize)this.seTIMEOUT.Properties).EndInit();
			((ISupportInitialize)this.seSENSOR_POWER.Properties).EndInit();
			((ISupportInitialize)this.seAFTER_REQUEST_INTERVAL.Properties).EndInit();
			((ISupportInitialize)this.seREPEAT_COUNTER.Properties).EndInit();
			((ISupportInitialize)this.gridControlSAVED_HISTS).EndInit();
			((ISupportInitialize)this.bsSAVED_HOSTS).EndInit();
			((ISupportInitialize)this.gridViewSAVED_HOSTS).EndInit();
			((ISupportInitialize)this.repositoryItemButtonEditSAVED_HOSTS).EndInit();
			base.ResumeLayout(false);
		}

		internal IAutoGRAPHShell Shell;

		/// <summary>
		/// Entry i pairs AllowedRequestPeriods[i] with its label, so that array needs at least 13
		/// items; with ValueMember "Value", CHANNEL.REQUEST-PERIOD receives the period itself, not
		/// the label.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] requestPeriodComboBoxItems = new LookUpEditItem[]
		{
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[0], "Не использовать"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[1], "0.5 секунды"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[2], "1 секунда"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[3], "2 секунды"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[4], "3 секунды"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[5], "5 секунд"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[6], "10 секунд"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[7], "15 секунд"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[8], "30 секунд"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[9], "1 минута"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[10], "2 минуты"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[11], "5 минут"),
			new LookUpEditItem(OnlineDeviceProvider.AllowedRequestPeriods[12], "10 минут")
		};

		/// <summary>
		/// Backing list of the saved-hosts grid; it is rebuilt on load and replaced on clear-all.
		/// </summary>
		private List<HostSetting> mSAVED_HOSTS;

		private IContainer components;

		private DevExpress.XtraEditors.LabelControl lblCHK_AFTER_REQUEST_INTERVAL_EDIT;

		private DevExpress.XtraEditors.CheckEdit chkAFTER_REQUEST_INTERVAL_EDIT;

		private DevExpress.XtraEditors.LookUpEdit lkupeREQUEST_PERIOD;

		private DevExpress.XtraEditors.LabelControl lblREPEAT_COUNTER_EDIT;

		private DevExpress.XtraEditors.LabelControl lblREQUEST_PERIOD_EDIT;

		private DevExpress.XtraEditors.SpinEdit seRECEIVE_TIME;

		private DevExpress.XtraEditors.GroupControl groupControlStart;

		private GridControl gridControlSAVED_HISTS;

		private GridView gridViewSAVED_HOSTS;

		private BindingSource bsSAVED_HOSTS;

		public DevExpress.XtraGrid.Columns.GridColumn gcSAVED_HOST;

		public DevExpress.XtraGrid.Columns.GridColumn gcSAVED_LOGIN;

		public DevExpress.XtraGrid.Columns.GridColumn gcSAVED_PASS;

		private RepositoryItemButtonEdit repositoryItemButtonEditSAVED_HOSTS;

		public DevExpress.XtraEditors.SimpleButton btnSAVED_CLEAR_ALL;

		private DevExpress.XtraEditors.SpinEdit seREPEAT_COUNTER;

		private DevExpress.XtraEditors.SpinEdit seAFTER_REQUEST_INTERVAL;

		private DevExpress.XtraEditors.SpinEdit seSENSOR_POWER;

		private DevExpress.XtraEditors.LabelControl lblWATT_EDIT;

		private DevExpress.XtraEditors.SpinEdit seTIMEOUT;

		private DevExpress.XtraEditors.LabelControl lblTIMEOUT_EDIT;
	}
}
